/*
 * Thin WebClient wrappers for talking to the server. Get returns text decoded as UTF-8.
 * DownloadFile saves the returned bytes and, for notes that are not encrypted, passes the file
 * through SimpleDecryptFile. UploadFile builds a multipart/form-data body by hand and posts it.
 * Query strings for Get and DownloadFile come from ToQueryString. Get is static, while
 * DownloadFile and UploadFile need an instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Selvetix.TreedNote.WinPc.Entity;

namespace Selvetix.TreedNote.WinPc.WinUI.Comm
{
    /// <summary>
    /// HTTP 请求：取文本，下载、上传文件
    /// </summary>
    public class HttpMy
    {
        /// <summary>
        /// GET 请求，返回服务器的文本
        /// </summary>
        public static string Get(string url)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(url);
            }
        }

        /// <summary>
        /// 带参数的 GET 请求，返回服务器的文本
        /// </summary>
        public static string Get(string url, Dictionary<string, object> paras)
        {
            // A '?' is always appended, so the url should carry no query of its own. An empty
            // dictionary leaves a trailing '?'.
            return Get(url + "?" + ToQueryString(paras));
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="url">地址</param>
        /// <param name="savePath">保存路径</param>
        /// <param name="paras">参数</param>
        /// <param name="isEncrypt">是否加密笔记的附件，非加密时保存为明文</param>
        /// <returns>1 成功 0 服务器上无此文件</returns>
        public string DownloadFile(string url, string savePath, Dictionary<string, object> paras, bool isEncrypt)
        {
            byte[] data;
            using (WebClient client = new WebClient())
            {
                try
                {
                    data = client.DownloadData(url + "?" + ToQueryString(paras));
                }
                catch (WebException err)
                {
                    // A 404 becomes "0". Any other status, or an error with no HTTP response, is
                    // rethrown with its stack trace kept.
                    using (HttpWebResponse response = err.Response as HttpWebResponse)
                    {
                        if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                        {
                            return "0";
                        }
                    }
                    throw;
                }
            }

            // The bytes are saved exactly as received. Only when isEncrypt is false is the saved
            // file passed through SimpleDecryptFile, with its directory plus "/".
            File.WriteAllBytes(savePath, data);
            if (!isEncrypt)
            {
                PubSecurity.SimpleDecryptFile(savePath, Path.GetDirectoryName(savePath) + "/");
            }
            return "1";
        }

        /// <summary>
        /// 上传文件(multipart/form-data)，文件的字段名为 file
        /// </summary>
        /// <returns>服务器返回的文本</returns>
        public string UploadFile(string url, string filePath, Dictionary<string, object> paras)
        {
            // The boundary comes from the current tick count in hex, which makes it unlikely to
            // appear inside the file data.
            string boundary = "----TreedNote" + DateTime.Now.Ticks.ToString("x");
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                foreach (KeyValuePair<string, object> p in paras)
                {
                    // Each parameter becomes its own form part. Convert.ToString turns a null
                    // value into an empty string.
                    WriteString(ms, "--" + boundary + "\r\n"
                        + "Content-Disposition: form-data; name=\"" + p.Key + "\"\r\n\r\n"
                        + Convert.ToString(p.Value) + "\r\n");
                }
                // The file part comes last, with its raw bytes followed by the closing boundary
                // that ends in "--".
                WriteString(ms, "--" + boundary + "\r\n"
                    + "Content-Disposition: form-data; name=\"file\"; filename=\"" + Path.GetFileName(filePath) + "\"\r\n"
                    + "Content-Type: application/octet-stream\r\n\r\n");
                byte[] fileData = File.ReadAllBytes(filePath);
                ms.Write(fileData, 0, fileData.Length);
                WriteString(ms, "\r\n--" + boundary + "--\r\n");
                body = ms.ToArray();
            }

            using (WebClient client = new WebClient())
            {
                client.Headers.Add("Content-Type", "multipart/form-data; boundary=" + boundary);
                // The server's reply bytes are decoded as UTF-8.
                return Encoding.UTF8.GetString(client.UploadData(url, "POST", body));
            }
        }

        private static void WriteString(Stream s, string str)
        {
            // Encoding.GetBytes emits no byte-order mark, so no stray bytes enter the multipart
            // body.
            byte[] data = Encoding.UTF8.GetBytes(str);
            s.Write(data, 0, data.Length);
        }

        /// <summary>
        /// 参数转为查询字符串，值按 UTF-8 编码
        /// </summary>
        private static string ToQueryString(Dictionary<string, object> paras)
        {
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> p in paras)
            {
                if (builder.Length > 0)
                {
                    builder.Append("&");
                }
                // Only values are URL-encoded, and keys are appended as given. For example, {a:1,
                // b:"x y"} gives "a=1&b=x+y".
                builder.Append(p.Key).Append("=").Append(HttpUtility.UrlEncode(Convert.ToString(p.Value), Encoding.UTF8));
            }
            return builder.ToString();
        }
    }
}
