/*
 * Gathers application helpers on one Tool class: exit-time cleanup of the log and temp folder, and
 * a start-up timer that checks the membership end date and launches the external updater at most
 * once a week. It also converts HTML to text with word counting, cleans Word markup, opens a web
 * page with an encoded token and scales sizes for DPI. The timer is an instance field, so
 * BeginUpdateSys_CheckAccountEndDate and its tick must use the same Tool object. The text helpers
 * are static and stand alone.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.WinUI.Account;
using Selvetix.TreedNote.WinPc.WinUI.Annexs;
using Selvetix.TreedNote.WinPc.WinUI.Controls;

namespace Selvetix.TreedNote.WinPc.WinUI.Comm
{
    /// <summary>
    /// 系统工具
    /// 
    /// </summary>
    public sealed class Tool
    {
        internal  void DoAtExit()
        {
            // The log is emptied only when the app exits on the first day of a month, and any
            // failure there is ignored. ClearTemp runs outside that try, so its exceptions reach
            // the caller.
            try { if (DateTime.Now.Day == 1) {
                File.WriteAllText(Log.AppPath + "/log/log.txt", ""); } }
            catch { }
            ClearTemp();
        }
        #region 系统升级相关
        System.Windows.Forms.Timer _sysUpdateTimer = null;
        internal void BeginUpdateSys_CheckAccountEndDate()
        {
            // A Windows Forms timer ticks on the UI thread, so the dialogs and the process start
            // below happen there, 5000 ms after this call.
            _sysUpdateTimer = new System.Windows.Forms.Timer();
            _sysUpdateTimer.Interval = 5000;
            _sysUpdateTimer.Tick+=new EventHandler(_sysUpdateTimer_Tick);
            _sysUpdateTimer.Start();
        }

        private void _sysUpdateTimer_Tick(object sender, EventArgs e)
        {
            // Stopping and disposing the timer in its first tick makes it fire only once.
            _sysUpdateTimer.Stop();
            _sysUpdateTimer.Dispose();
            _sysUpdateTimer = null;

            CheckEndDateAndWake();

            
            DateTime lastCheckTime = DateTime.Now;
            // If the stored value does not parse, TryParse sets lastCheckTime to DateTime.MinValue
            // and the update runs. For example, a check 3 days ago returns here, while one 8 days
            // ago goes on to update.
            DateTime.TryParse(ConfigCenter.SysLastUpDate,out lastCheckTime);
            //每隔1周检查一次
            if (lastCheckTime.AddDays(7) > DateTime.Now)
            {
                return;
            }


            // The date is saved before the update starts, so even a failed launch waits another
            // week.
            ConfigCenter.SysLastUpDate = DateTimeSys.ToShortDateTimeStr(DateTime.Now);
            //run
            try
            {
                RunAutoUpdata(false);
            }
            catch (Exception err)
            { Log.WriteLog("SysUpdate error:" + err.Message); }
            

        }


        /// <summary>
        /// 执行更新程序
        /// </summary>
        public void RunAutoUpdata(bool isDisNoUpMsg)
        {
            //清空sysUpload目录
            try
            {
                // Failures here, such as the folder not existing, are ignored so that the updater
                // still starts.
                foreach (string f in Directory.GetFiles(Application.StartupPath + "/SysUpLoadTemp"))
                {
                    File.Delete(f);
                }
            }
            catch{}

            // The bool becomes the argument text "True" or "False". This call is outside any try,
            // so a missing AutoUpdate.exe throws to the caller.
            System.Diagnostics.Process.Start(Application.StartupPath + "/AutoUpdate.exe",
               isDisNoUpMsg.ToString() );
            
        }
        #endregion

        #region 账户状态处理

        /// <summary>
        /// 检查账户状态,到期前2天内或超期2天内提醒续期,其它情况不处理 
        /// </summary>
        public void CheckEndDateAndWake()
        {
            // No end date means there is nothing to check.
            if (ConfigCenter.EndDate == null)
            {
                return;
            }

            //状态检查
            int jg = (ConfigCenter.EndDate.Value - DateTime.Now.Date).Days;
            // jg is the number of whole days from today to the end date. A value of 0 or 1 shows
            // the renewal reminder; for example, an end date of tomorrow gives 1. A value of -1,
            // the only one between 0 and -2, shows the overdue message, and any other value shows
            // nothing.
            if (jg >= 0 && jg < 2) //提醒
            {
                (new FrmMyAccount("您的会员期只剩 " + jg.ToString() + " 天，请续期。"))
                    .ShowDialog(ConfigCenter.MainForm);
            }
            //超期
            if (jg < 0 && jg > -2)
            {
                (new FrmMyAccount("您的会员超期 " + Math.Abs(jg).ToString() + " 天，请续期。"))
                    .ShowDialog(ConfigCenter.MainForm);
            }
        }

        #endregion

        #region 小工具

        internal static void DisFrmMsg(string msg, Form f)
        {
            new LabelFormMsg(f,msg);
        }
        internal static void DisFrmMsg(string msg, Form f, int disSec)
        {
            new LabelFormMsg(f, msg, disSec);
        }

        internal static void DisMsgAtMain(string msg)
        {
            // Both helpers do nothing until the main form is set; the display itself is done by
            // the main form's DisMsg and SetBottomMsg.
            if (ConfigCenter.MainForm == null)
                return;

            ConfigCenter.MainForm.DisMsg(msg);
        }
        internal static void DisMsgAtMainLasting(string msg)
        {
            if (ConfigCenter.MainForm == null)
                return;

            ConfigCenter.MainForm.SetBottomMsg(msg);
        }


        /// <summary>
        /// 字数统计
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static int WordCount(string html)
        {
            if (html == null)
                return 0;
            string txt = Html2Text(html);
            if (string.IsNullOrEmpty(html))
            {
                return 0;
            }
            // Characters in the range U+4E00 to U+9FA5 count one each. The rest of the text is
            // split on punctuation, symbols, separators and whitespace, and each piece counts as
            // one word.
            string nonChineseText = Regex.Replace(txt, "[一-龥]", "");
            string[] otherWords = Regex.Split(nonChineseText, "[\\p{P}\\p{S}\\p{Z}\\s]+");
            int chineseCharCount = txt.Length - nonChineseText.Length;
            int otherWordCount = otherWords.Length;
            // Splitting " world!" gives "", "world" and "", so both empty ends are discounted and
            // 1 word remains; "<p>你好 world!</p>" therefore counts 2 + 1 = 3. Text that reduces to
            // nothing splits into a single empty piece and counts 0.
            if (otherWords.Length > 0 && otherWords[0].Length < 1)
            {
                otherWordCount--;
            }
            if (otherWords.Length > 1 && otherWords[otherWords.Length - 1].Length < 1)
            {
                otherWordCount--;
            }
            return chineseCharCount + otherWordCount;
        }

        /// <summary>
        /// html 转换为文本 
        /// </summary>
        /// <param name="inputString">源</param>
        /// <returns>文本</returns>
        public static string Html2Text(string inputString)
        {
            string htmlcontent = inputString;
            string regexstr = @"<script[^>]*?>[\s\S]*?<\/script>";//定义script的正则表达式
            string regexstyle = @"<style[^>]*?>[\s\S]*?<\/style>"; //定义style的正则表达式
            string br = @"</div>|</p>|<br/>|<br>|<hr/>|<hr>|</li>";
            string regexhtml = @"<[^>]+>"; //定义HTML标签的正则表达式
            // Script and style blocks are removed first, contents included, because the later
            // generic tag pattern would strip only their tags and leave the code behind as text.
            htmlcontent = Regex.Replace(htmlcontent, regexstr, string.Empty, RegexOptions.IgnoreCase);//去掉javascript
            htmlcontent = Regex.Replace(htmlcontent, regexstyle, string.Empty, RegexOptions.IgnoreCase);//去掉css
            // Closing block tags become line breaks before all tags are removed. For example,
            // "<p>a</p><p>b</p>" ends as a, a line break, then b after the final trim. Only &nbsp;
            // is decoded; other entities stay as written.
            htmlcontent = Regex.Replace(htmlcontent, br, "\r\n", RegexOptions.IgnoreCase);
            htmlcontent = Regex.Replace(htmlcontent, regexhtml, "", RegexOptions.IgnoreCase);//去掉所有html标签
            htmlcontent = htmlcontent.Replace("&nbsp;", " ");
            return htmlcontent.Trim();
        }

        /// <summary>
        /// 清除word中的垃圾代码
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static string CleanWordHtml(string html)
        {
            StringCollection stringCollection = new StringCollection();

            stringCollection.Add("<script[^>]*?>[\\s\\S]*?<\\/script>"); //脚本代码
            stringCollection.Add("<style[^>]*?>[\\s\\S]*?<\\/style>"); //去掉样式
            stringCollection.Add("<!--(\\w|\\W)+?-->"); //注释语句 
            stringCollection.Add("<title>(\\w|\\W)+?</title>"); //去掉title标记
            stringCollection.Add("\\s?class=\\w+"); //去掉类名
            stringCollection.Add("\\s+style='[^']+'"); //去掉style属性
            stringCollection.Add("\\s+style=\"[^\"]+\"");
            stringCollection.Add("\\s+data-src=\"[^\"]+\"");
            //清除各种XML定义        
            stringCollection.Add("<(meta|link|/?o:|/?style|/?div|/?st\\d|/?head|/?html|body|/?body|/?span|!\\[)[^>]*?>"); //去掉所有标记 
            stringCollection.Add("<(meta|link|/?o:|/?st\\d|/?head|/?html|body|/?body|!\\[)[^>]*?>"); //去掉所有标记 
            stringCollection.Add("(<[^>]+>)+ (</\\w+>)+"); //处理仅含空格的标记 
            //清除各种默认插入的属性定义
            stringCollection.Add("\\s+v:\\w+=\"[^\"]+\"");
            stringCollection.Add("(\\n\\r){2,}"); //多个换行产生的空白保留一个便可
            // Patterns run in list order, and each one removes every case-insensitive match. Span
            // and div tags are dropped, but the text inside them stays.
            foreach (string regexstr in stringCollection)
            {
                html = Regex.Replace(html, regexstr, "", RegexOptions.IgnoreCase);
            }
            return html;
        }

        /// <summary>
        /// 是否包含中文
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool HasChinese(String str)
        {
            // Uses the same character range that WordCount counts as Chinese.
            return Regex.IsMatch(str, @"[\u4e00-\u9fa5]");
        }

        #endregion

        #region WEB交互
        /// <summary>
        /// 使用浏览器到目标连接
        /// </summary>
        /// <param name="url">目标</param>
        public void ToWeb(string url)
        {
            // The target url goes into the text unchanged. Only the output of Encrypt is
            // URL-encoded, so the whole token travels as the single v parameter.
            string p = "email=" + ConfigCenter.UserEmail
                + "&url=" + url + "&time=" + DateTimeSys.ToISOString(DateTime.Now.ToUniversalTime());
            PubSecurity s = new PubSecurity();
            string sb = s.Encrypt(p, PubSecurity.ServerUserVerifyRijKey);
            // Process.Start hands the address to the shell, which opens it in the default browser.
            System.Diagnostics.Process.Start(ConfigCenter.ToUrl + "?v=" + System.Web.HttpUtility.UrlEncode(sb, Encoding.UTF8));
        }
        #endregion

        #region 临时文件处理
        /// <summary>
        /// 清空临时文件目录中的文件
        /// </summary>
        public void ClearTemp()
        {
            // Only files directly inside the folder are deleted; subfolders stay. If one Delete
            // fails, it throws and the files after it are not deleted.
            DirectoryInfo d = new DirectoryInfo(GetTempPath());
            if (!d.Exists)
            {
                d.Create();
                return;
            }
            FileInfo[] fs = d.GetFiles();
            foreach (FileInfo f in fs)
            {
                f.Delete();
            }

        }
        /// <summary>
        /// 获取临时文件存放的路径
        /// </summary>
        /// <returns></returns>
        public static string GetTempPath()
        {
            // Creates the folder on first use so callers can write into it straight away.
            string dir = Log.AppPath + "/temp";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return dir;
        }

        /// <summary>
        /// DPI自动缩放大小
        /// </summary>
        /// <param name="value">标准值</param>
        /// <returns></returns>
        public static int GetDpiSize(int value)
        {
            // The scale factor is the Graphics DpiY divided by 96. For example, at 120 DPI a value
            // of 10 becomes 12.5, which the int cast truncates to 12. If reading the DPI fails,
            // the value is returned unscaled.
            using (var bitmap = new Bitmap(1, 1))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    
                    try
                    {
                        float dy = g.DpiY;
                        return (int)(value * (dy / 96.0));
                    }
                    catch
                    {
                        return value;
                    }
                }
            }
        }
        #endregion
    }
}
