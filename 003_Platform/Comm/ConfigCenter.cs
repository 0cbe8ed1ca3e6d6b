/*
 * Central access point for configuration. Server endpoints come from the ServerUrl app setting,
 * account values are read through ConfigSys, and window and layout settings are stored as strings
 * under fixed keys through GetValue and SetValue. The typed getters parse those strings and fall
 * back to a default when a value is missing or malformed. The setters write the same text forms
 * back (int and bool ToString, "w,h" for sizes), so values round-trip. The static MainForm
 * reference is shared by the whole program, and DisMainWin uses it together with the lock flag and
 * the note password. DisMainWin, SaveMainFrmCinfig and AppPath are instance members, and the rest
 * are static.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Notes;

namespace Selvetix.TreedNote.WinPc.WinUI.Comm
{
    /// <summary>
    /// 配置中心：服务器地址、账户信息和界面配置
    /// 界面配置经ConfigSys保存在本机配置表中
    /// </summary>
    public class ConfigCenter
    {
        #region 配置键
        /// <summary>
        /// These key strings are what is stored locally, so renaming one makes the value saved
        /// under it unreachable.
        /// </summary>
        private const string ServerUrlKey = "ServerUrl";
        private const string DeviceIdKey = "DeviceId";
        private const string AppPathKey = "AppPath";
        private const string SysLastUpDateKey = "SysLastUpDate";
        private const string IsFirstInitKey = "IsFirstInit";
        private const string IsExitKey = "IsExit";
        private const string IsLockKey = "IsLock";
        private const string WinSizeKey = "WinSize";
        private const string WinLocationKey = "WinLocation";
        private const string IsWinMaxKey = "IsWinMax";
        private const string NavViewWidthKey = "NavViewWidth";
        private const string MainFrmListViewWidthKey = "MainFrmListViewWidth";
        private const string IsTitleSortFieldKey = "IsTitleSortField";
        private const string TreeNoteFrmSizeKey = "TreeNoteFrmSize";
        private const string TreeNoteFrmListViewWidthKey = "TreeNoteFrmListViewWidth";
        private const string NoteOneFormSizeKey = "NoteOneFormSize";
        private const string ParentSelectWinSizeKey = "ParentSelectWinSize";
        private const string ParentSelectWinNavWidthKey = "ParentSelectWinNavWidth";
        private const string TagSelectFormSizeKey = "TagSelectFormSize";
        #endregion

        #region 主窗口
        /// <summary>
        /// Static, so every caller sees the same window. DisMainWin does nothing while it is null.
        /// </summary>
        private static FrmMain mMainForm;
        /// <summary>
        /// 主窗口
        /// </summary>
        public static FrmMain MainForm
        {
            get { return mMainForm; }
            set { mMainForm = value; }
        }

        /// <summary>
        /// 显示主窗口，锁定后需输入笔记密码
        /// </summary>
        public void DisMainWin()
        {
            if (MainForm == null)
            {
                return;
            }
            // The password is asked for only when all three hold: the window is locked, the main
            // window is hidden, and a password is set. Cancelling leaves the window hidden and the
            // lock in place.
            if (IsLock && !MainForm.Visible && !string.IsNullOrEmpty(EntryPw))
            {
                if (new Account.FrmNotePw().ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            // Clearing the lock is persisted before the window is shown.
            IsLock = false;
            MainForm.Show();
            // Show does not undo minimizing, so a minimized window is restored to Normal before
            // Activate brings it to the front.
            if (MainForm.WindowState == FormWindowState.Minimized)
            {
                MainForm.WindowState = FormWindowState.Normal;
            }
            MainForm.Activate();
        }

        /// <summary>
        /// 保存主窗口的大小、位置和是否最大化
        /// </summary>
        public void SaveMainFrmCinfig(Size size, Point location, bool isMaximized)
        {
            // When maximized, only the flag is written. The last normal size and location stay
            // stored for restoring, in the form "1024,768".
            if (!isMaximized)
            {
                SetValue(WinSizeKey, size.Width.ToString() + "," + size.Height.ToString());
                SetValue(WinLocationKey, location.X.ToString() + "," + location.Y.ToString());
            }
            SetValue(IsWinMaxKey, isMaximized.ToString());
        }
        #endregion

        #region 服务器地址
        /// <summary>
        /// Read once when the type is first used. Each endpoint below is appended directly with no
        /// separator, so a base ending in a slash gives base/sync.
        /// </summary>
        private static readonly string ServerUrl = ConfigurationManager.AppSettings[ServerUrlKey];

        /// <summary>
        /// 同步数据
        /// </summary>
        public static string SyncUrl
        {
            get { return ServerUrl + "sync"; }
        }

        /// <summary>
        /// 同步用户验证
        /// </summary>
        public static string SyncVerifyUrl
        {
            get { return ServerUrl + "verify"; }
        }

        /// <summary>
        /// 取指定时间后变化的附件列表
        /// </summary>
        public static string AnnexDownloadFilesUrl
        {
            get { return ServerUrl + "annex/files"; }
        }

        /// <summary>
        /// 下载附件
        /// </summary>
        public static string AnnexDownloadFileUrl
        {
            get { return ServerUrl + "annex/file"; }
        }

        /// <summary>
        /// 上传附件
        /// </summary>
        public static string AnnexUploadFileUrl
        {
            get { return ServerUrl + "annex/upload"; }
        }

        /// <summary>
        /// 邀请信息
        /// </summary>
        public static string GetInviteInfoUrl
        {
            get { return ServerUrl + "invite"; }
        }

        /// <summary>
        /// 问题反馈
        /// </summary>
        public static string AskUrl
        {
            get { return ServerUrl + "ask"; }
        }

        /// <summary>
        /// 带账户信息跳转到网页
        /// </summary>
        public static string ToUrl
        {
            get { return ServerUrl + "to"; }
        }
        #endregion

        #region 账户
        public static string UserEmail
        {
            get { return ConfigSys.UserEmail; }
        }

        public static string UserPw
        {
            get { return ConfigSys.UserPw; }
        }

        /// <summary>
        /// 会员到期日，非会员为null
        /// </summary>
        public static DateTime? EndDate
        {
            get
            {
                DateTime d;
                // An empty or unparsable stored date gives null, which UserLimit treats as having
                // no membership.
                if (DateTime.TryParse(ConfigSys.EndDate, out d))
                {
                    return d;
                }
                return null;
            }
        }

        /// <summary>
        /// 笔记密码
        /// </summary>
        public static string EntryPw
        {
            get { return ConfigSys.EntryPw; }
        }

        /// <summary>
        /// 本机设备ID
        /// </summary>
        public static string DeviceId
        {
            get
            {
                // Created lazily: the first read makes a GUID through ConfigSys and stores it, and
                // every later read returns that stored value.
                string id = GetValue(DeviceIdKey, "");
                if (id == "")
                {
                    id = ConfigSys.GetGuid();
                    SetValue(DeviceIdKey, id);
                }
                return id;
            }
        }

        /// <summary>
        /// 附件最后下载时间
        /// </summary>
        public static DateTime AnnexLastDownloadTime
        {
            get { return ConfigSys.AnnexLastDownloadTime; }
            set { ConfigSys.AnnexLastDownloadTime = value; }
        }
        #endregion

        #region 程序
        /// <summary>
        /// 程序所在目录
        /// </summary>
        public string AppPath
        {
            // AppPath is an instance property and returns an empty string until it is set.
            get { return GetValue(AppPathKey, ""); }
            set { SetValue(AppPathKey, value); }
        }

        /// <summary>
        /// 最后检查升级的时间
        /// </summary>
        public static string SysLastUpDate
        {
            get { return GetValue(SysLastUpDateKey, ""); }
            set { SetValue(SysLastUpDateKey, value); }
        }

        /// <summary>
        /// 首次运行标记，小于2时显示帮助
        /// </summary>
        public static int IsFirstInit
        {
            // Missing or non-numeric values read as 0.
            get { return GetInt(IsFirstInitKey, 0); }
            set { SetValue(IsFirstInitKey, value.ToString()); }
        }

        /// <summary>
        /// 关闭主窗口时退出程序
        /// </summary>
        public static bool IsExit
        {
            // GetBool accepts the "True"/"False" text that bool.ToString writes. Anything else
            // reads as the default false.
            get { return GetBool(IsExitKey, false); }
            set { SetValue(IsExitKey, value.ToString()); }
        }

        /// <summary>
        /// 主窗口已锁定
        /// </summary>
        public static bool IsLock
        {
            get { return GetBool(IsLockKey, false); }
            set { SetValue(IsLockKey, value.ToString()); }
        }
        #endregion

        #region 主窗口配置
        public static string WinSize
        {
            get { return GetValue(WinSizeKey, ""); }
        }

        public static string WinLocation
        {
            get { return GetValue(WinLocationKey, ""); }
        }

        public static string IsWinMax
        {
            // Returned as raw text, with "False" as the default. Unlike the other flags, it is not
            // parsed.
            get { return GetValue(IsWinMaxKey, false.ToString()); }
        }

        /// <summary>
        /// 左侧导航宽度
        /// </summary>
        public static int NavViewWidth
        {
            // The defaults of 200 here and 236 below apply only until a width has been saved.
            get { return GetInt(NavViewWidthKey, 200); }
            set { SetValue(NavViewWidthKey, value.ToString()); }
        }

        /// <summary>
        /// 笔记列表宽度
        /// </summary>
        public static int MainFrmListViewWidth
        {
            get { return GetInt(MainFrmListViewWidthKey, 236); }
            set { SetValue(MainFrmListViewWidthKey, value.ToString()); }
        }

        /// <summary>
        /// 列表按标题排序，否则按最后编辑时间
        /// </summary>
        public static bool IsTitleSortField
        {
            get { return GetBool(IsTitleSortFieldKey, false); }
            set { SetValue(IsTitleSortFieldKey, value.ToString()); }
        }

        /// <summary>
        /// 默认显示的列表
        /// </summary>
        public static NoteListParam DefaultListParam
        {
            // Each read builds a new NoteListParam from the stored string, so changing the
            // returned object does not persist until it is assigned back.
            get { return new NoteListParam(ConfigSys.DefListViewParam); }
            set { ConfigSys.DefListViewParam = value.ToString(); }
        }

        /// <summary>
        /// 导航树的展开状态：key 节点ID，value 是否展开
        /// </summary>
        public static NameValueCollection NavBarTreeStatus
        {
            get
            {
                NameValueCollection status = new NameValueCollection();
                // The stored format is "id=value" pairs joined by ';'. For example,
                // "12=True;7=False" gives 12→True and 7→False. Items with no '=', or whose '=' is
                // first, are skipped. The split is at the first '=', so a value may itself contain
                // '='. A repeated id is combined by NameValueCollection.Add into one comma-joined
                // value.
                foreach (string item in ConfigSys.NavBarTreeStatus.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int i = item.IndexOf('=');
                    if (i > 0)
                    {
                        status.Add(item.Substring(0, i), item.Substring(i + 1));
                    }
                }
                return status;
            }
            set
            {
                string[] items = new string[value.Count];
                for (int i = 0; i < value.Count; i++)
                {
                    // Writes the pairs back in collection order, joined by ';' so the getter can
                    // read them again.
                    items[i] = value.GetKey(i) + "=" + value[i];
                }
                ConfigSys.NavBarTreeStatus = string.Join(";", items);
            }
        }
        #endregion

        #region 其它窗口配置
        public static Size TreeNoteFrmSize
        {
            // Each window has its own default size that applies until a size is saved. Sizes are
            // stored as "w,h", the same format SaveMainFrmCinfig uses.
            get { return GetSize(TreeNoteFrmSizeKey, new Size(900, 510)); }
            set { SetSize(TreeNoteFrmSizeKey, value); }
        }

        public static int TreeNoteFrmListViewWidth
        {
            get { return GetInt(TreeNoteFrmListViewWidthKey, 250); }
            set { SetValue(TreeNoteFrmListViewWidthKey, value.ToString()); }
        }

        public static Size NoteOneFormSize
        {
            get { return GetSize(NoteOneFormSizeKey, new Size(855, 494)); }
            set { SetSize(NoteOneFormSizeKey, value); }
        }

        public static Size ParentSelectWinSize
        {
            get { return GetSize(ParentSelectWinSizeKey, new Size(600, 500)); }
            set { SetSize(ParentSelectWinSizeKey, value); }
        }

        public static int ParentSelectWinNavWidth
        {
            get { return GetInt(ParentSelectWinNavWidthKey, 222); }
            set { SetValue(ParentSelectWinNavWidthKey, value.ToString()); }
        }

        public static Size TagSelectFormSize
        {
            get { return GetSize(TagSelectFormSizeKey, new Size(268, 410)); }
            set { SetSize(TagSelectFormSizeKey, value); }
        }
        #endregion

        #region 读写本机配置
        private static string GetValue(string key, string defaultValue)
        {
            // Every key in this class goes through ConfigSys with the third argument fixed to
            // true.
            return ConfigSys.GetString(key, defaultValue, true);
        }

        private static void SetValue(string key, string value)
        {
            ConfigSys.SetValue(key, value, true);
        }

        private static int GetInt(string key, int defaultValue)
        {
            int value;
            // An empty default is passed down, so the fallback is decided here by the parse result
            // rather than inside ConfigSys.
            return int.TryParse(GetValue(key, ""), out value) ? value : defaultValue;
        }

        private static bool GetBool(string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(GetValue(key, ""), out value) ? value : defaultValue;
        }

        private static Size GetSize(string key, Size defaultValue)
        {
            // "900,510" gives Size(900, 510). Text such as "900" or "a,b" fails the checks and
            // returns the default.
            string[] s = GetValue(key, "").Split(',');
            int w, h;
            if (s.Length == 2 && int.TryParse(s[0], out w) && int.TryParse(s[1], out h))
            {
                return new Size(w, h);
            }
            return defaultValue;
        }

        private static void SetSize(string key, Size value)
        {
            SetValue(key, value.Width.ToString() + "," + value.Height.ToString());
        }
        #endregion
    }
}
