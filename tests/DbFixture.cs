using System;
using System.IO;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selvetix.TreedNote.WinPc.Tests
{
    /// <summary>
    /// One fresh database for the test run, made as the program makes it: InitDBConn + InitNewDb from the shipped bin/initNew.sql.
    /// </summary>
    public static class TestDb
    {
        private static bool ready;

        public static void Init()
        {
            if (ready) return;
            string app = Path.Combine(Path.GetTempPath(), "treednote-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(app, "bin"));
            Directory.CreateDirectory(Path.Combine(app, "log"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin", "initNew.sql"), Path.Combine(app, "bin", "initNew.sql"));
            Log.AppPath = app;
            ConfigSys cs = new ConfigSys();
            cs.InitDBConn(Path.Combine(app, "note.db"));
            Assert.True(cs.InitNewDb());
            cs.LoadClientConfig();
            cs.LoadUserConfig();
            ready = true;
        }
    }
}
