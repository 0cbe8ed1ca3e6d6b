/*
 * Stores note tags in the NoteTag table and keeps two other places in step with them: the
 * NoteLinkTag rows that link tags to notes, and the comma-delimited Tags text column of Note. Each
 * write is built as a literal SQL string. Ids go through Esc, names go through DAHelper.Fs, and
 * timestamps come from DateTimeSys.UtcNowIso. Changes that touch several tables (edit, rename,
 * merge, sort, subtree delete) are queued in a list and passed together to DAHelper.ExecTranBySql,
 * and success means its return is above zero. Reads map rows from either a DbDataReader or a
 * DataRowView into Tag objects through the two BuildTag overloads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using Selvetix.TreedNote.WinPc.Entity;
using System.Collections.Specialized;
using System.Data.Common;
using System.Data;

namespace Selvetix.TreedNote.WinPc.DBAccess
{
    public sealed class TagDao
    {
        /// <summary>
        /// Column names used by BuildTag and BuildValues. Several hand-written statements below
        /// spell the same names literally, so renaming a column means changing both places.
        /// </summary>
        public const string TB_TAG = "NoteTag";
        public const string TAG_ID = "TagId";
        public const string PARENT_ID = "ParentId";
        public const string TAG_NAME = "TagName";
        public const string TAG_TYPE = "TagType";
        public const string SORT_NUMBER = "SortNumber";
        public const string IS_OFTEN = "IsOften";
        public const string LAST_MODIFY = "LastModify";
        public const string CREATE_TIME = "CreateTime";

        /// <summary>
        /// BuildValues fills every column, with both timestamps set to now. Returns true when at
        /// least one row is affected.
        /// </summary>
        public bool AddTag(Tag t)
        {
            NameValueCollection values = this.BuildValues(t);
            String sql = DAHelper.GetInsertSql(TB_TAG, values);
            return DAHelper.ExecNonQuery(sql) > 0;
        }

        /// <summary>
        /// Rewrites name, type, parent and often-flag but leaves SortNumber untouched. oldTag is
        /// read only for its Name, so it must be non-null. The Note.Tags rewrite is queued only
        /// when the name actually changed.
        /// </summary>
        public bool Edit(Tag newTag, Tag oldTag)
        {
            if (newTag == null) return false;
            String nowStr = DateTimeSys.UtcNowIso;
            List<String> sqlLs = new List<string>();
            //对Note里面有Tags字符序列的进行替换
            if (!newTag.Name.Equals(oldTag.Name))
            {
                // Queued ahead of the NoteTag update so the note text is replaced in the same
                // call.
                sqlLs.Add(GetUpdateTagsSql(newTag.TagId, newTag.Name, oldTag.Name, nowStr));
            }
            NameValueCollection values = new NameValueCollection();
            values.Add(TAG_NAME, DAHelper.Q(DAHelper.Fs(newTag.Name)));
            values.Add(TAG_TYPE, ((int)newTag.TagType).ToString("D"));
            values.Add(PARENT_ID, DAHelper.Q(newTag.ParentId));
            values.Add(IS_OFTEN, newTag.IsOften ? "1" : "0");
            values.Add(LAST_MODIFY, DAHelper.Q(nowStr));
            sqlLs.Add(DAHelper.GetUpdateSql(TB_TAG, values, " where TagId='" + Esc(newTag.TagId) + "'"));
            String errorInfo;
            // errorInfo is discarded, so callers only see true or false.
            return DAHelper.ExecTranBySql(sqlLs, out errorInfo) > 0;
        }

        /// <summary>
        /// 标签重命名
        /// </summary>
        /// <param name="t"></param>
        /// <param name="oldName"></param>
        /// <returns></returns>
        public bool Rename(Tag t, String oldName)
        {
            if (t == null) return false;
            String nowStr = DateTimeSys.UtcNowIso;
            //对Note里面有Tags字符序列的进行替换
            List<String> sqlLs = new List<string>();
            // Unlike Edit, the Note.Tags replacement is queued even when oldName equals the new
            // name, and only TagName and LastModify are then updated.
            sqlLs.Add(GetUpdateTagsSql(t.TagId, t.Name, oldName, nowStr));
            sqlLs.Add("update NoteTag set TagName='" + DAHelper.Fs(t.Name) + "',LastModify='" + nowStr + "' where TagId='" + Esc(t.TagId) + "';");
            String errorInfo;
            return DAHelper.ExecTranBySql(sqlLs, out errorInfo) > 0;
        }

        /// <summary>
        /// Merges tag into toTag. Notes carrying tag get its name replaced by toTag's name in their
        /// Tags text, tag's direct children are moved under toTag, and tag's links and row are
        /// deleted. noteIdLs is read before anything runs because those link rows are gone
        /// afterwards.
        /// </summary>
        public bool MargeTag(Tag tag, Tag toTag)
        {
            if (tag == null || toTag == null) return false;
            String nowStr = DateTimeSys.UtcNowIso;
            //对Note里面有Tags字符序列的进行替换
            List<String> sqlLs = new List<string>();
            //获得要处理的笔记ID列表
            List<String> noteIdLs = GetNoteIdList(tag.TagId);
            // Example: merging "work" into "job" turns a Tags value ",work,home," into
            // ",job,home,".
            sqlLs.Add(GetUpdateTagsSql(tag.TagId, toTag.Name, tag.Name, nowStr));
            sqlLs.Add("update NoteTag set ParentId='" + Esc(toTag.TagId) + "',LastModify='" + nowStr + "' where ParentId='" + Esc(tag.TagId) + "';");
            // Must follow the Tags update, whose subquery finds notes through these NoteLinkTag
            // rows.
            sqlLs.Add("delete from NoteLinkTag where TagId='" + Esc(tag.TagId) + "';");
            sqlLs.Add("delete from NoteTag where TagId='" + Esc(tag.TagId) + "';");
            String errorInfo;
            bool isOk = DAHelper.ExecTranBySql(sqlLs, out errorInfo) > 0;
            //处理NoteLInkTag
            if (isOk)
            {
                // Second phase, run only if the first succeeded: each note that was linked to tag
                // gets a new link row to toTag. Its result is not checked, so the return value
                // reflects only the first phase.
                sqlLs.Clear();
                foreach (String noteId in noteIdLs)
                {
                    sqlLs.Add("insert into NoteLinkTag (TagId,NoteId,LastModify,CreateTime) values('" + Esc(toTag.TagId) + "','" + Esc(noteId) + "','" + nowStr + "','" + nowStr + "');");
                }
                DAHelper.ExecMoreSql(sqlLs);
            }
            return isOk;
        }

        /// <summary>
        /// Lists the NoteId of every link row for tagId, read fully and then closed.
        /// </summary>
        private List<String> GetNoteIdList(String tagId)
        {
            List<String> ls = new List<String>();
            DbDataReader r = DAHelper.GetDataReader("SELECT NoteId FROM NoteLinkTag where TagId='" + Esc(tagId) + "';");
            while (r.Read())
            {
                ls.Add(r.GetString(0));
            }
            r.Close();
            return ls;
        }

        /// <summary>
        /// 设置标签排序，moveLs变化的排序数值必须时候大，小，包括父级节点。
        /// </summary>
        /// <param name="t"></param>
        /// <param name="moveLs"></param>
        /// <returns></returns>
        public bool SetSort(Tag t, List<Tag> moveLs)
        {
            // Each neighbour in moveLs gets its new SortNumber first, and t is updated last with
            // both sort and parent. A null moveLs updates only t. The invariant culture keeps the
            // decimal point as '.', so 2.5 is written as 2.5 rather than 2,5.
            if (t == null) return false;
            String nowStr = DateTimeSys.UtcNowIso;
            List<String> sqlLs = new List<string>();
            if (moveLs != null)
            {
                foreach (Tag curTag in moveLs)
                {
                    sqlLs.Add("update NoteTag set SortNumber=" + curTag.SortNumber.ToString(CultureInfo.InvariantCulture) + ",LastModify='" + nowStr + "' where TagId='" + Esc(curTag.TagId) + "';");
                }
            }
            sqlLs.Add("update NoteTag set SortNumber=" + t.SortNumber.ToString(CultureInfo.InvariantCulture) + ",ParentId='" + Esc(t.ParentId) + "',LastModify='" + nowStr + "' where TagId='" + Esc(t.TagId) + "';");
            String errorInfo;
            return DAHelper.ExecTranBySql(sqlLs, out errorInfo) > 0;
        }

        /// <summary>
        /// 设置父标签
        /// </summary>
        /// <param name="t"></param>
        /// <param name="parentId"></param>
        public void SetParent(Tag t, String parentId)
        {
            // Single statement with no result returned. t must be non-null.
            String sql = "update NoteTag set ParentId='" + Esc(parentId) + "',SortNumber=" + t.SortNumber.ToString(CultureInfo.InvariantCulture) + ",LastModify='" + DateTimeSys.UtcNowIso + "' where TagId='" + Esc(t.TagId) + "';";
            DAHelper.ExecNonQuery(sql);
        }

        /// <summary>
        /// 得到修改笔记表里面的tags记录
        /// </summary>
        /// <param name="tagId"></param>
        /// <param name="newName"></param>
        /// <param name="oldName"></param>
        /// <param name="nowStr"></param>
        /// <returns></returns>
        private String GetUpdateTagsSql(String tagId, String newName, String oldName, String nowStr)
        {
            // Relies on Note.Tags wrapping every name in commas, such as ",a,b,". Replacing
            // ",old," with ",new," only matches whole names, so renaming "ab" leaves ",abc,"
            // alone. Only notes linked to tagId are touched.
            return "update Note set Tags=replace(Tags,',"
                + DAHelper.Fs(oldName) + ",',',"
                + DAHelper.Fs(newName) + ",'),LastModify='"+nowStr+"' where NoteId in (select NoteId from NoteLinkTag where TagId='"
                + Esc(tagId) + "');";
        }

        /// <summary>
        /// SQL字符串中的单引号转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static String Esc(String value)
        {
            // Doubles single quotes, so O'Hara becomes O''Hara. null passes through, and
            // concatenating null leaves empty text between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 删除本节点及其所有子节点（更新相关笔记的Tags，并删除关联表记录）
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool DelCoverChilds(Tag t)
        {
            // t must be non-null because CreateDelSql calls t.GetChilds().
            List<String> sqlLs = new List<string>();
            CreateDelSql(t, sqlLs);
            String errorInfo;
            return DAHelper.ExecTranBySql(sqlLs, out errorInfo) > 0;
        }

        #region 获得删除本节点及其所有子节点的Sql语言

        /// <summary>
        /// 创建要删除的Sql语句，返回的sql刚好可以用于删除（保证最子节点在前面，同父级中的顺序和删除是一致的）
        /// </summary>
        /// <param name="t">从这个节点及其子节点开始</param>
        /// <param name="sqlLs"></param>
        private void CreateDelSql(Tag t, List<String> sqlLs)
        {
            // Depth-first walk: a child's subtree statements are added before its parent's, and
            // t's own statements come last. Example: for t with one leaf child c, c's statements
            // precede t's.
            IList<Tag> childs = t.GetChilds();
            foreach (Tag childTag in childs)
            {
                CreateDelSql(childTag, sqlLs);
                InsertDelOneSql(childTag, sqlLs);
            }
            InsertDelOneSql(t, sqlLs);
        }

        private void InsertDelOneSql(Tag t, List<String> sqlLs)
        {
            // Deleting a name replaces ",name," with a single comma, so ",a,b,c," becomes ",a,c,".
            sqlLs.Add("update Note set Tags=replace(Tags,',"
                + DAHelper.Fs(t.Name) + ",',','),LastModify='"+DateTimeSys.UtcNowIso+"' where NoteId in (select NoteId from NoteLinkTag where TagId='"
                + Esc(t.TagId) + "');");
            // Runs after the Tags update, because that update finds its notes through these link
            // rows.
            sqlLs.Add("delete from NoteLinkTag where TagId='" + Esc(t.TagId) + "';");
            sqlLs.Add("delete from NoteTag where TagId='" + Esc(t.TagId) + "';");
        }
        #endregion

        public Tag Get(String tagId)
        {
            // Fetches one row through GetRowBySql. A null row makes BuildTag return null.
            return this.BuildTag(DAHelper.GetRowBySql("SELECT * FROM NoteTag WHERE TagId='" + Esc(tagId) + "';"));
        }

        public IList<Tag> GetAll()
        {
            // Tags come back in ascending SortNumber order. A null reader gives an empty list.
            DbDataReader r = DAHelper.GetDataReader("SELECT * FROM NoteTag order by SortNumber asc;");
            List<Tag> ls = new List<Tag>();
            if (r == null) return ls;
            while (r.Read())
            {
                ls.Add(this.BuildTag(r));
            }
            r.Close();
            return ls;
        }

        public IList<Tag> GetByNote(String noteId)
        {
            List<Tag> ls = new List<Tag>();
            // Returns the tags linked to noteId through the NoteLinkTag join. A null reader gives
            // an empty list.
            DbDataReader r = DAHelper.GetDataReader("select t.* from NoteTag as t inner join NoteLinkTag as e on t.TagId=e.TagId where e.NoteId='" + Esc(noteId) + "';");
            if (r == null) return ls;
            while (r.Read())
            {
                ls.Add(this.BuildTag(r));
            }
            r.Close();
            return ls;
        }

        private Tag BuildTag(DbDataReader r)
        {
            // The caller must already have advanced the reader to a row. TagType and SortNumber
            // are parsed from the column text, while CreateTime and LastModify are cast directly
            // and so must arrive as DateTime values.
            if (r == null || r.IsClosed) return null;
            Tag t = new Tag();
            t.TagId = r[TAG_ID].ToString();
            t.Name = r[TAG_NAME].ToString();
            t.ParentId = r[PARENT_ID].ToString();
            t.TagType = (emTagType)(int.Parse(r[TAG_TYPE].ToString()));
            t.SortNumber = Double.Parse(r[SORT_NUMBER].ToString());
            t.IsOften = bool.Parse(r[IS_OFTEN].ToString());
            t.CreateTime = (DateTime)r[CREATE_TIME];
            t.LastModify =(DateTime)r[LAST_MODIFY];
            return t;
        }

        /// <summary>
        /// Same mapping as the reader overload, but for a DataRowView as returned by GetRowBySql.
        /// </summary>
        private Tag BuildTag(DataRowView r)
        {
            if (r == null) return null;
            Tag t = new Tag();
            t.TagId = r[TAG_ID].ToString();
            t.Name = r[TAG_NAME].ToString();
            t.ParentId = r[PARENT_ID].ToString();
            t.TagType = (emTagType)(int.Parse(r[TAG_TYPE].ToString()));
            t.SortNumber = Double.Parse(r[SORT_NUMBER].ToString());
            t.IsOften = bool.Parse(r[IS_OFTEN].ToString());
            t.CreateTime = (DateTime)r[CREATE_TIME];
            t.LastModify = (DateTime)r[LAST_MODIFY];
            return t;
        }

        #region 从Tag实体建立Map字段集合

        /// <summary>
        /// Text columns are wrapped by DAHelper.Q while numbers and the flag stay unquoted. IsOften
        /// is stored as "1" or "0", and SortNumber uses invariant formatting, as SetSort does.
        /// </summary>
        private NameValueCollection BuildValues(Tag t)
        {
            NameValueCollection values = new NameValueCollection();
            values.Add(TAG_ID, DAHelper.Q(t.TagId));
            values.Add(PARENT_ID, DAHelper.Q(t.ParentId));
            values.Add(TAG_NAME, DAHelper.Q(DAHelper.Fs(t.Name)));
            values.Add(SORT_NUMBER, t.SortNumber.ToString(CultureInfo.InvariantCulture));
            values.Add(TAG_TYPE, ((int)t.TagType).ToString("D"));
            values.Add(IS_OFTEN, t.IsOften ? "1" : "0");
            values.Add(LAST_MODIFY, DAHelper.Q(DateTimeSys.UtcNowIso));
            values.Add(CREATE_TIME, DAHelper.Q(DateTimeSys.UtcNowIso));
            return values;
        }
        #endregion
    }
}
