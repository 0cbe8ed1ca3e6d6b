/*
 * Keeps note attachments in step with a server through one shared instance. GetInstance creates
 * that instance once and rebuilds a static credential token on every call. BeginSyncAnnex then
 * runs SyncAnnex on a BackgroundWorker: it first downloads attachments changed on the server since
 * the stored last-download time, then uploads local attachments not yet flagged as uploaded. When
 * the worker finishes, SyncAnnexCompleted is raised with a status argument. ReDownloadAnnex and
 * ReDownloadFile fetch files on demand on the caller's thread and raise ReDownLoadAnnexCompleted
 * when they succeed. Every request carries the static token as the u parameter, so GetInstance
 * must run before any transfer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using System.IO;
using Selvetix.TreedNote.WinPc.Sys;

namespace Selvetix.TreedNote.WinPc.WinUI.Annexs
{
    /// <summary>
    /// 同步：上传和下载未同步附件
    /// </summary>
    public sealed class AnnexSync
    {
        #region 成员
        /// <summary>
        /// Lock object used only while GetInstance creates the instance for the first time.
        /// </summary>
        private static readonly object syncObject = new object();
        private static AnnexSync instance;

        /// <summary>
        /// Time taken in SyncAnnex before the download request. It becomes the new last-download
        /// time only when every download succeeds.
        /// </summary>
        static DateTime mNewSyncTime;

        /// <summary>
        /// Credential token that all requests send as the u parameter. GetInstance rebuilds it, and
        /// it keeps its previous value when building it throws.
        /// </summary>
        static string email_pw;
        #endregion

        #region events

        /// <summary>
        /// Raised once per background run from bw_RunWorkerCompleted, with code 1 on success, -101
        /// on cancel or -51 on an unhandled error.
        /// </summary>
        public static event SyncDataHandler SyncAnnexCompleted;

        /// <summary>
        /// Raised by ReDownloadAnnex and ReDownloadFile only after a successful download. The note
        /// in the argument is null when ReDownloadFile finds no record or no note.
        /// </summary>
        public static event NoteHandler ReDownLoadAnnexCompleted;

        #endregion

        /// <summary>
        /// There is only one worker, so at most one sync runs at a time. Progress reporting is off,
        /// so callers learn the outcome only through SyncAnnexCompleted.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwAnnexSync = null;
        //构建
        AnnexSync()
        {
            bwAnnexSync = new BackgroundWorker();
            bwAnnexSync.WorkerSupportsCancellation = true;
            bwAnnexSync.WorkerReportsProgress = false;
            bwAnnexSync.DoWork += new DoWorkEventHandler(bw_DoWork);
            bwAnnexSync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);

        }

        /// <summary>
        /// 实例
        /// </summary>
        /// <returns></returns>
        public static AnnexSync GetInstance()
        {
           
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the outer test from each creating
            // an instance.
            if (instance == null)
            {
                lock (syncObject)
                {
                    if (instance == null)
                    {
                        instance = new AnnexSync();
                    }
                }
            }
            // Runs on every call, so a changed email or password in ConfigCenter is picked up the
            // next time any caller asks for the instance. An exception leaves email_pw unchanged.
            try
            {
                PubSecurity mySecurity = new PubSecurity();
                email_pw = mySecurity.Encrypt(ConfigCenter.UserEmail + "&" + ConfigCenter.UserPw, PubSecurity.ServerUserVerifyRijKey);
            }
            catch (Exception)
            {
            }
            return instance;
        }

        /// <summary>
        /// 开始 同步
        /// </summary>
        /// <returns></returns>
        public bool BeginSyncAnnex()
        {
            // A call made while a run is in progress is not queued; the false return tells the
            // caller that nothing was started.
            if (bwAnnexSync.IsBusy)
                return false;
            bwAnnexSync.RunWorkerAsync();

            return true;
        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
             SyncDataHandleArgs arg;
            // The result reaches bw_RunWorkerCompleted through e.Result. An exception thrown here
            // arrives there as e.Error instead.
            SyncAnnex(out arg);
             e.Result = arg;
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started the worker when that thread has
        /// a synchronization context, such as the UI thread.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                if (SyncAnnexCompleted != null)
                {
                    SyncAnnexCompleted(
                        new SyncDataHandleArgs(false, true, -101, "sync Cancelled."));
                }
            }
            else if (e.Error != null)
            {
                Log.WriteLog(Log.FormatException(e.Error, "aync error."));
                if (SyncAnnexCompleted != null)
                {
                    SyncAnnexCompleted(
                        new SyncDataHandleArgs(false, true, -51, "sync error."));
                }
            }
            else
            {
                if (SyncAnnexCompleted != null)
                {
                    // Handlers receive whatever SyncAnnex produced; in this class that is always
                    // the success argument with code 1.
                    SyncAnnexCompleted((SyncDataHandleArgs)e.Result);
                }
            }
        }
         #region 上传下载
        /// <summary>
            /// 同步
            /// </summary>
        private void SyncAnnex(out SyncDataHandleArgs arg)
        {
            // The time is taken before downloading, so a file changed on the server while the
            // download runs still falls after the saved time and is fetched on the next sync.
            mNewSyncTime = DateTime.UtcNow;
            bool down = DownloadFiles();

            // A failed or partial download keeps the old time, so the same range is requested
            // again on the next sync.
            if (down)
            {
                //如果下载成功后，修改同步时间
                ConfigCenter.AnnexLastDownloadTime = mNewSyncTime;
            }
            // Uploads run whether or not the download succeeded, and the returned argument reports
            // success either way. Individual failures reach only the log.
            UploadFiles();

            arg = new SyncDataHandleArgs(true, true, 1, "sync annex ok.");
        }

        /// <summary>
        /// 下载指定时间后的文件
        /// </summary>
        private bool DownloadFiles()
        {
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("u", email_pw);

            // The server is asked only for files changed after the last fully successful download.
            string filterTime = DateTimeSys.ToISOString(ConfigCenter.AnnexLastDownloadTime);


            paras.Add("beginTime", filterTime);


            string r = "";
            try
            {
                r = Selvetix.TreedNote.WinPc.WinUI.Comm.HttpMy.Get(ConfigCenter.AnnexDownloadFilesUrl, paras);
            }
            catch (Exception err)
            {
                Log.WriteLog("download annex files error: " + err.Message);
                return false;
            }
            // Reply rules: "0" means nothing new, any other reply shorter than 10 characters
            // counts as a failure, and longer replies hold record lines.
            if (r == "0")  //无更新
            {
                return true;
            }
            else if (r.Length < 10)
            {
                return false;
            }
            IList<Annex> ls = new List<Annex>();
            if (ParseAnnex(r, ls))
            {
                // checkFileTime is true here, so a file whose local copy is not older than the
                // server's is skipped but still counted as done.
                return DownloadFiles(ls, true);
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 分析附件，将数据放置到annex对象列表中
        /// </summary>
        /// <param name="s"></param>
        /// <param name="ls"></param>
        /// <returns></returns>
        private bool ParseAnnex(string s, IList<Annex> ls)
        {
            // Because the string is verbatim, the separator is the four literal characters
            // backslash, r, backslash, n. Each record is
            // FileId,NoteId,FileName,FileLastModify,CreateTime, and any extra columns are ignored.
            string[] lines = s.Split(new string[] { @"\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                string[] cols = line.Split(',');
                // One malformed line, with too few columns or a date that does not parse, fails
                // the whole parse. The caller then discards the items already added.
                try
                {
                    Annex item = new Annex();
                    item.FileId = cols[0];
                    item.NoteId = cols[1];
                    item.FileName = cols[2];
                    item.FileLastModify = DateTime.Parse(cols[3]);
                    item.CreateTime = DateTime.Parse(cols[4]);
                    // These records come from the server, so they are marked uploaded before being
                    // saved locally.
                    item.IsUpload = true;
                    
                    ls.Add(item);
                }
                catch (Exception err)
                {
                    Log.WriteLog(Log.FormatException(err, "sync annex error"));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 重新下载指定备忘录中的附件: note.Title,NoteId,IsEncrypt
        /// </summary>
        /// <param name="note"></param>
        /// <returns></returns>
        public bool ReDownloadAnnex(Note note)
        {
            IList<Annex> ls = AnnexSys.GetByNote(note.NoteId);
            // An empty list counts as success, but ReDownLoadAnnexCompleted is not raised.
            if (ls.Count < 1)
            {
                return true;
            }

            foreach (Annex item in ls)
            {
                // DownloadFiles stamps files with SetLastWriteTimeUtc, so the stored times are
                // converted to UTC first.
                item.FileLastModify = DateTimeSys.ToUtcTime(item.FileLastModify);
            }

            // With checkFileTime false, every listed file is fetched regardless of its local
            // timestamp.
            bool ok = DownloadFiles(ls, false);
            if (ok && ReDownLoadAnnexCompleted != null)
            {
                ReDownLoadAnnexCompleted(new NoteHandleArgs(emNoteHandleType.ReDownLoadAnnexs, note));
            }
            return ok;
        }

        /// <summary>
        /// 下载指定图片附件
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public bool ReDownloadFile(string src)
        {
            string annexName = AnnexUtil.GetAnnexFileName(src);
            //根据名称获得附件
            Annex annex = new AnnexSys().GetByName(annexName);
            // A placeholder annex has no modify time, so hasRecord decides below whether the
            // file's write time is set.
            bool hasRecord = annex != null;
            //附件是否加密？
            Note note = null;
            // The isEncrypt flag passed to HttpMy.DownloadFile stays false when no record or note
            // is found. DownloadFiles instead passes true when the note is missing.
            bool isEncrypt=false;
            if (annex == null)
            {
                annex = new Annex();
                annex.FileName = annexName;
            }
            else
            {
                note = NoteSys.GetBase(annex.NoteId);
                if(note!=null)
                {
                    isEncrypt = note.IsEncrypt;
                }
            }


            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("u", email_pw);
            paras.Add("v", "win" + ConfigSys.AppVer);
            string url = ConfigCenter.AnnexDownloadFileUrl;//{u}/?v=str&session=xxx&fname=00_542422378dac49d201120607013f4ee0.png

            string savepath = AnnexUtil.GetAnnexDirPath();
            bool isok = false;

            // A rejected name returns before any request is made and without raising the event.
            if (!IsPlainFileName(annexName))
            {
                Log.WriteLog("download annex files error: invalid file name " + annexName);
                return false;
            }

            HttpMy http = new HttpMy();
            paras.Add("fname", annexName);
            try
            {
                string fileSavePath = savepath + annexName;
                string r = http.DownloadFile(url, fileSavePath, paras, isEncrypt);
                // "1" is the only reply treated as success. Any other reply leaves isok false and
                // changes no local record.
                if (r == "1")
                {

                    if (hasRecord)
                    {
                        File.SetLastWriteTimeUtc(fileSavePath, annex.FileLastModify);
                    }
                    isok = true;
                }
            }
            catch (Exception err)
            {
                Log.WriteLog("download annex files error: " + err.Message);
            }

            if (isok && ReDownLoadAnnexCompleted != null)
            {
                ReDownLoadAnnexCompleted(new NoteHandleArgs(emNoteHandleType.ReDownLoadAnnexs, note));
            }
            return isok;
        }
        /// <summary>
        /// 根据
        /// </summary>
        /// <param name="files">date:utc time</param>
        private bool DownloadFiles(IList<Annex> files, bool checkFileTime)
        {
            // Null or empty input counts as success, so DownloadFiles() can still store the new
            // sync time when the parsed list is empty.
            if (files == null || files.Count < 1)
            {
                return true;
            }

            //向服务器请求下载文件
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("u", email_pw);
            paras.Add("v", "win" + ConfigSys.AppVer);
            string url = ConfigCenter.AnnexDownloadFileUrl;//{u}/?v=str&session=xxx&fname=00_542422378dac49d201120607013f4ee0.png

            string savepath = AnnexUtil.GetAnnexDirPath();

            if (savepath == null)
            { return false; }

            AnnexSys annexSys = new AnnexSys();
            int succ = 0;

            HttpMy http = new HttpMy();
            // One HttpMy instance and one parameter dictionary serve every file; only fname
            // changes between requests.
            foreach (Annex item in files)
            {
                // Skipped files count toward succ, but files with bad names, a "0" reply or an
                // exception do not, so any of those makes the method return false. Example: of 3
                // files, one up to date, one downloaded and one answered "0" gives succ 2, not 3,
                // so the result is false.
                if (checkFileTime && (!IsNeedDownLoad(item)))
                {
                    succ++;
                    continue;
                }
                if (!IsPlainFileName(item.FileName))
                {
                    Log.WriteLog("download annex files error: invalid file name " + item.FileName);
                    continue;
                }
                if (paras.ContainsKey("fname"))
                {
                    paras["fname"] = item.FileName;
                }
                else
                {
                    paras.Add("fname", item.FileName);
                }

                try
                {
                    string fileSavePath = savepath + item.FileName;
                    Note note = NoteSys.GetBase(item.NoteId);
                    // The encryption flag is true when the note is encrypted and also when no
                    // local note exists.
                    string response = http.DownloadFile(url, fileSavePath, paras, (note == null) || note.IsEncrypt);
                    if (response == "0")
                    {
                        continue;
                    }
                    else if (response == "1")
                    {
                        // On success the file's write time becomes the server's UTC modify time
                        // and the record is saved as synced, which is what IsNeedDownLoad compares
                        // against next time.
                        item.IsUpload = true;

                        //修改文件时间 utc 时间
                        File.SetLastWriteTimeUtc(fileSavePath, item.FileLastModify);

                        annexSys.UpdateSync(item, true);
                        succ++;
                    }
                }
                catch (Exception err)
                {
                    Log.WriteLog("download annex files error: " + err.Message);
                }
            }
            return succ == files.Count;
        }

        /// <summary>
        /// 功过同步服务器的时间判断是否需要重新下载文件
        /// </summary>
        /// <param name="annex"></param>
        /// <returns></returns>
        private bool IsNeedDownLoad(Annex annex)
        {
            // A null item reports that no download is needed, so DownloadFiles skips it and counts
            // it as done.
            if (annex == null)
            {
                return false;
            }

            // Only a strictly newer server time triggers a download, and the local modify time is
            // converted to UTC before the comparison. For example, local 08:00 UTC against server
            // 09:00 UTC downloads, while equal times do not.
            Annex localFile = (new AnnexSys()).Get(annex.FileId);

            // No local record means the file is new on this machine and must be fetched.
            if (localFile == null)
            {
                return true;
            }
            //服务器上的是否更新
            return (DateTimeSys.ToUtcTime(localFile.FileLastModify).CompareTo(annex.FileLastModify) < 0);
        }

        #endregion

        #region 上传文件

        /// <summary>
        /// This method is public and not tied to the worker, so a direct call runs on the caller's
        /// thread. A record whose upload fails keeps its flag and is retried on the next sync.
        /// </summary>
        public void UploadFiles()
        {
            IList<Annex> ls = new AnnexSys().GetNoUploadFilesUtcTime();
            if (ls == null || ls.Count < 1)
                return;

            string url = ConfigCenter.AnnexUploadFileUrl;

            HttpMy http = new HttpMy();
            foreach (Annex item in ls)
            {
                string filePath = GetAnnexPath(item.FileName);
                // A record whose local file is gone is deleted instead of uploaded, so it stops
                // being retried.
                if (!File.Exists(filePath))
                {
                    //文件不存在，直接删除记录
                    new AnnexSys().Del(item.FileId);
                    continue;
                }
                //附加参数
                Dictionary<string, object> paras = new Dictionary<string, object>();
                // A new dictionary is built for each file, carrying that file's id, note id and
                // ISO times along with the token.
                paras.Add("u", email_pw);
                paras.Add("v", "win" + ConfigSys.AppVer);//v=
                paras.Add("fileId", item.FileId);
                paras.Add("nid", item.NoteId);
                paras.Add("ctime", DateTimeSys.ToISOString(item.CreateTime));
                paras.Add("fileLastModify", DateTimeSys.ToISOString(item.FileLastModify));
                
                try
                {
                    string r = http.UploadFile(url, filePath, paras);
                    // Only a reply of "1" marks the record as uploaded.
                    if (r == "1")
                    {
                        
                        new AnnexSys().UpdateSyncFlag(item.FileId, true);
                    }
                }
                catch(Exception err)
                {
                    Log.WriteLog("upload annex files error: " + err.Message);
                }
            }
        }
        #endregion

        #region 获取附件物理路径
        /// <summary>
        /// Plain concatenation with no separator added, the same way the download save paths are
        /// built.
        /// </summary>
        private string GetAnnexPath(string fileName)
        {
            return AnnexUtil.GetAnnexDirPath()+fileName;
        }

        /// <summary>
        /// 附件名称只能是附件目录下的单个文件名
        /// </summary>
        private static bool IsPlainFileName(string fileName)
        {
            // Rejects empty names, any character listed by Path.GetInvalidFileNameChars (the path
            // separators are among them) and names made only of dots. For example, "..\a.png"
            // fails on the backslash, and ".." trims to nothing.
            return !string.IsNullOrEmpty(fileName)
                && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && fileName.Trim('.').Length > 0;
        }
        
        #endregion
    }
}
