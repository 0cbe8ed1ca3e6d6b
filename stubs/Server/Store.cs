// Stands in for the product's server: its accounts and the rows their clients uploaded.
// One text file per account in the data folder (first line the password, then a line a row),
// the account's attachments in a folder beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Selvetix.TreedNote.WinPc.Entity;

namespace TreedNoteServer
{
    /// <summary>
    /// 服务器上的一行数据：表、主键、存入服务器的时间、上传它的设备、列名行、数据行
    /// </summary>
    sealed class Row
    {
        public string Table, Key, Time, Device, Header, Data;

        public string Get(string column)
        {
            return Data.Split(',')[Array.IndexOf(Header.Split(','), column)];
        }
    }

    /// <summary>
    /// 账户及其数据
    /// </summary>
    sealed class Account
    {
        public string Pw;
        public string FilePath;
        public string AnnexDir;
        public Dictionary<string, Row> Rows = new Dictionary<string, Row>();

        public void Put(Row r)
        {
            Rows[r.Table + ":" + r.Key] = r;
        }

        public void Save()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Esc(Pw)).Append('\n');
            foreach (Row r in Rows.Values)
                sb.Append(string.Join("\t", new[] { r.Table, r.Key, r.Time, r.Device, r.Header, r.Data }.Select(Esc))).Append('\n');
            File.WriteAllText(FilePath, sb.ToString());
        }

        public void Load()
        {
            string[] lines = File.ReadAllText(FilePath).Split('\n');
            Pw = Unesc(lines[0]);
            foreach (string line in lines.Skip(1).Where(l => l.Length > 0))
            {
                string[] f = line.Split('\t').Select(Unesc).ToArray();
                Put(new Row { Table = f[0], Key = f[1], Time = f[2], Device = f[3], Header = f[4], Data = f[5] });
            }
        }

        static string Esc(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        static string Unesc(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    c = s[++i];
                    c = c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// 所有账户，及同步
    /// </summary>
    sealed class Store
    {
        /// <summary>
        /// 返回数据的分隔符：四个字符 \r\n
        /// </summary>
        public const string Sep = "\\r\\n";

        static readonly string[] Tables = { "NoteDoInfo", "NoteTag", "Note", "NoteLinkTag", "NoteUserConfig" };

        readonly string dir;
        readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        DateTime lastTime;

        public Store(string dir)
        {
            this.dir = dir;
            Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// 服务器时间 UTC，每次取都比上一次晚
        /// </summary>
        public string Now()
        {
            DateTime t = DateTime.UtcNow;
            t = new DateTime(t.Ticks - t.Ticks % TimeSpan.TicksPerMillisecond);
            if (t <= lastTime)
                t = lastTime.AddMilliseconds(1);
            lastTime = t;
            return t.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff");
        }

        /// <summary>
        /// 账户：第一次使用时以此密码建立；密码不符返回null
        /// </summary>
        public Account Login(string email, string pw)
        {
            if (email.Trim().Length == 0)
                return null;
            string name = Uri.EscapeDataString(email.Trim().ToLowerInvariant());
            Account a;
            if (!accounts.TryGetValue(name, out a))
            {
                a = new Account { FilePath = Path.Combine(dir, name + ".txt"), AnnexDir = Path.Combine(dir, name + ".annex") };
                if (File.Exists(a.FilePath))
                    a.Load();
                else
                {
                    a.Pw = new PubSecurity().Encrypt(pw, PubSecurity.SyncKey);
                    a.Save();
                }
                accounts[name] = a;
            }
            return new PubSecurity().Decrypt(a.Pw, PubSecurity.SyncKey) == pw ? a : null;
        }

        /// <summary>
        /// 同步：存下客户端上传的数据，返回其它设备在客户端的服务器时间之后改变的数据
        /// </summary>
        /// <param name="body">客户端：版本、设备、服务器时间、页、email&amp;密码，然后是各表数据</param>
        public string Sync(string body)
        {
            string[] lines = body.Replace("\r\n", "\n").Split('\n');
            string device = lines[1];
            string since = lines[2];
            int amp = lines[4].LastIndexOf('&');
            string email = lines[4].Substring(0, amp);
            Account a = Login(email, new PubSecurity().Decrypt(lines[4].Substring(amp + 1), PubSecurity.SyncKey));
            if (a == null)
                return "-5" + Sep + "0";

            string now = Now();
            string table = null, header = null;
            for (int i = 5; i < lines.Length; i++)
            {
                string line = lines[i];
                if (line.StartsWith("@tt."))
                {
                    table = line.Substring(4);
                    header = null;
                }
                else if (line.Length == 0 || line == "add:" || line == "edit:")
                    continue;
                else if (header == null)
                    header = line;
                else
                    Apply(a, new Row { Table = table, Time = now, Device = device, Header = header, Data = line });
            }
            a.Save();

            List<string> answer = new List<string> { "3", "1", now, email };
            foreach (string t in Tables)
            {
                List<Row> rows = a.Rows.Values
                    .Where(r => r.Table == t && r.Device != device && string.CompareOrdinal(r.Time, since) > 0)
                    .OrderBy(r => r.Time, StringComparer.Ordinal).ToList();
                if (rows.Count == 0)
                    continue;
                answer.Add("@tt." + t);
                answer.Add(rows[0].Header);
                answer.AddRange(rows.Select(r => r.Data));
            }
            return string.Join(Sep, answer);
        }

        /// <summary>
        /// 存一行：删除记录删去其行；其它行按主键保存较新的 LastModify
        /// </summary>
        void Apply(Account a, Row r)
        {
            string[] vals = r.Data.Split(',');
            if (r.Table == "NoteDoInfo")
            {
                //DoId,DoUId,DoTable,DoTime,DoInfo；NoteLinkTag 的 DoInfo 是 TagId
                string doTable = vals[2];
                a.Rows.Remove(doTable + ":" + (doTable == "NoteLinkTag" ? vals[4] + "," + vals[1] : vals[1]));
                r.Key = vals[0];
                a.Put(r);
                return;
            }

            //客户端的 BOOLEAN 列是 1/0
            string[] cols = r.Header.Split(',');
            for (int i = 0; i < cols.Length; i++)
            {
                if (cols[i].StartsWith("Is") && (vals[i] == "True" || vals[i] == "False"))
                    vals[i] = vals[i] == "True" ? "1" : "0";
            }
            r.Data = string.Join(",", vals);

            //主键在前：NoteId、TagId、UKey；NoteLinkTag 为 TagId,NoteId
            r.Key = r.Table == "NoteLinkTag" ? vals[0] + "," + vals[1] : vals[0];
            Row old;
            if (a.Rows.TryGetValue(r.Table + ":" + r.Key, out old)
                && string.CompareOrdinal(old.Get("LastModify"), r.Get("LastModify")) > 0)
                return;
            a.Put(r);
        }
    }
}
