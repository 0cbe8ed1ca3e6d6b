using System;
using System.IO;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Account;
using Selvetix.TreedNote.WinPc.WinUI.Comm;

namespace Selvetix.TreedNote.WinPc.WinUI
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        /// <param name="args">verifyerr：同步身份验证失败后重新登录</param>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //程序目录
            Log.AppPath = Application.StartupPath;
            // CreateDirectory does nothing when the folder exists, so this runs on every start.
            Directory.CreateDirectory(Log.AppPath + "/log");
            Directory.CreateDirectory(Log.AppPath + "/temp");
            Directory.CreateDirectory(Log.AppPath + "/annex");

            //数据库与配置
            string dbPath = Log.AppPath + "/TreedNote.db";
            // Must be read before InitDBConn. InitNewDb runs only when the file was absent at
            // startup.
            bool isNewDb = !File.Exists(dbPath);
            ConfigSys configSys = new ConfigSys();
            configSys.InitDBConn(dbPath);
            if (isNewDb)
            {
                configSys.InitNewDb();
            }
            configSys.LoadClientConfig();
            configSys.LoadUserConfig();
            ConfigSys.AppVer = Application.ProductVersion;

            // Runs after both config loads, so the values passed in are the loaded ones.
            SyncDataSys.GetInstance().InitConfig(ConfigSys.LastSyncTime, ConfigSys.ServerSyncTime,
                ConfigCenter.SyncUrl, ConfigCenter.SyncVerifyUrl, ConfigCenter.DeviceId);

            //登录
            bool isVerifyErr = args.Length > 0 && args[0].Equals("verifyerr", StringComparison.OrdinalIgnoreCase);
            // Login is shown when no email is stored, auto login is off, or the first argument is
            // "verifyerr" (any case). Closing the dialog without OK exits before the main form is
            // created.
            if (string.IsNullOrEmpty(ConfigSys.UserEmail) || !ConfigSys.AutoLogin || isVerifyErr)
            {
                using (FrmLogin frmLogin = new FrmLogin(isVerifyErr ? emLoginType.VerifyErr : emLoginType.Click))
                {
                    if (frmLogin.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
            }

            ConfigCenter.MainForm = new FrmMain();
            // Handled on Shown, so the account and update checks begin only once the main window
            // is on screen.
            ConfigCenter.MainForm.Shown += new EventHandler(MainForm_Shown);
            Application.Run(ConfigCenter.MainForm);
        }

        //主窗口显示后，开始检查账户到期和系统升级
        static void MainForm_Shown(object sender, EventArgs e)
        {
            new Tool().BeginUpdateSys_CheckAccountEndDate();
        }
    }
}
