using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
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

    /// <summary>
    /// The server stand-in (stubs/Server) on a free port with a new data folder; SyncDataSys is pointed at it.
    /// </summary>
    public sealed class TestServer : IDisposable
    {
        private readonly Process server;
        public readonly string Url;

        public TestServer()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            // the program's ServerUrl setting (ConfigCenter) points at it too
            NameValueCollection settings = ConfigurationManager.AppSettings;
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false);
            settings["ServerUrl"] = Url;
            string data = Path.Combine(Path.GetTempPath(), "treednote-server-" + Guid.NewGuid().ToString("N"));
            server = Process.Start(new ProcessStartInfo("mono",
                "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TreedNoteServer.exe") + "\" " + new Uri(Url).Port + " \"" + data + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            server.StandardOutput.ReadLine();
            SyncDataSys.GetInstance().InitConfig(ConfigSys.LastSyncTime, ConfigSys.ServerSyncTime, Url + "sync", Url + "verify", "device-1");
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
        }
    }
}
