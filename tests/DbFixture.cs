/*
 * Sets up the shared state the tests rely on. TestDb builds one database per test process in a new
 * temporary folder, initialised the way the program does it. TestServer starts the server program
 * under mono for one test and points the sync configuration at it. Parallel test runs are off for
 * the assembly, so these static settings and the single database are used by one test at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selvetix.TreedNote.WinPc.Tests
{
    /// <summary>
    /// One fresh database for the test run, made as the program makes it: InitDBConn + InitNewDb from the shipped bin/initNew.sql.
    /// </summary>
    public static class TestDb
    {
        /// <summary>
        /// This flag is set only at the end of Init. If an assertion fails during setup, it stays
        /// false, and the next test class constructor tries again in a fresh folder.
        /// </summary>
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
            //as Program.Main: the server's URLs from the ServerUrl setting
            SyncDataSys.GetInstance().InitConfig(ConfigSys.LastSyncTime, ConfigSys.ServerSyncTime, ConfigCenter.SyncUrl, ConfigCenter.SyncVerifyUrl, "device-1");
            ready = true;
        }
    }

    /// <summary>
    /// The server stand-in (stubs/Server) at the ServerUrl of the tests' App.config, with a new data folder.
    /// </summary>
    public sealed class TestServer : IDisposable
    {
        private readonly Process server;
        public readonly string Url;

        public TestServer()
        {
            // Cuts the trailing "sync" from the configured sync URL, so a URL ending in "/sync"
            // gives its base ending in "/". That base's port, and a new data folder, are passed to
            // the server on its command line.
            Url = SyncDataSys.SyncUrl.Substring(0, SyncDataSys.SyncUrl.Length - "sync".Length);
            string data = Path.Combine(Path.GetTempPath(), "treednote-server-" + Guid.NewGuid().ToString("N"));
            server = Process.Start(new ProcessStartInfo("mono",
                "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TreedNoteServer.exe") + "\" " + new Uri(Url).Port + " \"" + data + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server writes its first output line, so no request is sent before
            // that.
            server.StandardOutput.ReadLine();
            // Points sync and verify at the same base and keeps the device name that TestDb uses.
            SyncDataSys.GetInstance().InitConfig(ConfigSys.LastSyncTime, ConfigSys.ServerSyncTime, Url + "sync", Url + "verify", "device-1");
        }

        public void Dispose()
        {
            // Kill is called only on a process still running. The wait makes sure this server is
            // gone before the next test starts another on the same port.
            if (server.HasExited) return;
            server.Kill();
            server.WaitForExit();
        }
    }
}
