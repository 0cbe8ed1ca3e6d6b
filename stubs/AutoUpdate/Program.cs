// Stand-in for the auto-updater AutoUpdate.exe that Tool.RunAutoUpdata starts beside the program.
// The product's update server can't be had: it answers that the installed version is the newest,
// in a message box when the user asked ("True"), silently on the weekly check ("False").
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace AutoUpdate
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            bool isDisNoUpMsg = args.Length > 0 && args[0].Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase);
            if (!isDisNoUpMsg)
                return;
            string app = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TreedNote.exe");
            string ver = File.Exists(app) ? FileVersionInfo.GetVersionInfo(app).FileVersion : "";
            MessageBox.Show("当前版本 " + ver + " 已是最新版本。", "检查更新");
        }
    }
}
