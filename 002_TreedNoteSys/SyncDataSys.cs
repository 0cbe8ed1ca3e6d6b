/*
 * Runs a paged, two-way sync between the local note database and a server over HTTP, and also
 * offers a separate account check against a verify URL. BeginSyncData posts a text header and, on
 * the first page only, the local changes since lastSyncTime. The upload's completion hands the
 * reply to a BackgroundWorker, which parses it and applies each table through SyncDao. The
 * worker's completion then either posts the next page or ends the run. The single instance and the
 * static fields (sync times, URLs, credentials, page index, isInSync flag, event handlers) carry
 * state between these steps, and InitConfig must run first so the URLs, times and device id are
 * set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Selvetix.TreedNote.WinPc.DBAccess;
using Selvetix.TreedNote.WinPc.Entity;
using System.ComponentModel;

namespace Selvetix.TreedNote.WinPc.Sys
{
    public sealed class SyncDataSys
    {
        /// <summary>
        /// Lock used only by the double-checked creation in GetInstance.
        /// </summary>
        private static readonly object syncObject = new object();
        private static SyncDataSys syncDataSys;
        /// <summary>
        /// UTC start time of the last committed sync. Page 1 sends local changes made after it, and
        /// ParseDoSyncServerData moves it to newSyncTime when a run commits.
        /// </summary>
        private static DateTime lastSyncTime;
        /// <summary>
        /// Server-side time returned by the last committed sync. It is sent as the third line of
        /// every request and replaced from the reply's third field on commit.
        /// </summary>
        private static DateTime serverSyncTime;

        /// <summary>
        /// Keeps runs from overlapping. BeginSyncData sets it, and it is cleared on the failure
        /// paths and on the final page.
        /// </summary>
        private static bool isInSync = false;
        /// <summary>
        /// One-based page number sent with each request. Only page 1 carries local changes.
        /// </summary>
        private static int syncPageIndex = 1;
        /// <summary>
        /// Start time of the current run, taken before local data is read. It becomes lastSyncTime
        /// once the run commits.
        /// </summary>
        private DateTime newSyncTime;

        private WebClient webClient;
        private string clientData;

        /// <summary>
        /// Parses and applies the server reply away from the upload callback. Its completion
        /// decides whether another page is requested.
        /// </summary>
        private BackgroundWorker bwHandleServerReturnData;

        /// <summary>
        /// Raised once per page, as soon as the server reply has arrived and before it is parsed.
        /// </summary>
        private static SyncDataHandler syncGetServerDataCompleted;
        /// <summary>
        /// Raised with the outcome of each page and with every error. Subscribers see several calls
        /// during one multi-page run.
        /// </summary>
        private static SyncDataHandler syncDataCompleted;
        private static string syncUrl = "";
        private static string syncVerifyUrl = "";

        private string deviceId;

        static string userEmail;
        static string userPw;

        private SyncDataSys()
        {
            bwHandleServerReturnData = new BackgroundWorker();
            bwHandleServerReturnData.WorkerSupportsCancellation = true;
            bwHandleServerReturnData.DoWork += new DoWorkEventHandler(bwHandleServerReturnData_DoWork);
            bwHandleServerReturnData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);


            // A single WebClient is reused for every page, so each request goes out only after the
            // previous reply has been handled.
            webClient = new WebClient();
            webClient.UploadDataCompleted += webClient_UploadDataCompleted;
            webClient.Proxy = WebRequest.DefaultWebProxy;
        }

        /// <summary>
        /// 创建无份实列.
        /// </summary>
        /// <returns></returns>
        public static SyncDataSys GetInstance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the outer test from creating two
            // instances.
            if (syncDataSys == null)
            {
                lock (syncObject)
                {
                    if (syncDataSys == null)
                    {
                        syncDataSys = new SyncDataSys();
                    }
                }
            }
            return syncDataSys;
        }

        public static event SyncDataHandler SyncGetServerDataCompleted
        {
            add { syncGetServerDataCompleted += value; }
            remove { syncGetServerDataCompleted -= value; }
        }

        public static event SyncDataHandler SyncDataCompleted
        {
            add { syncDataCompleted += value; }
            remove { syncDataCompleted -= value; }
        }

        /// <summary>
        /// 同步服务器URL.
        /// </summary>
        public static string SyncUrl
        {
            get { return SyncDataSys.syncUrl; }
        }


        /// <summary>
        /// 同步服务认证器.
        /// </summary>
        public static string SyncVerifyUrl
        {
            get { return SyncDataSys.syncVerifyUrl; }
        }

        /// <summary>
        /// 本地最后同步那一刻服务器上的时间。UTC.
        /// </summary>
        public DateTime? LastSyncTime
        {
            get
            {
                // A time before the fixed cutoff counts as never synced, so callers get null
                // instead of a placeholder value.
                if (lastSyncTime < DateTime.Parse("2015-1-1"))
                {
                    return null;
                }
                else
                {
                    // Building from Ticks returns a value with Kind Unspecified, even when the
                    // stored value carries a Kind.
                    return new DateTime(lastSyncTime.Ticks);
                }
            }
        }

        /// <summary>
        /// 检查是否有要上传的账号数据.
        /// </summary>
        /// <returns>有数据要上传，返回true</returns>
        public bool HasNoUploadData()
        {
            /*
             #附件和非附件是分开的。所以这一处，要分开判断有没上传的数据。
             #因为，在添加附件时，可能会有失败的情况（网上断开等），这样，
             #虽然没有产生上传非附件数据，但是，点击附件上传按钮时，应该
             #尝试一次，去上传库中的附件数据。
             #上传附件成功后，再点击非附件数据上传按钮即可。
             */

            if (AnnexDao.HasNoUploadAnnex())
            {
                // Attachments are checked first, so a pending attachment alone makes this true
                // even when no other data changed.
                return true;
            }

            // Other tables count as pending when SyncDao finds changes after the last committed
            // sync start.
            return SyncDao.HasNoUploadData(lastSyncTime);
        }


        /// <summary>
        /// 检查帐户信息并取加密数据
        /// </summary>
        /// <param name="email">用户名(加密后的email)</param>
        /// <param name="pw">密码，登录时一并验证；为null时只查帐户</param>
        /// <returns>同步码 -1:用户名或密码为空或错误 -2:无法连接 -3:返回数据错误 3:同步 5:完全同步 -5：暂停服务</returns>
        public static int UserSyncVerifyWeb(string email, string pw = null)
        {
            // A blank email returns -1 without any network call.
            if (string.IsNullOrWhiteSpace(email))
            {
                return -1;
            }
            
            string result;

            // Email and client version always go in the query string. The password is added only
            // when given, encrypted with PubSecurity.SyncKey and then URL-encoded.
            var req = (HttpWebRequest)WebRequest.Create(
                    syncVerifyUrl + "?em=" + System.Web.HttpUtility.UrlEncode(email, Encoding.UTF8) + "&client=winpc:" + ConfigSys.AppVer
                    + (pw == null ? "" : "&pw=" + System.Web.HttpUtility.UrlEncode(new PubSecurity().Encrypt(pw, PubSecurity.SyncKey), Encoding.UTF8)));

            req.Method = "GET";
            req.ContentType = "application/json";


            try
            {
                using (var response = (HttpWebResponse)req.GetResponse())
                {
                    try
                    {
                        using (var r = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                        {
                            result = r.ReadToEnd();
                        }
                    }
                    catch (Exception err)
                    {
                        Log.WriteLog(Log.FormatException(err, "SyncVerify err."));
                        // The response arrived but could not be read, so this counts as bad data
                        // (-3), not as a connection failure (-2).
                        return -3;
                    }
                }
            }
            catch (WebException err)
            {
                Log.WriteLog(Log.FormatException(err, "SyncVerify err."));
                return -2;
            }
            catch (Exception err)
            {
                Log.WriteLog(Log.FormatException(err, "SyncVerify err."));
                return -3;
            }
            finally
            {
                // Runs on every path, including the early returns inside the try block.
                req.Abort();
            }

            if (string.IsNullOrWhiteSpace(result))
            {
                return -3;
            }
            // The reply is "code&endDate". For example, "3&null" stores "null" as
            // ConfigSys.EndDate and returns 3.
            var str = result.Split('&');
            switch (str[0])
            {
                case "-1":
                    return -1;
                case "-5":
                    return -5;
            }
            DateTime? endDate = null;
            // The literal text "null" means there is no end date. A date that fails to parse also
            // leaves endDate null.
            if (str[1] == "null")
            {
                endDate = null;
            }
            else
            {
                DateTime dateTime;
                if (System.DateTime.TryParse(str[1], out dateTime))
                {
                    endDate = dateTime;
                }
            }
            // The end date is written to config before the code is parsed, so it is saved for
            // every code except -1 and -5.
            ConfigSys.EndDate = endDate == null ? "null" : DateTimeSys.ToDateStr(endDate);

            int value = 1;
            // int.TryParse writes 0 on failure, so a non-numeric code returns 0, not the initial
            // 1.
            int.TryParse(str[0], out value);
            return value;
        }

        /// <summary>
        /// 初始化配置，在appsys init config后要运行此方法
        /// </summary>
        public void InitConfig(string _LastSyncTime, string _serverSyncTime, string _syncUrl, string _syncVerifyUrl, string devId)
        {
            // When no saved time parses, the default is ten years back, so the first page sends
            // nearly all local data.
            if (!DateTime.TryParse(_LastSyncTime, out lastSyncTime))
            {
                var now = DateTime.Now;
                lastSyncTime = DateTimeSys.ToUtcTime(now.AddYears(-10));
            }

            if (!DateTime.TryParse(_serverSyncTime, out serverSyncTime))
            {
                serverSyncTime = DateTimeSys.ToUtcTime(DateTime.Now.AddYears(-10));
            }

            SyncDataSys.syncUrl = _syncUrl;
            SyncDataSys.syncVerifyUrl = _syncVerifyUrl;

            this.deviceId = devId;
        }


        /// <summary>
        /// 开始处理数据.此方法是非阻塞方法。
        /// </summary>
        /// <returns>-1 发送数据错误 1 上传数据成功</returns>
        public int BeginSyncData(string uEmail, string uPw)
        {
            // Returns 0 without side effects while a run is in progress.
            if (isInSync)
            {
                return 0;
            }

            isInSync = true;

            userEmail = uEmail;
            userPw = uPw;

            // The time is taken before local data is read, so changes made during the run fall
            // after the new lastSyncTime and are sent next time.
            newSyncTime = DateTimeSys.ToUtcTime(DateTime.Now);
            syncPageIndex = 1;

            try
            {
                // The page index was just reset, so this body includes the local change set.
                this.clientData = GetToServerData();

                byte[] clientdata = Encoding.UTF8.GetBytes(this.clientData);
                webClient.Headers.Add("Content-Type", "text/plain");
                webClient.Headers.Add("ContentLength", clientdata.Length.ToString());

                // Returns at once. The reply arrives in webClient_UploadDataCompleted, and
                // isInSync stays true until that chain ends the run.
                webClient.UploadDataAsync(new Uri(SyncDataSys.syncUrl), "POST", clientdata);
                return 1;
            }
            catch (Exception ex)
            {
                isInSync = false;
                Log.WriteLog(Log.FormatException(ex, "get client aync data error."));
                return -1;
            }
        }

        /// <summary>
        /// 处理下一页数据
        /// </summary>
        private void BeginNextSyncData()
        {
            // Later pages send only the header lines, because GetToServerData adds local data only
            // for page 1.
            syncPageIndex++;

            try
            {
                clientData = GetToServerData();

                var clientdata = Encoding.UTF8.GetBytes(this.clientData);
                webClient.Headers.Add("Content-Type", "text/plain");
                webClient.Headers.Add("ContentLength", clientdata.Length.ToString());

                webClient.UploadDataAsync(new Uri(SyncDataSys.syncUrl), "POST", clientdata);
            }
            catch (Exception ex)
            {
                isInSync = false;
                Log.WriteLog(Log.FormatException(ex, "get client aync data error."));
                if (syncDataCompleted != null)
                {
                    // Code -51 is also used for errors raised while handing the reply to the
                    // worker, or inside it.
                    syncDataCompleted(new SyncDataHandleArgs(false, false, -51, "sync error:" + ex.Message));
                }
            }

        }


        /// <summary>
        /// 获取发送到服务器上的数据
        /// </summary>
        /// <returns></returns>
        string GetToServerData()
        {
            var builder = new StringBuilder(200);

            // The header is five lines: client tag and version, device id, server sync time, page
            // number, and "email&encryptedPassword". Each line ends with Environment.NewLine.
            builder.AppendLine("winPc:" + ConfigSys.AppVer);
            builder.AppendLine(this.deviceId);
            builder.AppendLine(DateTimeSys.ToISOMillisecondString(serverSyncTime));
            builder.AppendLine(syncPageIndex.ToString());
            builder.Append(userEmail).Append("&");
            builder.AppendLine(new PubSecurity().Encrypt(userPw, PubSecurity.SyncKey));
            // Only the first page carries local changes, selected by lastSyncTime.
            if (syncPageIndex == 1)
            {
                builder.Append(new SyncDao().GetToServerData(lastSyncTime));
            }
            return builder.ToString();
        }

        /// <summary>
        /// 上传数据完成后之处理器 - 处理服务器返回数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void webClient_UploadDataCompleted(object sender, UploadDataCompletedEventArgs e)
        {
            // On cancel or transport error, the flag is cleared and subscribers get a negative
            // code (-101 or -21). No reply is parsed.
            if (e.Cancelled)
            {
                isInSync = false;
                if (syncDataCompleted != null)
                {
                    syncDataCompleted(new SyncDataHandleArgs(false, false, -101, "sync Cancelled."));
                }
                return;
            }

            if (e.Error != null)
            {
                isInSync = false;
                if (syncDataCompleted != null)
                {
                    syncDataCompleted(new SyncDataHandleArgs(false, false, -21, "server error:" + e.Error.Message));
                }
                return;
            }

            // Reports that the reply arrived, with code 3, before any parsing or database work
            // starts.
            if (syncGetServerDataCompleted != null)
            {
                syncGetServerDataCompleted(new SyncDataHandleArgs(true, false, 3, ""));
            }

            //获取服务器返回数据
            try
            {
                // The reply bytes are decoded as UTF-8 and passed as the worker argument. If
                // RunWorkerAsync throws, the catch below ends the run.
                bwHandleServerReturnData.RunWorkerAsync(Encoding.UTF8.GetString(e.Result));
            }
            catch (Exception ex)
            {
                isInSync = false;
                Log.WriteLog(Log.FormatException(ex, "aync error."));
                if (syncDataCompleted != null)
                {
                    syncDataCompleted(new SyncDataHandleArgs(false, false, -51, "sync error:" + ex.Message));
                }
            }
        }

        #region //异步操作服务器返回数据
        void bwHandleServerReturnData_DoWork(object sender, DoWorkEventArgs e)
        {
            SyncDataHandleArgs arg;
            // ParseDoSyncServerData catches its own parse errors and returns a result object.
            // Other exceptions reach bw_RunWorkerCompleted through e.Error.
            this.ParseDoSyncServerData(e.Argument.ToString(), out arg);
            e.Result = arg;
        }

        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                isInSync = false;
                if (syncDataCompleted != null)
                {
                    syncDataCompleted(new SyncDataHandleArgs(false, false, -101, "sync Cancelled."));
                    return;
                }
            }

            else if (e.Error != null)
            {
                Log.WriteLog(Log.FormatException(e.Error, "aync error."));
                isInSync = false;
                if (syncDataCompleted != null)
                {
                    syncDataCompleted(new SyncDataHandleArgs(false, false, -51, "sync error."));
                    return;
                }
            }
            else
            {
                // A successful worker always sets e.Result, because ParseDoSyncServerData assigns
                // arg on every return path.
                SyncDataHandleArgs arg = (SyncDataHandleArgs)e.Result;
                if (arg.Success)
                {
                    // syncPageIndex is 1 for the first reply, and also after a final page handled
                    // by DoSyncServerData, which resets it. The tag cache is dropped in both
                    // cases.
                    if (syncPageIndex == 1)
                    {
                        TagSys.SetTagCacheNull();
                    }

                    // On the final page, folder caches are dropped and user config is reloaded, so
                    // data changed by the sync is read again before the run is marked finished.
                    if (arg.IsEnd)
                    {
                        NoteSys.SetFolderCacheNull();
                        new ConfigSys().LoadUserConfig();
                        isInSync = false;
                    }
                    else
                    {
                        // Not the last page: request the next one. isInSync stays true across
                        // pages.
                        BeginNextSyncData();
                    }
                }
                else
                {
                    isInSync = false;
                }
                // Subscribers get the page result after the next request has already been started.
                if (syncDataCompleted != null)
                {
                    syncDataCompleted(arg);
                }
            }
        }
        #endregion


        #region //新版同步，各类数据表调用相应的方法取服务器端数据
        /// <summary>
        /// 处理服务器发回的数据.
        /// </summary>
        /// <param name="serverData">将要被处理的同步数据</param>
        /// <returns></returns>
        void ParseDoSyncServerData(string serverData, out SyncDataHandleArgs arg)
        {
            int returnCode;
            int endPage;
            string[] dataArr;
            string newServerSyncTime;
            string newEmail;
            string errMsg;
            // The separator is the four-character literal backslash-r-backslash-n, not a real
            // carriage return and line feed. RemoveEmptyEntries drops empty pieces.
            string[] seps = { "\\r\\n" };

            try
            {
                dataArr = serverData.Split(seps, StringSplitOptions.RemoveEmptyEntries);
                // Field 0 is the return code and field 1 is the end-page flag. If either is
                // missing or not numeric, the result is -22.
                returnCode = int.Parse(dataArr[0]);
                endPage = int.Parse(dataArr[1]);

            }
            catch (Exception ex)
            {
                Log.WriteLog("sync server data error:" + ex.Message);
                arg = new SyncDataHandleArgs(false, false, -22, "sync server data error.");
                return;
            }

            // Negative codes are passed through to the result. Only -11, -12, -21 and -5 get a
            // message, and any other code gets an empty one.
            if (returnCode < 0)
            {
                errMsg = "";
                switch (returnCode)
                {
                    case -11:
                        errMsg = "Request.InputStream error.";
                        break;
                    case -12:
                        errMsg = "Client data error.";
                        break;
                    case -21:
                        errMsg = "server do sync clientData error.";
                        break;
                    case -5:
                        errMsg = "User verification error.";
                        break;
                    default:
                        break;
                }
                Log.WriteLog("sync error:" + errMsg);
                arg = new SyncDataHandleArgs(false, false, returnCode, errMsg);
                return;
            }

            newServerSyncTime = dataArr[2];
            newEmail = dataArr[3];

            // Field 3 must match the email sent, ignoring case, or nothing is applied and the
            // result is -23.
            if (newEmail.ToLower() != userEmail.ToLower())
            {
                arg = new SyncDataHandleArgs(false, false, -23, "user changed.sync canceled.");
                return;
            }
           
            // With only the four header fields there is no table data. The run commits right away:
            // done info is cleared, both times are advanced and saved, and the result is marked as
            // the end.
            if (dataArr.Length < 5)
            {
                new SyncDao().ClearDoInfo(newSyncTime);

                lastSyncTime = newSyncTime;
                DateTime.TryParse(newServerSyncTime, out serverSyncTime);
                ConfigSys.LastSyncTime = DateTimeSys.ToISOString(newSyncTime);
                ConfigSys.ServerSyncTime = DateTimeSys.ToISOMillisecondString(serverSyncTime);
                arg = new SyncDataHandleArgs(true, true, 0, "sync success.");
                return;
            }

            // Code 5 selects a full sync, otherwise an incremental apply is used. Table data
            // starts at field 4.
            if (DoSyncServerData(dataArr.Skip(4), returnCode == 5))
            {
                // Sync times are committed only on the page flagged as last (endPage 1). A failure
                // on an earlier page leaves lastSyncTime unchanged, so the next run resends the
                // same local changes.
                if (endPage == 1)
                {
                    new SyncDao().ClearDoInfo(newSyncTime);

                    lastSyncTime = newSyncTime;
                    DateTime.TryParse(newServerSyncTime, out serverSyncTime);
                    ConfigSys.LastSyncTime = DateTimeSys.ToISOString(newSyncTime);
                    ConfigSys.ServerSyncTime = DateTimeSys.ToISOMillisecondString(serverSyncTime);

                    syncPageIndex = 1;
                }

                // The result code is 5 for a full sync and 1 otherwise. IsEnd follows the end-page
                // flag.
                arg = new SyncDataHandleArgs(true, endPage == 1, (returnCode == 5) ? 5 : 1, "sync success.");
                return;
            }

            arg = new SyncDataHandleArgs(false, false, -14, "client do sync server data error.");
        }



        /// <summary>
        /// 执行同步.按表分析同步数据.
        /// </summary>
        /// <returns></returns>
        bool DoSyncServerData(IEnumerable<string> serverData, bool isFullSync)
        {
            DataSet newDs = new DataSet();
            var dtListStr = new List<string>();

            var tableFlag = "";
            var curRowNum = 0;

            foreach (var item in serverData)
            {
                // A line starting "@tt." names the following table. For example, "@tt.Note",
                // "id,title", "1,a", "@tt.Tag", "id", "7" gives a Note table with one row and a
                // Tag table with one row.
                if (item.StartsWith("@tt."))
                {
                    // curRowNum is above 0 whenever lines precede this marker. The table collected
                    // so far, including any unnamed lines before the first marker, is added before
                    // a new one starts.
                    if (curRowNum > 0)
                    {
                        newDs.Tables.Add(SyncDataToDataTable(dtListStr, tableFlag));
                    }
                    tableFlag = item.Substring(4);
                    dtListStr.Clear();
                    curRowNum = 0;
                }
                else
                {
                    dtListStr.Add(item);
                }
                curRowNum++;
            }
            // The last table is added after the loop. If no lines follow the final marker, it has
            // no columns.
            newDs.Tables.Add(SyncDataToDataTable(dtListStr, tableFlag));

            // The full-sync apply also receives the run start time and whether this is the first
            // page.
            if (!isFullSync)
            {
                return new SyncDao().DoServerSyncData(newDs);
            }
            else
            {
                // syncPageIndex is read here before ParseDoSyncServerData can reset it, so this
                // flag is true only on the first page.
                return new SyncDao().DoServerFullSyncData(newDs, newSyncTime, syncPageIndex == 1);
            }
        }

        /// <summary>
        /// Lines are plain comma-separated values with no quoting. A field containing a raw comma
        /// would be split.
        /// </summary>
        private DataTable SyncDataToDataTable(IEnumerable<string> csvStr, string tableName)
        {
            DataTable dt = new DataTable();
            dt.TableName = tableName;

            string[] arr = null;
            var maxColsNum = 0;
            var curRowNum = 0;

            foreach (string str in csvStr)
            {
                // The first line gives the column names, and every column is untyped.
                if (curRowNum == 0)
                {
                    arr = str.Split(',');
                    maxColsNum = arr.Length;
                    for (var i = 0; i < maxColsNum; i++)
                    {
                        DataColumn dc = new DataColumn(arr[i]);
                        dt.Columns.Add(dc);
                    }
                }
                else
                {
                    // Each row must have at least as many fields as the header. Extra fields are
                    // ignored.
                    arr = str.Split(',');
                    DataRow dr = dt.NewRow();

                    for (var i = 0; i < maxColsNum; i++)
                    {
                        var val = arr[i];
                        // Each field passes through SyncDao.ReFsSync before it is stored.
                        val = SyncDao.ReFsSync(val);
                        dr[i] = val;
                    }
                    dt.Rows.Add(dr);
                }
                curRowNum++;
            }
            return dt;
        }
        #endregion
    }
}
