/*
 * Moves note data between the local database and a sync server in both directions. GetToServerData
 * reads every NoteDoInfo change record and the Note, NoteTag, NoteLinkTag and NoteUserConfig rows
 * modified since the last sync. It writes them as text blocks: a "@tt.Table" line, a column
 * header, then comma-separated rows under "add:" and "edit:" labels. DoServerSyncData and
 * DoServerFullSyncData take the server's DataSet, dispatch each table by name and build insert,
 * update or delete statements, run in one DAHelper.ExecMoreSql batch per table. Incoming
 * NoteDoInfo rows become deletes, and a local NoteDoInfo entry stops a server note, tag or link
 * row with the same key from being inserted.
 */
using System;
using System.Data.Common;
using System.Text;
using System.Globalization;
using System.Collections.Generic;
using System.Data;
using Selvetix.TreedNote.WinPc.Entity;

namespace Selvetix.TreedNote.WinPc.DBAccess
{
    /// <summary>
    /// 数据同步的Dao
    /// </summary>
    public sealed class SyncDao
    {
        #region 各种变量定义----------
        /// <summary>
        /// 数据变化表名
        /// </summary>
        public const string DO_INFO_TB = "NoteDoInfo";

        /// <summary>
        /// Column names of NoteDoInfo. DoUId holds the key of the affected row. For NoteLinkTag,
        /// DoUId holds the NoteId and DoInfo holds the TagId, which is how the lookups and delete
        /// conditions below read them.
        /// </summary>
        private const string DO_ID_FD = "DoId";
        private const string DO_TABLE_FD = "DoTable";
        private const string DO_UID_FD = "DoUId";
        private const string DOTIME_FD = "DoTime";
        private const string DO_INFO_FD = "DoInfo";

        /// <summary>
        /// 每个Sql语句的sleep时间
        /// </summary>
        private const int SLEEP_SEC = 20;
        #endregion

        #region 获取数据------------------
        /// <summary>
        /// 获取一次Sync所有可能需要的Data
        /// </summary>
        /// <param name="oldLastSyncTime">上一次同步的时间</param>
        /// <returns></returns>
        public StringBuilder GetToServerData(DateTime oldLastSyncTime)
        {
            // Each helper returns an empty StringBuilder when it finds no rows, so tables without
            // changes add no header or label to the result.
            StringBuilder newData = new StringBuilder(500);
            //先获取数据改变的记录数据，不是先同步的记录会被忽略
            newData.Append(this.GetDoInfoToServerData());

            //再获取笔记数据
            newData.Append(this.GetTagToServerData(oldLastSyncTime));
            newData.Append(this.GetNoteToServerData(oldLastSyncTime));
            newData.Append(this.GetNote_TagToServerData(oldLastSyncTime));
            newData.Append(this.GetUserConfigToServerData(oldLastSyncTime));
            return newData;
        }

        /// <summary>
        /// 获取"NOTE"表的数据
        /// </summary>
        /// <param name="oldLastSyncTime"></param>
        /// <returns></returns>
        private StringBuilder GetNoteToServerData(DateTime oldLastSyncTime)
        {
            // Rows are sorted into two buffers so that all additions are written before all edits,
            // each keeping the ascending LastModify order of the query.
            StringBuilder newData = new StringBuilder(300);
            StringBuilder editData = new StringBuilder(300);
            // The filter is inclusive, so a row modified exactly at oldLastSyncTime is sent again
            // rather than missed.
            using (DbDataReader r = DAHelper.GetDataReader
                ("select * from Note where LastModify>='" + DateTimeSys.ToISOString(oldLastSyncTime) + "' order by LastModify asc;"))
            {
                DateTime createTime;
                while (r.Read())
                {
                    // A row counts as new when it was created at or after the last sync, or when
                    // it was never edited after creation; otherwise it is an edit. Example with
                    // last sync at 10:00: created at 10:15 gives add, and created at 09:00 and
                    // modified at 10:30 gives edit.
                    createTime = (DateTime)r["CreateTime"];
                    //添加数据类型
                    if (createTime >= oldLastSyncTime)
                    {
                        newData.AppendLine(GetNoteData(r));
                    }
                    else if (createTime == (DateTime)r["LastModify"])
                    {
                        newData.AppendLine(GetNoteData(r));
                    }
                    else//修改数据类型
                    {
                        editData.AppendLine(GetNoteData(r));
                    }
                }
                r.Close();
                // With no matching rows the caller receives an empty builder, so no "@tt.Note"
                // header is emitted.
                if (newData.Length < 1 && editData.Length < 1)
                    return new StringBuilder(0);
                StringBuilder result = new StringBuilder(500);
                // Block layout is the table marker, the column header, then the "add:" rows and
                // the "edit:" rows, with each section followed by a blank line. The header order
                // must match the field order built by GetNoteData.
                result.AppendLine("@tt.Note");
                result.AppendLine("NoteId,ParentId,Title,Body,NoteType,Level,Flag,Tags,SortNumber,IsDel,IsOften," +
                    "IsEncrypt,LastEditTime,LastModify,CreateTime");
                if (newData.Length > 0)
                    result.AppendLine("add:").Append(newData).AppendLine();
                if (editData.Length > 0)
                    result.AppendLine("edit:").Append(editData).AppendLine();

                return result;
            }
        }

        /// <summary>
        /// NOTE数据的元组
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        private string GetNoteData(DbDataReader r)
        {
            // Title and Body are encrypted through EncryptData and then escaped with FsSync, so
            // commas inside them cannot split the row. Tags is only escaped. The three dates are
            // normalized through GetDateStr, and the remaining fields use their default ToString.
            return r["NoteId"].ToString() + ","
              + r["ParentId"].ToString() + ","
              + FsSync(EncryptData(r["Title"].ToString())) + ","
              + FsSync(EncryptData(r["Body"].ToString())) + ","
              + r["NoteType"].ToString() + ","
              + r["Level"].ToString() + ","
              + r["Flag"].ToString() + ","
              + FsSync(r["Tags"].ToString()) + ","
              + Convert.ToString(r["SortNumber"], CultureInfo.InvariantCulture) + ","
              + r["IsDel"].ToString() + ","
              + r["IsOften"].ToString() + ","
              + r["IsEncrypt"].ToString() + ","
              + GetDateStr(r["LastEditTime"].ToString()) + ","
              + GetDateStr(r["LastModify"].ToString()) + ","//最后修改时间
              + GetDateStr(r["CreateTime"].ToString());
        }

        /// <summary>
        /// Routes every outgoing Title and Body through the same PubSecurity call. On the way back,
        /// Title is reversed with SimpleDecryptStr, and Body is reversed only when IsEncrypt is not
        /// "1".
        /// </summary>
        private string EncryptData(string s)
        {
            return PubSecurity.SimpleEncryptStr(s);
        }

        /// <summary>
        /// 获取"NoteTag"表数据的StringBuild
        /// </summary>
        /// <param name="oldLastSyncTime"></param>
        /// <returns></returns>
        private StringBuilder GetTagToServerData(DateTime oldLastSyncTime)
        {
            // Same add/edit split and block layout as GetNoteToServerData, applied to NoteTag.
            StringBuilder newData = new StringBuilder(300);
            StringBuilder editData = new StringBuilder(300);
            using (DbDataReader r = DAHelper.GetDataReader
                ("select * from NoteTag where LastModify>='" + DateTimeSys.ToISOString(oldLastSyncTime) + "' order by LastModify asc;"))
            {
                DateTime createTime;
                while (r.Read())
                {
                    //添加数据类型
                    createTime = (DateTime)r["CreateTime"];
                    if (createTime >= oldLastSyncTime)
                    {
                        newData.AppendLine(GetTagData(r));
                    }
                    else if (createTime == (DateTime)r["LastModify"])//应该不会等于
                    {
                        newData.AppendLine(GetTagData(r));
                    }
                    else//修改数据类型
                    {
                        editData.AppendLine(GetTagData(r));
                    }
                }
                r.Close();
                if (newData.Length < 1 && editData.Length < 1)
                    return new StringBuilder(0);

                StringBuilder result = new StringBuilder(500);
                result.AppendLine("@tt.NoteTag");
                // The header order must match the field order produced by GetTagData.
                result.AppendLine("TagId,TagName,ParentId,TagType,SortNumber,IsOften,LastModify,CreateTime");
                if (newData.Length > 0)
                    result.AppendLine("add:").Append(newData).AppendLine();
                if (editData.Length > 0)
                    result.AppendLine("edit:").Append(editData).AppendLine();
                return result;
            }
        }
        private string GetTagData(DbDataReader r)
        {
            // TagName is the only field escaped with FsSync. SortNumber uses the invariant
            // culture, so a fractional value keeps a period as its decimal separator on any
            // locale.
            return r["TagId"].ToString() + ","
              + FsSync(r["TagName"].ToString()) + ","
              + r["ParentId"].ToString() + ","
              + r["TagType"].ToString() + ","
              + Convert.ToString(r["SortNumber"], CultureInfo.InvariantCulture) + ","
              + r["IsOften"].ToString() + ","
              + GetDateStr(r["LastModify"].ToString()) + ","//最后修改时间
              + GetDateStr(r["CreateTime"].ToString());//创建时间
        }

        /// <summary>
        /// 获取"NoteLinkTag"表数据的StringBuild
        /// </summary>
        /// <param name="oldLastSyncTime"></param>
        /// <returns></returns>
        private StringBuilder GetNote_TagToServerData(DateTime oldLastSyncTime)
        {
            // Same pattern for NoteLinkTag. A link row is identified by its TagId and NoteId pair
            // rather than by an id of its own.
            StringBuilder newData = new StringBuilder(300);
            StringBuilder editData = new StringBuilder(300);
            using (DbDataReader r = DAHelper.GetDataReader
                ("select * from NoteLinkTag where LastModify>='" + DateTimeSys.ToISOString(oldLastSyncTime) + "' order by LastModify asc;"))
            {
                DateTime createTime;
                while (r.Read())
                {
                    createTime = (DateTime)r["CreateTime"];
                    //添加数据类型
                    if (createTime >= oldLastSyncTime)
                    {
                        newData.AppendLine(GetNote_TagData(r));
                    }
                    else if (createTime == (DateTime)r["LastModify"])//应该不会等于
                    {
                        newData.AppendLine(GetNote_TagData(r));
                    }
                    else//修改数据类型
                    {
                        editData.AppendLine(GetNote_TagData(r));
                    }
                }
                r.Close();
                if (newData.Length < 1 && editData.Length < 1)
                    return new StringBuilder(0);

                StringBuilder result = new StringBuilder(500);
                result.AppendLine("@tt.NoteLinkTag");
                result.AppendLine("TagId,NoteId,LastModify,CreateTime");
                if (newData.Length > 0)
                    result.AppendLine("add:").Append(newData).AppendLine();
                if (editData.Length > 0)
                    result.AppendLine("edit:").Append(editData).AppendLine();
                return result;
            }
        }
        private string GetNote_TagData(DbDataReader r)
        {
            // The field order matches the header written in GetNote_TagToServerData, and none of
            // the fields is escaped.
            return r["TagId"].ToString() + ","
            + r["NoteId"].ToString() + ","
            + GetDateStr(r["LastModify"].ToString()) + ","//最后修改时间
            + GetDateStr(r["CreateTime"].ToString());
        }

        /// <summary>
        /// 获取"NoteUserConfig"表数据的StringBuild
        /// </summary>
        /// <param name="oldLastSyncTime"></param>
        /// <returns></returns>
        private StringBuilder GetUserConfigToServerData(DateTime oldLastSyncTime)
        {
            // Differs from the other exporters in two ways. Rows are ordered by CreateTime, and a
            // row is classed as new only when CreateTime >= oldLastSyncTime, with no CreateTime ==
            // LastModify case.
            StringBuilder newData = new StringBuilder(300);
            StringBuilder editData = new StringBuilder(300);
            using (DbDataReader r = DAHelper.GetDataReader
                ("select * from NoteUserConfig where LastModify>='" + DateTimeSys.ToISOString(oldLastSyncTime) + "' order by CreateTime asc;"))
            {
                //读取数据
                while (r.Read())
                {
                    //添加数据类型
                    if ((DateTime)r["CreateTime"] >= oldLastSyncTime)
                    {
                        newData.AppendLine(GetUserConfigData(r));
                    }
                    else//修改数据类型
                    {
                        editData.AppendLine(GetUserConfigData(r));
                    }
                }
                r.Close();
                if (newData.Length < 1 && editData.Length < 1)
                    return new StringBuilder(0);

                StringBuilder result = new StringBuilder(500);
                result.AppendLine("@tt.NoteUserConfig");
                result.AppendLine("UKey,UValue,LastModify,CreateTime");
                if (newData.Length > 0)
                    result.AppendLine("add:").Append(newData).AppendLine();
                if (editData.Length > 0)
                    result.AppendLine("edit:").Append(editData).AppendLine();
                return result;
            }
        }
        private string GetUserConfigData(DbDataReader r)
        {
            // UValue is escaped with FsSync, while UKey is written as it is.
            return r["UKey"].ToString() + ","
            + FsSync(r["UValue"].ToString()) + ","
            + GetDateStr(r["LastModify"].ToString()) + ","//最后修改时间
            + GetDateStr(r["CreateTime"].ToString());
        }

        /// <summary>
        /// 获取Do数据的StringBuild
        /// </summary>
        /// <returns></returns>
        private StringBuilder GetDoInfoToServerData()
        {
            // Exports every NoteDoInfo row, not only those after the last sync, in DoTime order.
            // In this class that table is emptied only by ClearDoInfo and FullSyncDelOldData.
            StringBuilder newData = new StringBuilder(300);
            using (DbDataReader r = DAHelper.GetDataReader
                ("select * from NoteDoInfo order by DoTime asc;"))
            {
                // Fields follow the header order DoId,DoUId,DoTable,DoTime,DoInfo, and DoInfo is
                // written without FsSync escaping.
                while (r.Read())
                    //添加数据类型
                    newData.AppendLine(r[DO_ID_FD].ToString() + ","
                        + r[DO_UID_FD].ToString() + ","
                        + r[DO_TABLE_FD].ToString() + ","
                        + GetDateStr(r[DOTIME_FD].ToString()) + ","//最后修改时间
                        + r[DO_INFO_FD].ToString()
                        );
                r.Close();
            }
            if (newData.Length < 1)
                return new StringBuilder(0);
            // Unlike the other blocks there are no add:/edit: labels and no trailing blank line,
            // so all rows follow the header directly.
            StringBuilder result = new StringBuilder();
            result.AppendLine("@tt.NoteDoInfo");
            result.AppendLine("DoId,DoUId,DoTable,DoTime,DoInfo");
            return result.Append(newData);
        }


        /// <summary>
        /// Rewrites a date read as text into the DateTimeSys ISO form. When the column held a
        /// DateTime, its ToString and this Parse both use the current culture. Text that fails to
        /// parse, such as the empty string from a DBNull column, is returned unchanged.
        /// </summary>
        private string GetDateStr(string dataStr)
        {
            try
            {
                DateTime d = DateTime.Parse(dataStr);
                return DateTimeSys.ToISOString(d);
            }
            catch { return dataStr; }
        }
        #endregion

        #region Server数据归并---------------
        /// <summary>
        /// 存储服务器发过来的Sync数据，按照时间顺序保存
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public bool DoServerSyncData(DataSet ds)
        {
            // Tables are handled in the DataSet's order, each with its own batch. Names are
            // matched case-insensitively, and unknown tables are ignored. The method returns true
            // in every case.
            string tableName;
            foreach (DataTable t in ds.Tables)
            {
                tableName = t.TableName;
                if (tableName.Equals(DO_INFO_TB, StringComparison.OrdinalIgnoreCase))
                    this.DoDoInfoData(t);
                else
                    if (tableName.Equals("NoteTag", StringComparison.OrdinalIgnoreCase))
                        this.DoTagData(t);
                    else
                        if (tableName.Equals("NoteLinkTag", StringComparison.OrdinalIgnoreCase))
                            this.DoTag_NoteData(t);
                        else
                            if (tableName.Equals("Note", StringComparison.OrdinalIgnoreCase))
                                this.DoNoteData(t);
                            else
                                if (tableName.Equals("NoteUserConfig", StringComparison.OrdinalIgnoreCase))
                                    this.DoUserConfigData(t);
            }
            return true;
        }
        /// <summary>
        /// 获取列名集合
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private string[] GetColumnsName(DataTable t)
        {
            // Positions in this array line up with DataRow indexes, which GetInsertSql and
            // GetUpdateSql rely on when they pair columnsName[i] with r[i].
            int count = t.Columns.Count;
            string[] columnNames = new string[count];
            for (int i = 0; i < count; i++)
                columnNames[i] = t.Columns[i].ColumnName;
            return columnNames;
        }
        /// <summary>
        /// Example with the columns TagId,TagName: the builder produces "insert into
        /// NoteTag(TagId,TagName," and the trailing comma is replaced by ") VALUES(". The values
        /// are added the same way and end with ");". The comma trimming assumes at least one
        /// column.
        /// </summary>
        private string GetInsertSql(DataRow r, string[] columnsName, string tableName)
        {
            StringBuilder insertSb = new StringBuilder();
            insertSb.Append("insert into " + tableName + "(");
            foreach (string s in columnsName)
                insertSb.Append(s + ",");
            insertSb.Remove(insertSb.Length - 1, 1).Append(") VALUES(");
            for (int i = 0; i < columnsName.Length; i++)
                insertSb.Append(DAHelper.Q(DAHelper.Fs(r[i].ToString())) + ",");
            return insertSb.Remove(insertSb.Length - 1, 1).Append(");").ToString();
        }
        /// <summary>
        /// Sets every column, the key included, to the incoming value. The caller's whereStr
        /// decides which row changes and under what time condition. Every value passes through
        /// DAHelper.Fs and DAHelper.Q, and a DBNull cell reaches them as an empty string.
        /// </summary>
        private string GetUpdateSql(DataRow r, string[] columnsName, string tableName, string whereStr)
        {
            StringBuilder updateSb = new StringBuilder();
            updateSb.Append("update " + tableName + " set ");
            for (int i = 0; i < columnsName.Length; i++)
            {
                updateSb.Append(columnsName[i] + "=");
                updateSb.Append(DAHelper.Q(DAHelper.Fs(r[i].ToString())) + ",");
            }
            return updateSb.Remove(updateSb.Length - 1, 1).Append(" where " + whereStr + ";").ToString();
        }
        /// <summary>
        /// Merges incoming Note rows: a known id gets a conditional update, and an unknown id gets
        /// an insert unless NoteDoInfo holds an entry for it. The lookups share one open
        /// connection, and the collected statements run together after that connection is disposed.
        /// </summary>
        private void DoNoteData(DataTable dt)
        {
            string[] columns = GetColumnsName(dt);
            List<string> sqlList = new List<string>();
            using (DAHelper.SQLiteAccess access = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
            {
                string noteId, whereStr;
                object o;
                foreach (DataRow r in dt.Rows)
                {
                    // Single quotes are doubled because the id is placed inside a quoted SQL
                    // literal.
                    noteId = r["NoteId"].ToString().Replace("'", "''");
                    whereStr = "NoteId='" + noteId + "'";
                    o = access.ExecScalar("select LastModify from Note where " + whereStr + ";");
                    // No local row exists, so the note is inserted only if NoteDoInfo has no entry
                    // for it; otherwise the incoming row is dropped.
                    if (o == null)
                    {
                        o = access.ExecScalar("select DoTime from NoteDoInfo where DoTable='Note' and DoUId='" + noteId + "';");
                        if (o == null)
                            sqlList.Add(GetNoteDecryInsertSql(r, columns, "Note"));
                    }
                    else
                    {
                        // The LastModify guard keeps the newer side. Example: local 10:30 against
                        // incoming 10:20 matches no row, so the local note stays. Incoming 10:40
                        // overwrites it, and equal times also overwrite.
                        sqlList.Add(GetNoteDecryUpdateSql(r, columns, "Note", whereStr + " and LastModify<='" + r["LastModify"].ToString().Replace("'", "''") + "'"));
                    }
                }
            }
            DAHelper.ExecMoreSql(sqlList, SLEEP_SEC);
        }

        /// <summary>
        /// Works like GetInsertSql but adds a SetAnnexPath column with the value 0. Title is always
        /// decrypted, and Body only when the incoming IsEncrypt is not "1", so a body flagged as
        /// encrypted is stored as received. Because SetAnnexPath follows, the last incoming value
        /// keeps its comma and no trimming is needed.
        /// </summary>
        private string GetNoteDecryInsertSql(DataRow r, string[] columnsName, string tableName)
        {
            StringBuilder insertSb = new StringBuilder();
            // IsEncrypt is compared as text, so only the exact string "1" counts as encrypted.
            bool encrypt = r["IsEncrypt"].ToString().Equals("1");
            insertSb.Append("insert into " + tableName + "(");
            foreach (string s in columnsName)
                insertSb.Append(s + ",");
            insertSb.Append("SetAnnexPath").Append(") VALUES(");
            for (int i = 0; i < columnsName.Length; i++)
            {
                string columnName = columnsName[i];
                if (columnName.Equals("Title", StringComparison.OrdinalIgnoreCase))
                {
                    insertSb.Append(DAHelper.Q(DAHelper.Fs(PubSecurity.SimpleDecryptStr(r[i].ToString()))) + ",");
                }
                else
                    if (!encrypt && columnName.Equals("Body", StringComparison.OrdinalIgnoreCase))
                        insertSb.Append(DAHelper.Q(DAHelper.Fs(PubSecurity.SimpleDecryptStr(r[i].ToString()))) + ",");
                    else
                        insertSb.Append(DAHelper.Q(DAHelper.Fs(r[i].ToString())) + ",");
            }
            return insertSb.Append("0);").ToString();
        }

        /// <summary>
        /// Update counterpart of GetNoteDecryInsertSql, with the same decryption rule.
        /// SetAnnexPath=0 closes the set list and takes the place after the last comma.
        /// </summary>
        private string GetNoteDecryUpdateSql(DataRow r, string[] columnsName, string tableName, string whereStr)
        {
            StringBuilder updateSb = new StringBuilder();
            bool encrypt = r["IsEncrypt"].ToString().Equals("1");
            updateSb.Append("update " + tableName + " set ");
            for (int i = 0; i < columnsName.Length; i++)
            {
                string columnName = columnsName[i];
                updateSb.Append(columnName + "=");
                if (columnName.Equals("Title", StringComparison.OrdinalIgnoreCase))
                {
                    updateSb.Append(DAHelper.Q(DAHelper.Fs(PubSecurity.SimpleDecryptStr(r[i].ToString()))) + ",");
                }
                else
                    if (!encrypt && columnName.Equals("Body", StringComparison.OrdinalIgnoreCase))
                        updateSb.Append(DAHelper.Q(DAHelper.Fs(PubSecurity.SimpleDecryptStr(r[i].ToString()))) + ",");
                    else
                        updateSb.Append(DAHelper.Q(DAHelper.Fs(r[i].ToString())) + ",");
            }
            updateSb.Append("SetAnnexPath=0");
            return updateSb.Append(" where " + whereStr + ";").ToString();
        }
        /// <summary>
        /// Same merge as DoNoteData, applied to NoteTag, using plain GetInsertSql and GetUpdateSql
        /// without decryption.
        /// </summary>
        private void DoTagData(DataTable dt)
        {
            string[] columns = GetColumnsName(dt);
            List<string> sqlList = new List<string>();
            using (DAHelper.SQLiteAccess access = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
            {
                string tagId, whereStr;
                object o;
                foreach (DataRow r in dt.Rows)
                {
                    tagId = r["TagId"].ToString().Replace("'", "''");
                    whereStr = "TagId='" + tagId + "'";
                    o = access.ExecScalar("select LastModify from NoteTag where " + whereStr + ";");
                    if (o == null)
                    {
                        o = access.ExecScalar("select DoTime from NoteDoInfo where DoTable='NoteTag' and DoUId='" + tagId + "';");
                        if (o == null)
                            sqlList.Add(GetInsertSql(r, columns, "NoteTag"));
                    }
                    else
                    {
                        sqlList.Add(GetUpdateSql(r, columns, "NoteTag", whereStr + " and LastModify<='" + r["LastModify"].ToString().Replace("'", "''") + "'"));
                    }
                }
            }
            DAHelper.ExecMoreSql(sqlList, SLEEP_SEC);
        }
        /// <summary>
        /// Merges link rows keyed by the TagId and NoteId pair, reading CreateTime only to test
        /// whether the row exists. The NoteDoInfo lookup matches DoUId to the NoteId and DoInfo to
        /// the TagId, the same layout DoDoInfoData uses.
        /// </summary>
        private void DoTag_NoteData(DataTable dt)
        {
            string[] columns = GetColumnsName(dt);
            List<string> sqlList = new List<string>();
            using (DAHelper.SQLiteAccess access = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
            {
                string noteId, whereStr, tagId;
                object o;
                foreach (DataRow r in dt.Rows)
                {
                    noteId = r["NoteId"].ToString().Replace("'", "''");
                    tagId = r["TagId"].ToString().Replace("'", "''");
                    whereStr = "TagId='" + tagId + "' and NoteId='" + noteId + "'";
                    o = access.ExecScalar("select CreateTime from NoteLinkTag where " + whereStr + ";");
                    if (o == null)
                    {
                        o = access.ExecScalar("select DoTime from NoteDoInfo where DoTable='NoteLinkTag' and DoUId='" + noteId
                            + "' and DoInfo='" + tagId + "';");
                        if (o == null)
                            sqlList.Add(GetInsertSql(r, columns, "NoteLinkTag"));
                    }
                    else
                    {
                        sqlList.Add(GetUpdateSql(r, columns, "NoteLinkTag", whereStr + " and LastModify<='" + r["LastModify"].ToString().Replace("'", "''") + "'"));
                    }
                }
            }
            DAHelper.ExecMoreSql(sqlList, SLEEP_SEC);
        }
        /// <summary>
        /// User config is keyed by UKey and has no NoteDoInfo check, so a missing key is always
        /// inserted.
        /// </summary>
        private void DoUserConfigData(DataTable dt)
        {
            string[] columns = GetColumnsName(dt);
            List<string> sqlList = new List<string>();
            using (DAHelper.SQLiteAccess access = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
            {
                string whereStr;
                object o;
                foreach (DataRow r in dt.Rows)
                {
                    whereStr = "UKey='" + r["UKey"].ToString().Replace("'", "''") + "'";
                    o = access.ExecScalar("select UValue from NoteUserConfig where " + whereStr + ";");
                    // If the local UValue is blank, the incoming row replaces it whatever the
                    // times. A non-blank local value is replaced only when its LastModify is not
                    // later than the incoming one.
                    if (o == null)
                        sqlList.Add(GetInsertSql(r, columns, "NoteUserConfig"));
                    else
                        if (string.IsNullOrEmpty(o.ToString().Trim()))
                            sqlList.Add(GetUpdateSql(r, columns, "NoteUserConfig", whereStr));
                        else
                            sqlList.Add(GetUpdateSql(r, columns, "NoteUserConfig", whereStr + " and LastModify<='" + r["LastModify"].ToString().Replace("'", "''") + "'"));
                }
            }
            DAHelper.ExecMoreSql(sqlList, SLEEP_SEC);
        }
        /// <summary>
        /// Turns each incoming change record into a delete on the table it names. The
        /// CreateTime&lt;DoTime condition spares a row created after the recorded time. Example: a
        /// record at 10:00 keeps a local row with the same id recreated at 10:05. Records naming
        /// any other table are skipped, so no delete with an empty where clause is built.
        /// </summary>
        private void DoDoInfoData(DataTable dt)
        {
            List<string> sqlList = new List<string>();
            string tableName, uId, doTime, whereStr;
            foreach (DataRow r in dt.Rows)
            {
                tableName = r[DO_TABLE_FD].ToString();
                uId = r[DO_UID_FD].ToString().Replace("'", "''");
                doTime = r[DOTIME_FD].ToString().Replace("'", "''");
                whereStr = "";
                if (tableName.Equals("Note", StringComparison.OrdinalIgnoreCase))
                {
                    whereStr = "NoteId='" + uId + "' and CreateTime<'" + doTime + "'";
                }
                else
                    if (tableName.Equals("NoteTag", StringComparison.OrdinalIgnoreCase))
                    {
                        whereStr = "TagId='" + uId + "' and CreateTime<'" + doTime + "'";
                    }
                    else
                        if (tableName.Equals("NoteLinkTag", StringComparison.OrdinalIgnoreCase))
                        {
                            // For links, DoUId carries the NoteId and DoInfo carries the TagId.
                            whereStr = "NoteId='" + uId + "' and TagId='" + r[DO_INFO_FD].ToString().Replace("'", "''") + "' and CreateTime<'" + doTime + "'";
                        }
                        else
                            if (tableName.Equals("NoteUserConfig", StringComparison.OrdinalIgnoreCase))
                            {
                                whereStr = "UKey='" + uId + "' and CreateTime<'" + doTime + "'";
                            }
                            else
                                if (tableName.Equals("NoteAnnexFile", StringComparison.OrdinalIgnoreCase))
                                {
                                    // NoteAnnexFile is handled only here; neither sync dispatcher
                                    // processes a table of that name.
                                    whereStr = "FileId='" + uId + "' and CreateTime<'" + doTime + "'";
                                }
                                else
                                    continue;
                sqlList.Add("delete from " + tableName + " where " + whereStr + ";");
            }
            DAHelper.ExecMoreSql(sqlList, SLEEP_SEC);
        }
        /// <summary>
        /// Loads a full copy from the server, which may arrive over several pages. Only the first
        /// page clears old local data, so later pages add to what earlier pages inserted.
        /// NoteDoInfo tables in the DataSet are not dispatched here, and the result is always true.
        /// </summary>
        public bool DoServerFullSyncData(DataSet serverData, DateTime syncTime, bool isPage1)
        {
            if (isPage1)
                this.FullSyncDelOldData(syncTime);
            {
                string tableName;
                foreach (DataTable t in serverData.Tables)
                {
                    tableName = t.TableName;
                    if (tableName.Equals("NoteTag", StringComparison.OrdinalIgnoreCase))
                        this.DoServerTagFullData(t);
                    else
                        if (tableName.Equals("NoteLinkTag", StringComparison.OrdinalIgnoreCase))
                            this.DoServerTag_NoteFullData(t);
                        else
                            if (tableName.Equals("Note", StringComparison.OrdinalIgnoreCase))
                                this.DoServerNoteFullData(t);
                            else
                                if (tableName.Equals("NoteUserConfig", StringComparison.OrdinalIgnoreCase))
                                    this.DoServerUserConfigFullData(t);
                }
            }
            return true;
        }

        /// <summary>
        /// Removes local rows last modified before syncTime and change records older than it;
        /// anything changed at or after syncTime stays. Links are deleted before notes and tags,
        /// and all five statements run as one batch.
        /// </summary>
        private void FullSyncDelOldData(DateTime syncTime)
        {
            List<string> d = new List<string>();
            string whereStr = "<'" + DateTimeSys.ToISOString(syncTime) + "';";
            d.Add("delete from NoteLinkTag where LastModify" + whereStr);
            d.Add("delete from Note where LastModify" + whereStr);
            d.Add("delete from NoteTag where LastModify" + whereStr);
            d.Add("delete from NoteUserConfig where LastModify" + whereStr);
            d.Add("delete from NoteDoInfo where DoTime" + whereStr);
            DAHelper.ExecMoreSql(d, SLEEP_SEC);
        }
        /// <summary>
        /// Full-sync insert for notes, with no update path and no check for an existing Note row.
        /// Only a NoteDoInfo entry for the id stops the insert, and text fields get the same
        /// decryption as in DoNoteData.
        /// </summary>
        private void DoServerNoteFullData(DataTable dt)
        {
            string[] columns = GetColumnsName(dt);
            List<string> sqlList = new List<string>();
            using (DAHelper.SQLiteAccess access = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
            {
                object o;
                foreach (DataRow r in dt.Rows)
                {
                    o = access.ExecScalar("select DoTime from NoteDoInfo where DoTable='Note' and DoUId='" + r["NoteId"].ToString().Replace("'", "''") + "';");
                    if (o == null)
                        sqlList.Add(GetNoteDecryInsertSql(r, columns, "Note"));
                }
            }
            DAHelper.ExecMoreSql(sqlList, SLEEP_SEC);
        }
        /// <summary>
        /// Same as DoServerNoteFullData, applied to tags without decryption.
        /// </summary>
        private void DoServerTagFullData(DataTable dt)
        {
            string[] columns = GetColumnsName(dt);
            List<string> sqlList = new List<string>();
            using (DAHelper.SQLiteAccess access = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
            {
                object o;
                foreach (DataRow r in dt.Rows)
                {
                    o = access.ExecScalar("select DoTime from NoteDoInfo where DoTable='NoteTag' and DoUId='" + r["TagId"].ToString().Replace("'", "''") + "';");
                    if (o == null)
                        sqlList.Add(GetInsertSql(r, columns, "NoteTag"));
                }
            }
            DAHelper.ExecMoreSql(sqlList, SLEEP_SEC);
        }
        /// <summary>
        /// Same insert-only rule for links, checking NoteDoInfo by NoteId in DoUId and TagId in
        /// DoInfo.
        /// </summary>
        private void DoServerTag_NoteFullData(DataTable dt)
        {
            string[] columns = GetColumnsName(dt);
            List<string> sqlList = new List<string>();
            using (DAHelper.SQLiteAccess access = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
            {
                object o;
                foreach (DataRow r in dt.Rows)
                {
                    o = access.ExecScalar("select DoTime from NoteDoInfo where DoTable='NoteLinkTag' and DoUId='" + r["NoteId"].ToString().Replace("'", "''")
                        + "' and DoInfo='" + r["TagId"].ToString().Replace("'", "''") + "';");
                    if (o == null)
                        sqlList.Add(GetInsertSql(r, columns, "NoteLinkTag"));
                }
            }
            DAHelper.ExecMoreSql(sqlList, SLEEP_SEC);
        }

        /// <summary>
        /// Applies the same rules as DoUserConfigData. A missing key is inserted, a blank local
        /// value is updated unconditionally, and otherwise the update is guarded by LastModify.
        /// </summary>
        private void DoServerUserConfigFullData(DataTable dt)
        {
            string[] columns = GetColumnsName(dt);
            List<string> sqlList = new List<string>();
            using (DAHelper.SQLiteAccess access = new DAHelper.SQLiteAccess(DAHelper.ConnStr))
            {
                string whereStr;
                object o;
                foreach (DataRow r in dt.Rows)
                {
                    whereStr = "UKey='" + r["UKey"].ToString().Replace("'", "''") + "'";
                    o = access.ExecScalar("select UValue from NoteUserConfig where " + whereStr + ";");
                    if (o == null)
                        sqlList.Add(GetInsertSql(r, columns, "NoteUserConfig"));
                    else
                        if (string.IsNullOrEmpty(o.ToString().Trim()))
                            sqlList.Add(GetUpdateSql(r, columns, "NoteUserConfig", whereStr));
                        else
                            sqlList.Add(GetUpdateSql(r, columns, "NoteUserConfig", whereStr + " and LastModify<='" + r["LastModify"].ToString().Replace("'", "''") + "'"));
                }
            }
            DAHelper.ExecMoreSql(sqlList, SLEEP_SEC);
        }
        #endregion

        /// <summary>
        /// 数据同步用的字符串有空格，逗号之类的作分隔用的特殊符号，本方法用来加密数据
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string FsSync(string s)
        {
            // Null, empty or whitespace input is returned as it is. Otherwise each comma becomes
            // "^~" wrapped in double quotes, so a,b turns into a"^~"b. The two-character texts
            // backslash-r and backslash-n are replaced by a carriage return or line feed between
            // double quotes.
            if (string.IsNullOrWhiteSpace(s))
                return s;
            return s.Replace(",", "\"^~\"").Replace("\\r", "\"\r\"").Replace("\\n", "\"\n\"");
        }

        /// <summary>
        /// Applies the three replacements of FsSync in reverse; for example, a"^~"b becomes a,b
        /// again.
        /// </summary>
        public static string ReFsSync(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return s;
            return s.Replace("\"^~\"", ",").Replace("\"\r\"", "\\r").Replace("\"\n\"", "\\n");
        }

        /// <summary>
        /// Deletes change records strictly older than doTime, so a record stamped exactly at doTime
        /// is kept.
        /// </summary>
        public void ClearDoInfo(DateTime doTime)
        {
            DAHelper.ExecNonQuery("delete from NoteDoInfo where DoTime<'" + DateTimeSys.ToISOString(doTime) + "';");
        }

        /// <summary>
        /// 判断是否有数据上传
        /// </summary>
        /// <param name="time">时间</param>
        /// <returns></returns>
        public static bool HasNoUploadData(DateTime time)
        {
            // Counts only Note rows modified strictly after time, whereas the export query uses
            // >=, and tag, link and config changes are not counted. Returns true when at least one
            // such note exists, and false if the count text cannot be parsed.
            string n = DAHelper.ExecScalar("select count(*) from Note where LastModify>'" + DateTimeSys.ToISOString(time) + "';").ToString();
            try
            {
                return int.Parse(n) > 0;
            }
            catch { return false; }
        }
    }
}
