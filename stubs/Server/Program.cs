// Stands in for the product's server, which can't be had: a small HTTP server on 127.0.0.1 that
// answers the client's sync, user verification, attachment, invitation and web page requests.
// Usage: TreedNoteServer <port> <dataDir>
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Selvetix.TreedNote.WinPc.Entity;

namespace TreedNoteServer
{
    static class Program
    {
        static Store store;

        static void Main(string[] args)
        {
            store = new Store(args.Length > 1 ? args[1] : "data");
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("TreedNoteServer http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    Handle(ctx.Request, ctx.Response);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    ctx.Response.StatusCode = 500;
                }
                ctx.Response.Close();
            }
        }

        static void Handle(HttpListenerRequest req, HttpListenerResponse res)
        {
            int qi = req.RawUrl.IndexOf('?');
            NameValueCollection q = HttpUtility.ParseQueryString(qi < 0 ? "" : req.RawUrl.Substring(qi + 1), Encoding.UTF8);
            switch (req.Url.AbsolutePath)
            {
                case "/sync":
                    using (StreamReader r = new StreamReader(req.InputStream, Encoding.UTF8))
                        Text(res, store.Sync(r.ReadToEnd()));
                    break;
                case "/verify":
                    //pw：登录时一并验证的密码 AES(pw)
                    Text(res, string.IsNullOrWhiteSpace(q["em"]) || q["pw"] != null
                        && store.Login(q["em"], new PubSecurity().Decrypt(q["pw"], PubSecurity.SyncKey)) == null ? "-1&null" : "1&null");
                    break;
                case "/annex/files":
                    AnnexFiles(res, AnnexUser(q["u"]), q["beginTime"] ?? "");
                    break;
                case "/annex/file":
                    AnnexFile(res, AnnexUser(q["u"]), q["fname"] ?? "");
                    break;
                case "/annex/upload":
                    Text(res, AnnexUpload(req) ? "1" : "0");
                    break;
                case "/invite":
                    if (q["t"] == "enable")
                        Text(res, "1");
                    else if (q["t"] == "info")
                        Text(res, "邀请链接：" + req.Url.GetLeftPart(UriPartial.Path) + "?code=" + HttpUtility.UrlEncode(q["em"] ?? ""));
                    else
                        Page(res, "邀请好友", "<p>把小筑笔记推荐给朋友。</p>");
                    break;
                case "/ask":
                    Page(res, "问题与建议", "<p>使用中的问题与建议，欢迎告诉我们。</p>");
                    break;
                case "/to":
                    string url = ToTarget(q["v"] ?? "");
                    Page(res, "前往", "<p><a href=\"" + HttpUtility.HtmlAttributeEncode(url) + "\">" + HttpUtility.HtmlEncode(url) + "</a></p>");
                    break;
                default:
                    res.StatusCode = 404;
                    break;
            }
        }

        /// <summary>
        /// u = AES(email&amp;pw)
        /// </summary>
        static Account AnnexUser(string u)
        {
            string s = new PubSecurity().Decrypt(u ?? "", PubSecurity.ServerUserVerifyRijKey);
            int i = s.IndexOf('&');
            return i > 0 ? store.Login(s.Substring(0, i), s.Substring(i + 1)) : null;
        }

        /// <summary>
        /// beginTime 之后存到服务器的附件：FileId,NoteId,FileName,FileLastModify,CreateTime
        /// </summary>
        static void AnnexFiles(HttpListenerResponse res, Account a, string beginTime)
        {
            List<string> rows = a == null ? new List<string>() : a.Rows.Values
                .Where(r => r.Table == "NoteAnnexFile" && string.CompareOrdinal(r.Time, beginTime) >= 0)
                .OrderBy(r => r.Time, StringComparer.Ordinal).Select(r => r.Data).ToList();
            Text(res, rows.Count == 0 ? "0" : string.Join(Store.Sep, rows));
        }

        static void AnnexFile(HttpListenerResponse res, Account a, string fname)
        {
            string path = a == null ? "" : Path.Combine(a.AnnexDir, Path.GetFileName(fname));
            if (!File.Exists(path))
            {
                res.StatusCode = 404;
                return;
            }
            Send(res, "application/octet-stream", File.ReadAllBytes(path));
        }

        /// <summary>
        /// multipart：u, v, fileId, nid, ctime, fileLastModify 和文件 file
        /// </summary>
        static bool AnnexUpload(HttpListenerRequest req)
        {
            //ISO-8859-1 一字节一字符，文件内容原样
            Encoding latin1 = Encoding.GetEncoding(28591);
            string body;
            using (MemoryStream ms = new MemoryStream())
            {
                req.InputStream.CopyTo(ms);
                body = latin1.GetString(ms.ToArray());
            }
            string boundary = "--" + req.ContentType.Substring(req.ContentType.IndexOf("boundary=") + 9).Trim('"');
            Dictionary<string, string> fields = new Dictionary<string, string>();
            string fileName = null, file = null;
            foreach (string part in body.Split(new[] { boundary }, StringSplitOptions.None))
            {
                int h = part.IndexOf("\r\n\r\n");
                if (h < 0)
                    continue;
                string head = part.Substring(0, h);
                string value = part.Substring(h + 4);
                if (value.EndsWith("\r\n"))
                    value = value.Substring(0, value.Length - 2);
                Match fn = Regex.Match(head, "filename=\"([^\"]*)\"");
                if (fn.Success)
                {
                    fileName = Path.GetFileName(Encoding.UTF8.GetString(latin1.GetBytes(fn.Groups[1].Value)));
                    file = value;
                }
                else
                    fields[Regex.Match(head, "\\bname=\"([^\"]*)\"").Groups[1].Value] = Encoding.UTF8.GetString(latin1.GetBytes(value));
            }

            string u;
            fields.TryGetValue("u", out u);
            Account a = AnnexUser(u);
            if (a == null || string.IsNullOrEmpty(fileName))
                return false;
            Directory.CreateDirectory(a.AnnexDir);
            File.WriteAllBytes(Path.Combine(a.AnnexDir, fileName), latin1.GetBytes(file));
            a.Put(new Row
            {
                Table = "NoteAnnexFile",
                Key = fields["fileId"],
                Time = store.Now(),
                Device = "",
                Header = "FileId,NoteId,FileName,FileLastModify,CreateTime",
                Data = string.Join(",", fields["fileId"], fields["nid"], fileName, fields["fileLastModify"], fields["ctime"])
            });
            a.Save();
            return true;
        }

        /// <summary>
        /// v = AES(email=..&amp;url=..&amp;time=..)，取其中的 url
        /// </summary>
        static string ToTarget(string v)
        {
            string s = new PubSecurity().Decrypt(v, PubSecurity.ServerUserVerifyRijKey);
            int i = s.IndexOf("&url="), j = s.LastIndexOf("&time=");
            return i >= 0 && j > i ? s.Substring(i + 5, j - i - 5) : "";
        }

        static void Page(HttpListenerResponse res, string title, string body)
        {
            Send(res, "text/html; charset=utf-8", Encoding.UTF8.GetBytes("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>"
                + title + " - 小筑笔记</title></head><body><h1>" + title + "</h1>" + body + "</body></html>"));
        }

        static void Text(HttpListenerResponse res, string s)
        {
            Send(res, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(s));
        }

        static void Send(HttpListenerResponse res, string contentType, byte[] data)
        {
            res.ContentType = contentType;
            res.ContentLength64 = data.Length;
            res.OutputStream.Write(data, 0, data.Length);
        }
    }
}
