/*
 * Writes timestamped lines to a text log under a configurable application folder, and formats
 * exception details into a text block for that log.
 */
using System;
using System.Text;
using System.IO;

namespace Selvetix.TreedNote.WinPc.Entity
{
    public sealed class Log
    {
        private static String appPath;
        /// <summary>
        /// Must be set before WriteLog is called, because the log path is built as AppPath plus
        /// /log/log.txt.
        /// </summary>
        public static String AppPath
        {
            get => appPath;

            set => appPath = value;
        }
        /// <summary>
        /// 写日志，请先filter是否需要写，再调用此方法
        /// </summary>
        /// <param name="msg"></param>
        public static void WriteLog(String msg)
        {
            // Any failure, such as a missing log folder, is swallowed, so WriteLog does not throw
            // and a lost message leaves no trace.
            try
            {
                File.AppendAllText(appPath + "/log/log.txt", DateTime.Now.ToString() + "  " + msg + System.Environment.NewLine, Encoding.UTF8);
            }
            catch { }
        }

        /// <summary>
        /// Only builds the text, and the caller decides whether to pass it to WriteLog. The block
        /// ends with a dashed separator line.
        /// </summary>
        public static String FormatException(System.Exception ex, String msg)
        {
            StringBuilder builder = new StringBuilder(200);
            builder.AppendLine(DateTime.Now.ToString() + " " + msg);
            builder.AppendLine("error msg:" + ex.Message);
            builder.AppendLine("source:"+ex.Source);
            builder.AppendLine("target site name:" + ex.TargetSite.Name);
            builder.AppendLine("stack trace:" + ex.StackTrace);
            builder.AppendLine("-----------------------------------------");
            return builder.ToString();
        }
    }
}
