/*
 * Keeps two key/value settings stores, a client config and a user config, each loaded once from
 * ConfigDao into a static NameValueCollection. Both are read and written through GetString and
 * SetValue, which keep the cache and the database in step. Most typed properties live in the
 * client store; the entry password and invite code live in the user store. Password, end date and
 * entry password are encrypted before storage and cached in decrypted form, with the string "no"
 * marking a cache not yet read. The class also sets the database connection string and can build a
 * fresh database from a script.
 */
using System.Collections.Specialized;
using Selvetix.TreedNote.WinPc.DBAccess;
using Selvetix.TreedNote.WinPc.Entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace Selvetix.TreedNote.WinPc.Sys
{
    public sealed class ConfigSys
    {
        /// <summary>
        /// Filled lazily by MClientConfig on first use, or replaced outright by LoadClientConfig.
        /// </summary>
        private static NameValueCollection mClientConfig;
        private static NameValueCollection mUserConfig;

        private const string LastSyncTimeKey = "LastSyncTime";
        private const string ServerSyncTimeKey = "ServerSyncTime";
        private const string NavBarTreeStatusKey = "NavBarTreeStatus";
        private const string NoteTreeStatusKey = "NoteTreeStatus";
        private const string DefListViewParamKey = "DefViewFactor";
        private const string TimeZoneKey = "TimeZone";
        public const string UserEmailKey = "UserEmail";
        public const string UserPwKey = "UserPw";
        public const string EndDateKey = "EndDate";
        private const string AutoLoginKey = "AutoLogin";

        private const string AnnexLastDownloadTimeKey = "annexLastDownloadTime";
        private const string AddAnnexDateKey = "AddAnnexDate";

        private const string KEY_ENTRY_PW = "entryPw";
        private const string INVITE_CODE = "InviteCode";

        /// <summary>
        /// Loads the client store from the database the first time it is needed; later reads reuse
        /// the same collection.
        /// </summary>
        private static NameValueCollection MClientConfig
        {
            get
            {
                if (mClientConfig == null)
                {
                    mClientConfig = (new ConfigSys()).GetClientConfig();
                }
                return mClientConfig;
            }
        }
        private static NameValueCollection MUserConfig
        {
            get
            {
                if (mUserConfig == null)
                {
                    mUserConfig = (new ConfigSys()).GetUserConfig();
                }
                return mUserConfig;
            }
        }

        public void InitDBConn(string dbPath)
        {
            // FailIfMissing=false lets SQLite create the database file at dbPath when it does not
            // exist, instead of failing on open.
            DAHelper.ConnStr = "Data Source=" + dbPath + ";Pooling=true;FailIfMissing=false;";
        }

        public void LoadUserConfig()
        {
            // Resetting the sentinel makes the next EntryPw read decrypt from the freshly loaded
            // user store, rather than return a value cached before the reload.
            mEntryPw = "no";
            mUserConfig = GetUserConfig();
        }
        public bool InitNewDb()
        {
            // The script must hold one complete statement per line. Blank lines are dropped, and
            // each remaining line becomes one entry of the list handed to ExecMoreSql. If the file
            // is missing, this returns false without touching the database.
            string fileName = Log.AppPath + @"/bin/initNew.sql";
            if (!File.Exists(fileName))
            {
                return false;
            }

            List<string> ls = new List<string>();
            using (StreamReader sr = new StreamReader(fileName))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (!string.IsNullOrWhiteSpace(line))
                    {
                        ls.Add(line);
                    }
                }
            }

            DAHelper.ExecMoreSql(ls);
            // Otherwise the tag tree cache would still describe the old database.
            TagSys.SetTagCacheNull();
            return true;
        }
        public void AddSampleAfterNewUser()
        {
            ConfigDao d = new ConfigDao();
            d.AddSampleAfterNewUser();
        }
        public void ClearAll()
        {
            ConfigDao d = new ConfigDao();
            d.ClearAll();
        }
        public void LoadClientConfig()
        {
            mClientConfig = GetClientConfig();
        }


        public static string LastSyncTime
        {
            get
            {
                return GetString(LastSyncTimeKey, "2015-01-01T00:00:00", true);
            }
            set
            {
                SetValue(LastSyncTimeKey, value, true);
            }
        }
        /// <summary>
        /// 需要utc格式
        /// </summary>
        public static string ServerSyncTime
        {
            get
            {
                return GetString(ServerSyncTimeKey, "2015-01-01T00:00:00.000", true);
            }
            set
            {
                SetValue(ServerSyncTimeKey, value, true);
            }
        }

        //导航树的状态，展开||折叠
        public static string NavBarTreeStatus
        {
            get
            {
                return GetString(NavBarTreeStatusKey, "", true);
            }
            set
            {
                SetValue(NavBarTreeStatusKey, value, true);
            }
        }

        public static string DefListViewParam
        {
            get
            {
                return GetString(DefListViewParamKey, "", true);
            }
            set
            {
                SetValue(DefListViewParamKey, value, true);
            }
        }

        public static string TimeZone
        {
            get
            {
                return GetString(TimeZoneKey, "Computer", true);
            }
            set
            {
                SetValue(TimeZoneKey, value, true);
            }
        }

        public static string UserEmail
        {
            get
            {
                return GetString(UserEmailKey, "", true);
            }
            set
            {
                SetValue(UserEmailKey, value, true);
            }
        }
        private static string mUserPw = "no";
        public static string UserPw
        {
            get
            {
                // mUserPw holds the decrypted password, and "no" marks it as not yet loaded, so
                // decryption runs once and later reads return the cached plain text.
                if (mUserPw == "no")
                {
                    string tmp = GetString(UserPwKey, "", true);
                    PubSecurity puber = new PubSecurity();
                    mUserPw = puber.Decrypt(tmp, PubSecurity.ClientRijKey);
                }
                return ConfigSys.mUserPw;
            }
            set
            {
                // The plain value is cached; only its form encrypted under ClientRijKey is stored.
                mUserPw = value;
                PubSecurity puber = new PubSecurity();
                string endata = puber.Encrypt(value, PubSecurity.ClientRijKey);
                SetValue(UserPwKey, endata, true);
            }
        }

        private static string mEndDate = "no";
        public static string EndDate
        {
            get
            {
                if (mEndDate == "no")
                {
                    string tmp = GetString(EndDateKey, "null", true);
                    PubSecurity puber = new PubSecurity();
                    mEndDate = puber.Decrypt(tmp, PubSecurity.ClientRijKey);
                }
                return mEndDate;
            }
            set
            {
                mEndDate = value;
                PubSecurity puber = new PubSecurity();
                // Null or empty is stored as the encrypted text "null", while the cache keeps the
                // value exactly as passed.
                string endata = puber.Encrypt(string.IsNullOrEmpty(value) ? "null" : value, PubSecurity.ClientRijKey);
                SetValue(EndDateKey, endata, true);
            }
        }

        public static bool AutoLogin
        {
            get
            {
                // Any stored value other than "1" counts as off; a missing key defaults to on.
                return (GetString(AutoLoginKey, "1", true) == "1");
            }
            set
            {
                SetValue(AutoLoginKey, value ? "1" : "0", true);
            }
        }

        public static string GetNoteTreeStatus(string noteId)
        {
            // Each note gets its own key, formed by appending the note id to the NoteTreeStatus
            // prefix, with "," as the default.
            return GetString(NoteTreeStatusKey + noteId, ",", true);
        }
        public static void SetNoteTreeStatus(string noteId, string value)
        {
            SetValue(NoteTreeStatusKey + noteId, value, true);
        }

        public static DateTime AnnexLastDownloadTime
        {
            get
            {
                DateTime d = DateTime.Now;
                // TryParse overwrites d in every case: with the parsed value, or with
                // DateTime.MinValue when the stored text does not parse.
                DateTime.TryParse(GetString(AnnexLastDownloadTimeKey, "2000-01-01T00:00:00", true), out d);
                return d;
            }
            set
            {
                SetValue(AnnexLastDownloadTimeKey, DateTimeSys.ToISOString(value), true);
            }
        }

        public static DateTime AddAnnexDate
        {
            get
            {
                DateTime d = DateTime.Now;
                DateTime.TryParse(GetString(AddAnnexDateKey, "2000-01-01", true), out d);
                return d;
            }
            set
            {
                SetValue(AddAnnexDateKey, DateTimeSys.ToShortDateStr(value), true);
            }
        }

        private static string appVer;
        public static string AppVer
        {
            // Held in memory only and never written to either store.
            get { return ConfigSys.appVer; }
            set { ConfigSys.appVer = value; }
        }

        public static string GetGuid()
        {
            // Each call returns a new random GUID in its default hyphenated form; it serves as the
            // id for new annexes and tags.
            return System.Guid.NewGuid().ToString();
        }

        private static string mEntryPw = "no";
        public static string EntryPw
        {
            get
            {
                if (mEntryPw == "no")
                {
                    string tmp = GetString(KEY_ENTRY_PW, "", false);
                    // An empty stored value is returned as empty without decryption. Unlike the
                    // password, this value lives in the user store.
                    mEntryPw = (tmp == "" ? "" : PubSecurity.SimpleDecryptStr(tmp));
                }
                return ConfigSys.mEntryPw;
            }
            set
            {
                mEntryPw = value;
                string tmp = PubSecurity.SimpleEncryptStr(value);
                SetValue(KEY_ENTRY_PW, tmp, false);
            }
        }

        private static string mInviteCode = "no";
        public static string InviteCode
        {
            get
            {
                if (mInviteCode == "no")
                {
                    // Kept as plain text in the user store and cached after the first read.
                    mInviteCode = GetString(INVITE_CODE, "", false);
                }
                return ConfigSys.mInviteCode;
            }
            set
            {
                ConfigSys.mInviteCode = value;
                SetValue(INVITE_CODE, mInviteCode, false);
            }
        }

        /// <summary>
        /// Reads from the client store when fromClientConfig is true, else from the user store. A
        /// missing key is inserted into the database and the cache with defaultValue, and that
        /// default is returned, so the first read of any key persists it. A present value is
        /// returned trimmed of surrounding whitespace.
        /// </summary>
        public static string GetString(string key, string defaultValue, bool fromClientConfig)
        {
            string value = fromClientConfig ? MClientConfig[key] : MUserConfig[key];
            if (value == null)
            {
                if (fromClientConfig)
                {
                    new ConfigDao().InsertClientConfig(key, defaultValue);
                    MClientConfig.Add(key, defaultValue);
                }
                else
                {
                    new ConfigDao().InsertUserConfig(key, defaultValue);
                    MUserConfig.Add(key, defaultValue);
                }

                return defaultValue;
            }
            return value.Trim();
        }
        public static void SetValue(string key, string value, bool toClientConfig)
        {
            string oldValue = toClientConfig ? MClientConfig[key] : MUserConfig[key];
            if (oldValue == null)
            {
                // A key not yet present is created through GetString with the new value as its
                // default, which inserts it into both the database and the cache.
                GetString(key, value, toClientConfig);
                return;
            }

            if (toClientConfig)
            {
                // The database is written before the cache, so if UpdateClientConfig throws, the
                // cached value stays as it was.
                new ConfigDao().UpdateClientConfig(key, value);
                MClientConfig[key] = value;
            }
            else
            {
                new ConfigDao().UpdateUserConfig(key, value);
                MUserConfig[key] = value;
            }
        }
        /// <summary>
        /// Each call reads a new collection from the database. The static caches change only when
        /// LoadClientConfig, LoadUserConfig or the lazy getters assign the result.
        /// </summary>
        public NameValueCollection GetClientConfig()
        {
            return new ConfigDao().GetClientConfig();
        }
        public NameValueCollection GetUserConfig()
        {
            return new ConfigDao().GetUserConfig();
        }
        /// <summary>
        /// Writes straight to the database without touching the cached client store, so GetString
        /// keeps returning the old value until LoadClientConfig runs.
        /// </summary>
        public bool UpdateClientConfig(string key, string value)
        {
            return new ConfigDao().UpdateClientConfig(key, value);
        }
    }
}
