/*
 * Stores and queries tree-structured notes in an SQLite Note table and in the NoteLinkTag table
 * that links notes to tags. Each statement is built as SQL text and handed to DAHelper. Writes
 * that touch several rows or both tables collect their statements in a list and run them together
 * through DAHelper.ExecTranBySql; single-row updates go straight through ExecNonQuery. Deletion is
 * logical through the IsDel column until ClearRecycle or DelFromRecycle remove the rows, so the
 * list reads filter on IsDel. List queries select the columns in SELECT_NOTE_SQL and map each
 * reader row with BuildBriefThing, while Get loads a whole row through BuildNote.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Globalization;
using System.Text;
using Selvetix.TreedNote.WinPc.Entity;
using System.Collections.Specialized;
using System.Collections;

namespace Selvetix.TreedNote.WinPc.DBAccess
{
    /// <summary>
    /// Has no instance fields, so its static and instance methods keep no state of their own
    /// between calls. Everything they read or change lives in the database behind DAHelper.
    /// </summary>
    public sealed class NoteDao
    {
        #region 一.常量定义 SQLITE数据表名及字段名 及查询语句定义

        /// <summary>
        /// TreedNote1.2 数据库名Note
        /// </summary>
        public const string TB_NOTE = "Note";

        /// <summary>
        /// 备忘ID
        /// </summary>
        public const string NOTE_ID = "NoteId";

        /// <summary>
        /// 父ID
        /// </summary>
        public const string PARENT_ID = "ParentId";

        /// <summary>
        /// 标题
        /// </summary>
        public const string TITLE = "Title";

        /// <summary>
        /// Body
        /// </summary>
        public const string BODY = "Body";

        /// <summary>
        /// 类型标识
        /// </summary>
        public const string NOTE_TYPE = "NoteType";

        /// <summary>
        /// IsOften 是否常用标识 0否 1是
        /// </summary>
        public const string IS_OFTEN = "IsOften";

        /// <summary>
        /// IsDel 逻辑删除标识 0未删除 1已被删除
        /// </summary>
        public const string IS_DEL = "IsDel";

        /// <summary>
        /// 是否加密 0否 1是
        /// </summary>
        public const string IS_ENCRYPT = "IsEncrypt";

        /// <summary>
        /// Tag标签
        /// </summary>
        public const string TAGS = "Tags";

        /// <summary>
        /// Flag标志
        /// </summary>
        public const string FLAG = "Flag";

        /// <summary>
        /// 排序编号
        /// </summary>
        public const string SORT_NUMBER = "SortNumber";

        /// <summary>
        /// Level级别
        /// </summary>
        public const string LEVEL = "Level";

        /// <summary>
        /// 是否已设置过附件保存路径 0否 1是
        /// </summary>
        public const string SET_ANNEX_PATH = "SetAnnexPath";

        /// <summary>
        /// 最后一次编辑时间
        /// </summary>
        public const string LAST_EDIT_TIME = "LastEditTime";

        /// <summary>
        /// LastModify 最后一次修改时间
        /// </summary>
        public const string LAST_MODIFY = "LastModify";

        /// <summary>
        /// CreateTime,创建时间
        /// </summary>
        public const string CREATE_TIME = "CreateTime";

        #region NoteLinkTag表

        /// <summary>
        /// NoteLinkTag 表名
        /// </summary>
        public const string TB_NOTE_TAG = "NoteLinkTag";

        /// <summary>
        /// NoteLinkTag.TagId TagID
        /// </summary>
        public const string NT_TAG_ID = "TagId";

        /// <summary>
        /// NoteLinkTag.NoteId Note.NoteId
        /// </summary>
        public const string NT_NOTE_ID = "NoteId";

        /// <summary>
        /// NoteLinkTag.CreateTime 创建时间
        /// </summary>
        public const string NT_CREATE_TIME = "CreateTime";

        /// <summary>
        /// NoteLinkTag.LastModify 最后一次编辑时间
        /// </summary>
        public const string NT_LAST_MODIFY = "LastModify";       

        #endregion NoteLinkTag表

        #endregion 结束 常量定义SQLITE数据表名及字段

        #region 二. 增删改查操作

        /// <summary>
        /// 添加Note
        /// </summary>
        /// <param name="t">Note</param>
        /// <returns>成功返回true 失败返回false</returns>
        public bool AddNote(Note t)
        {
            // Builds the Note insert first and then one NoteLinkTag insert per tag, and runs them
            // as one transaction. A failure therefore leaves neither the note nor any of its links
            // behind. Success is read as a transaction result greater than zero.
            var slSql = new List<string>();

            // The note row is queued before its link rows, so the inserts run in the same order
            // the list holds them.
            slSql.Add(GetNoteInsertSql(t));
            // An empty or null tag list adds no statements, so a note without tags is inserted as
            // a single statement.
            slSql.AddRange(GetNoteTagInsertSql(t.GetTagList(), t.NoteId));

            string error = "";
            // The error text is discarded; callers only learn true or false.
            return DAHelper.ExecTranBySql(slSql, out error) > 0;
        }

        /// <summary>
        /// Maps each Note column name to a ready-to-insert SQL literal and lets
        /// DAHelper.GetInsertSql assemble the statement. Text values pass through DAHelper.Fs and
        /// DAHelper.Q, while numeric and flag values are written bare.
        /// </summary>
        private string GetNoteInsertSql(Note t)
        {
            NameValueCollection map = new NameValueCollection();

            map.Add(NOTE_ID, DAHelper.Q(DAHelper.Fs(t.NoteId)));
            map.Add(PARENT_ID, DAHelper.Q(DAHelper.Fs(t.ParentId)));
            map.Add(TITLE, DAHelper.Q(DAHelper.Fs(t.Title)));
            map.Add(BODY, DAHelper.Q(DAHelper.Fs(t.Body)));
            // The enum is stored as its integer value. The "D" format gives plain decimal digits,
            // for example 1 rather than an enum name.
            map.Add(NOTE_TYPE, ((int)t.NoteType).ToString("D"));
            // Boolean columns are stored as the digits 0 and 1.
            map.Add(IS_DEL, t.IsDel ? "1" : "0");
            map.Add(IS_OFTEN, (t.IsOften ? "1" : "0"));
            map.Add(IS_ENCRYPT, t.IsEncrypt ? "1" : "0");
            map.Add(TAGS, DAHelper.Q(DAHelper.Fs(t.Tags)));
            map.Add(FLAG, t.Flag.ToString());
            map.Add(LEVEL, t.Level.ToString());
            // Invariant culture keeps a period as the decimal separator. For example, 12.5 is
            // written as 12.5 and not as 12,5, which under a comma culture would read as two
            // values in the SQL.
            map.Add(SORT_NUMBER, t.SortNumber.ToString(CultureInfo.InvariantCulture));
            // SetAnnexPath is written as 1 on every insert, whatever the note's IsSetAnnexPath
            // holds.
            map.Add(SET_ANNEX_PATH, "1");

            // One timestamp is read once and used for all three time columns, so a new note starts
            // with LastEditTime, LastModify and CreateTime equal.
            var now = DAHelper.Q(DateTimeSys.UtcNowIso);
            map.Add(LAST_EDIT_TIME, now);
            map.Add(LAST_MODIFY, now);
            map.Add(CREATE_TIME, now);

            return DAHelper.GetInsertSql(TB_NOTE, map);
        }

        /// <summary>
        /// Returns one insert per tag, linking that tag's TagId to noteId. Null or empty input
        /// yields an empty list, so callers can AddRange the result without checking.
        /// </summary>
        private IList<string> GetNoteTagInsertSql(IList<Tag> tagLs, string noteId)
        {
            var slSql = new List<string>();
            if (tagLs == null || tagLs.Count < 1)
            {
                return slSql;
            }

            // A single map is reused across iterations. It is cleared at the start of each pass so
            // that no column is added twice, and each statement is turned into a string before the
            // next pass changes the map.
            var map = new NameValueCollection();
            foreach (var t in tagLs)
            {
                map.Clear();
                map.Add(NT_NOTE_ID, DAHelper.Q(DAHelper.Fs(noteId)));
                map.Add(NT_TAG_ID, DAHelper.Q(DAHelper.Fs(t.TagId)));

                // The time is read on each pass, so link rows in one batch may carry slightly
                // different timestamps.
                var now = DAHelper.Q(DateTimeSys.UtcNowIso);
                map.Add(NT_CREATE_TIME, now);
                map.Add(NT_LAST_MODIFY, now);

                slSql.Add(DAHelper.GetInsertSql(TB_NOTE_TAG, map));
            }

            return slSql;
        }

        /// <summary>
        /// 编辑Note 不会编辑CreateTime 忽略note的LastEditTime
        /// </summary>
        /// <param name="note">Note</param>
        /// <param name="isReSetTags">标签是否有变化 如果标签有变化 true 否则false</param>
        /// <returns>成功编辑返回true 失败返回false</returns>
        public bool EditNote(Note note, bool isReSetTags)
        {
            // A null note is rejected before any SQL is built.
            if (note == null)
            {
                return false;
            }

            var slSql = new List<string>();

            NameValueCollection map = new NameValueCollection();
            // The update covers only the columns that SetNoteEditParameter adds. NoteType, IsDel,
            // SortNumber, SetAnnexPath and CreateTime keep their stored values.
            SetNoteEditParameter(note, map);

            // The row is matched on NoteId alone.
            slSql.Add(DAHelper.GetUpdateSql(TB_NOTE, map, "where NoteId='" + DAHelper.Fs(note.NoteId) + "'"));

            // When isReSetTags is false, the link rows are left untouched even if note.Tags
            // changed. The Tags text column is still updated from SetNoteEditParameter.
            if (isReSetTags)
            {
                // The delete-and-reinsert of links joins the same transaction as the Note update,
                // so both succeed or neither does.
                slSql.AddRange(GetEditNoteTagsSql(note.GetTagList(), note.NoteId));
            }

            string error;
            return DAHelper.ExecTranBySql(slSql, out error) > 0;
        }

        /// <summary>
        /// Rebuilds a note's tag links. The delete of every existing link for noteId must come
        /// before the inserts; reversed, the new rows would be deleted too. An empty ls leaves the
        /// note with no links.
        /// </summary>
        private IList<string> GetEditNoteTagsSql(IList<Tag> ls, string noteId)
        {
            var slSql = new List<string>();

            slSql.Add("delete from NoteLinkTag where NoteId='" + DAHelper.Fs(noteId) + "';");
            slSql.AddRange(GetNoteTagInsertSql(ls, noteId));

            return slSql;
        }

        /// <summary>
        /// Adds the columns that EditNote may change to the caller's map. The caller must pass an
        /// empty map, because NameValueCollection.Add joins values for a repeated key.
        /// </summary>
        private void SetNoteEditParameter(Note t, NameValueCollection map)
        {
            map.Add(PARENT_ID, DAHelper.Q(DAHelper.Fs(t.ParentId)));
            map.Add(TITLE, DAHelper.Q(DAHelper.Fs(t.Title)));
            map.Add(BODY, DAHelper.Q(DAHelper.Fs(t.Body)));
            map.Add(LEVEL, t.Level.ToString());
            map.Add(IS_ENCRYPT, (t.IsEncrypt ? "1" : "0"));
            map.Add(IS_OFTEN, t.IsOften ? "1" : "0");
            map.Add(TAGS, DAHelper.Q(DAHelper.Fs(t.Tags)));
            map.Add(FLAG, t.Flag.ToString());

            // Both timestamps are refreshed on every edit. The time is read separately for each
            // column.
            map.Add(LAST_EDIT_TIME, DAHelper.Q(DateTimeSys.UtcNowIso));
            map.Add(LAST_MODIFY, DAHelper.Q(DateTimeSys.UtcNowIso));
        }

        /// <summary>
        /// 根据NoteId修改Note的Body和SetAnnexPath 为true的Note
        /// 仅在首篇文章第一次保存时，设置此属性为1
        /// </summary>
        /// <param name="noteId">Note.Id</param>
        /// <param name="body">Body</param>
        public void SetAnnexPathAndBody(string noteId, string body)
        {
            // Writes Body and sets SetAnnexPath to 1 in one statement, without touching any
            // timestamp column.
            var sql = "update Note set Body='" + DAHelper.Fs(body) + "',SetAnnexPath=1" +
                " where NoteId='" + DAHelper.Fs(noteId) + "';";

            DAHelper.ExecNonQuery(sql);
        }

        /// <summary>
        /// 根据NoteId设置Note的排序编号 不修改LastEditTime
        /// </summary>
        /// <param name="note">Note</param>
        public void SetSortNumber(Note note)
        {
            // Only SortNumber and LastModify change. The invariant-culture format keeps the number
            // valid in the SQL text whatever the current culture.
            var sql = "update Note set SortNumber=" + note.SortNumber.ToString(CultureInfo.InvariantCulture) +
               ",LastModify='" + DateTimeSys.UtcNowIso +  
                "' where NoteId='" + DAHelper.Fs(note.NoteId) + "';";

            DAHelper.ExecNonQuery(sql);
        }

        /// <summary>
        /// 重命名 修改标题和父节点 LastModify和LastEditTime会改变
        /// </summary>
        /// <param name="note">Note</param>
        public void SetTitleAndParent(Note note)
        {
            // Title and ParentId are written together. Both LastModify and LastEditTime are set to
            // the current time.
            var sql = "update Note set Title='" + DAHelper.Fs(note.Title) +
                "',ParentId='" + DAHelper.Fs(note.ParentId) +
                "',LastModify='" + DateTimeSys.UtcNowIso + "',LastEditTime='" + DateTimeSys.UtcNowIso +
                "' where NoteId='" + DAHelper.Fs(note.NoteId) + "';";

            DAHelper.ExecNonQuery(sql);
        }

        /// <summary>
        /// 根据NoteId设置Tags
        /// </summary>
        /// <param name="note">Note</param>
        /// <returns>成功设置返回true 失败返回false</returns>
        public bool SetTag(Note note)
        {
            // The link rows are rebuilt first, and then the Tags text column is updated, all in
            // one transaction. The links come from note.GetTagList() and the text from note.Tags,
            // so the two should describe the same tags.
            var slSql = new List<string>();

            slSql.AddRange(GetEditNoteTagsSql(note.GetTagList(), note.NoteId));

            slSql.Add("update Note set Tags='" + DAHelper.Fs(note.Tags) +
                "',LastModify='" + DateTimeSys.UtcNowIso +
                                "',LastEditTime='" + DateTimeSys.UtcNowIso +
                "' where NoteId='" + DAHelper.Fs(note.NoteId) + "';");

            string error;
            return DAHelper.ExecTranBySql(slSql, out error) > 0;
        }

        /// <summary>
        /// 设置Note的Flag
        /// </summary>
        /// <param name="noteId">NoteId</param>
        /// <param name="flag">Flag标志</param>
        public void SetFlag(string noteId, short flag)
        {
            // The short flag is concatenated as a bare integer, for example 3 gives Flag=3.
            var sql = "update Note set Flag=" + flag +
                ",LastModify='" + DateTimeSys.UtcNowIso +
                "' where NoteId='" + DAHelper.Fs(noteId) + "';";

            DAHelper.ExecNonQuery(sql);
        }

        /// <summary>
        /// 设置是否常用
        /// </summary>
        public bool SetIsOften(IList<Note> ls, bool isOften)
        {
            // Queues one update per note, all carrying the same timestamp, and runs them as one
            // transaction. ls must not be null, because foreach would throw.
            var slSql = new List<string>();
            var now = DateTimeSys.UtcNowIso;
            foreach (var note in ls)
            {
                slSql.Add("update Note set IsOften=" + (isOften ? "1" : "0") +
                ",LastModify='" + now + "',LastEditTime='" + now +
                "' where NoteId='" + DAHelper.Fs(note.NoteId) + "';");
            }

            string error;
            return DAHelper.ExecTranBySql(slSql, out error) > 0;
        }

        /// <summary>
        /// 设置Note的加密
        /// </summary>
        /// <param name="note">Note</param>
        /// <param name="isEncrypt">是否加密</param>
        public static void SetEncrypt(Note note, bool isEncrypt)
        {
            // Body and IsEncrypt are written in the same statement, so the stored body and its
            // encryption flag always change together. LastEditTime is not changed.
            var sql = "update Note set Body='" + DAHelper.Fs(note.Body) +
                "',IsEncrypt=" + (isEncrypt ? "1" : "0") +
               ",LastModify='" + DateTimeSys.UtcNowIso +
               "' where NoteId='" + DAHelper.Fs(note.NoteId) + "';";

            DAHelper.ExecNonQuery(sql);
        }

        /// <summary>
        /// 批量设置Note的级别标志
        /// </summary>
        public bool SetLevel(IList<Note> ls, int level)
        {
            // Gives every note in ls the same level and one shared timestamp, in a single
            // transaction. ls must not be null.
            var slSql = new List<string>();
            var now = DateTimeSys.UtcNowIso;
            foreach (var note in ls)
            {
                slSql.Add("update Note set Level=" + level +
                ",LastModify='" + now + "',LastEditTime='" + now +
                "' where NoteId='" + DAHelper.Fs(note.NoteId) + "';");
            }

            string error;
            return DAHelper.ExecTranBySql(slSql, out error) > 0;
        }

        /// <summary>
        /// 合并笔记 把被合并笔记的子节点移到目标笔记下，再删除被合并的笔记
        /// 目前没有修改目标文件夹的LastModify 时间字段
        /// 同时所有文件夹的子节点数 没有调整
        /// </summary>
        /// <param name="mergeNoteIds">被合并的ID</param>
        /// <param name="toNote"></param>
        /// <returns></returns>
        public bool MergeNote(string[] mergeNoteIds,Note toNote)
        {
            // Either argument being null aborts before any SQL runs.
            if (mergeNoteIds == null || toNote == null)
            {
                return false;
            }

            var slSql = new List<string>();
            // Computed once for the whole loop.
            var toNoteId = DAHelper.Fs(toNote.NoteId);
            // Per merged id, three statements run in order. Its direct children are first moved
            // under toNote, then its tag links are removed, and then the note itself is deleted.
            // Moving the children first keeps them from pointing at a deleted parent. Deeper
            // descendants stay attached to the children that moved. For example, merging X into T,
            // where X has child Y and Y has child Z, results in Y under T, Z still under Y, and X
            // gone.
            foreach (var s in mergeNoteIds)
            {
                // Blank ids are skipped, so an array of only blanks produces an empty statement
                // list.
                if (string.IsNullOrWhiteSpace(s))
                {
                    continue;
                }
                slSql.Add("update Note set ParentId='" + toNote.NoteId + 
                    "',LastModify='" + DateTimeSys.UtcNowIso +
                    "' where ParentId='" + DAHelper.Fs(s) + "';");
                slSql.Add("delete from NoteLinkTag where NoteId='" + DAHelper.Fs(s) + "';");
                slSql.Add("delete from Note where NoteId='" + DAHelper.Fs(s) + "';");
            }

            string error;
            return DAHelper.ExecTranBySql(slSql, out error) > 0;
        }

        /// <summary>
        /// 清空回收站
        /// </summary>
        public void ClearRecycle()
        {
            // Removes every logically deleted note for good.
            List<string> slSql = new List<string>();
            // The link rows go first because their subquery finds the deleted notes through
            // Note.IsDel. If the notes were deleted first, the subquery would match nothing and
            // their links would remain.
            slSql.Add("delete from NoteLinkTag where NoteId in(select NoteId from Note where IsDel=1);");
            slSql.Add("delete from Note where IsDel=1;");

            string error;

            // The vacuum runs only when the transaction reports a result greater than zero.
            if (DAHelper.ExecTranBySql(slSql, out error) > 0)
            {
                /*
                 * 1.事务中无需显式的打开数据库连接 ，无需显式关闭数据库连接，但是必须显式的执行commit 或 rollback命令。 
                 * 如果打开了一个事务，但未执行commit或rollback命令，则数据库连接一旦关闭，系统将隐式执行rollback命令 撤销本次事务，这是初始化环境。 
                 * 在实际开发中，事务通常可以解决并发操作的问题，保证数据操作的可靠性，但事务也有它的开销，会使响应时间延长。
                 * 所以，在事务中应尽可能的多执行select语句。
                 * 2.Vacuum优化数据库，在事务中无法执行，所以必须放在外面。
                 */
                DAHelper.ExecNonQuery("vacuum");
            }
        }

        /// <summary>
        /// 删除回收站里的笔记
        /// </summary>
        /// <param name="ls"></param>
        public bool DelFromRecycle(IList<Note> ls)        
        {
            // A null list counts as success with nothing deleted.
            if (ls == null)
            {
                return true;
            }
            var slSql = new List<string>();
            // For each note, its links are deleted before the note row, both in the same
            // transaction. Unlike ClearRecycle, IsDel is not checked, so any note passed in is
            // removed.
            foreach (var t in ls)
            {
                slSql.Add("delete from NoteLinkTag where NoteId='" + DAHelper.Fs(t.NoteId) + "';");
                slSql.Add("delete from Note where NoteId='" + DAHelper.Fs(t.NoteId) + "';");
            }

            string error;
            return DAHelper.ExecTranBySql(slSql, out error) > 0;
        }

        /// <summary>
        /// 设置删除 isDel
        /// </summary>
        public bool SetIsDel(IList<Note> ls,bool isDel)
        {
            // A null list counts as success. A true isDel moves the notes to the recycle bin;
            // false restores them. The rows stay in the table either way.
            if (ls == null)
            {
                return true;
            }

            var slSql = new List<string>();
            // One timestamp is shared by the whole batch. LastEditTime is also changed.
            var now = DateTimeSys.UtcNowIso;
            foreach (var t in ls)
            {
                slSql.Add("update Note set IsDel=" + (isDel ? "1" : "0") +
                ",LastModify='" + now + "',LastEditTime='" + now +
                "' where NoteId='" + DAHelper.Fs(t.NoteId) + "';");
            }

            string error;
            return DAHelper.ExecTranBySql(slSql, out error) > 0;
        }

        #endregion 增删改操作

        #region 三、查询get方法
        /// <summary>
        /// Ends with a trailing space and a WHERE clause that is already open, so callers append "
        /// and ..." conditions directly.
        /// </summary>
        private static string GetSelectListSql()
        {
            return SELECT_NOTE_SQL + " FROM Note WHERE IsDel=0 ";
        }

        /// <summary>
        /// 根据NoteId查找一个Note
        /// </summary>
        /// <param name="noteId">noteId</param>
        /// <returns>成功返回Note 失败返回null</returns>
        public static Note Get(string noteId)
        {
            // select * returns every column, including Body and SetAnnexPath, which the brief list
            // queries leave out. If no row matches, the null row makes BuildNote return null.
            return BuildNote(DAHelper.GetRowBySql("select * from Note where NoteId='" + DAHelper.Fs(noteId) + "';"));
        }

        /// <summary>
        /// 根据DataRow构造Note
        /// </summary>
        /// <param name="r">DataRow</param>
        /// <returns>Note</returns>
        private static Note BuildNote(DataRowView r)
        {
            // A null row maps to null, which is how Get reports that a note was not found.
            if (r == null)
            {
                return null;
            }
            var t = new Note();
            t.NoteId = r["NoteId"].ToString();
            t.ParentId = r[PARENT_ID].ToString();
            t.Title = r[TITLE].ToString();
            t.Body = r[BODY].ToString();
            // The stored integer is cast straight to emNoteType. The text of the column value must
            // parse as an int.
            t.NoteType = (emNoteType)int.Parse(r[NOTE_TYPE].ToString());
            // bool.Parse accepts only the text True or False. These columns must therefore come
            // back from the row as boolean values; a value whose text is 1 or 0 would throw a
            // FormatException.
            t.IsDel = bool.Parse((r[IS_DEL]).ToString());
            t.IsOften = bool.Parse(r[IS_OFTEN].ToString());
            t.IsEncrypt = bool.Parse(r[IS_ENCRYPT].ToString());
            t.IsSetAnnexPath = bool.Parse(r[SET_ANNEX_PATH].ToString());
            t.Tags = r[TAGS].ToString();
            t.Flag = short.Parse(r[FLAG].ToString());
            t.Level = short.Parse(r[LEVEL].ToString());
            t.SortNumber = double.Parse(r[SORT_NUMBER].ToString());
            // The casts require the row to hold DateTime objects for the three time columns. Any
            // other stored type throws an InvalidCastException.
            t.LastEditTime = (DateTime)r[LAST_EDIT_TIME];
            t.CreateTime = (DateTime)r[CREATE_TIME];
            t.LastModify = (DateTime)r[LAST_MODIFY];
            return t;
        }

        /// <summary>
        /// 查SortNumber最大值 如果没有 返回100
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public double GetChildMaxSortNumber(string parentId)
        {
            // The descending order puts the largest SortNumber first, and ExecScalar takes only
            // that first value. Only non-deleted children of parentId are considered.
            var obj = DAHelper.ExecScalar("select SortNumber from Note WHERE IsDel=0 and ParentId='" + DAHelper.Fs(parentId) + "' order by SortNumber desc;");

            // When there is no child, 100 is returned. For example, children with 100, 150 and 120
            // give 150.
            return obj == null ? 100 : double.Parse(obj.ToString());
        }

        /// <summary>
        /// Moves every note in ls under parentId in one transaction. Each note keeps its own
        /// SortNumber, and both timestamps are refreshed. Unlike the other batch methods, it
        /// returns the transaction's raw int result rather than a bool. ls must not be null.
        /// </summary>
        public int SetParent(IList<Note> ls, string parentId)
        {
            string error;
            var slSql = new List<string>();
            foreach (var note in ls)
            {
                slSql.Add("update Note set ParentId='" + DAHelper.Fs(parentId) + "',SortNumber=" +
                    note.SortNumber.ToString(CultureInfo.InvariantCulture) + ",LastModify='" + DateTimeSys.UtcNowIso + "',LastEditTime='" + DateTimeSys.UtcNowIso +
                    "' where NoteId='" + DAHelper.Fs(note.NoteId) + "';");
            }

            return DAHelper.ExecTranBySql(slSql, out error);
        }

        /// <summary>
        /// 判断parentId是不是noteId以及noteId的子节点 可以判断树形结果是否有重复数据导致的死循环
        /// 递归方式
        /// </summary>
        /// <param name="noteId"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public bool IsSelfOrChild(string noteId, string parentId)
        {
            // A null argument counts as a match, so a caller that uses true to refuse a move also
            // refuses one with missing ids.
            if (noteId == null || parentId == null)
            {
                return true;
            }

            if (noteId.Equals(parentId))
            {
                return true;
            }

            // Walks down from noteId one level per recursive call. For example, with A→B→C, the
            // call IsSelfOrChild("A", "C") finds child B of A, which is not C, then recurses with
            // B and finds child C, returning true. The walk also goes through children marked as
            // deleted, because GetChildsId does not filter on IsDel.
            var ls = GetChildsId(noteId);
            foreach (var item in ls)
            {
                if (parentId.Equals(item))
                {
                    return true;
                }
                if (IsSelfOrChild(item, parentId))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Lists the ids of every direct child of noteId, deleted ones included. The reader is
        /// closed after the loop, and a null reader yields an empty list.
        /// </summary>
        private IList<string> GetChildsId(string noteId)
        {
            var ls = new List<string>();
            var r = DAHelper.GetDataReader("select NoteId from Note where ParentId='" + DAHelper.Fs(noteId) + "';");
            if (r == null)
            {
                return ls;
            }

            while (r.Read())
            {
                // Column 0 is the only column selected, NoteId, which is read as a string.
                ls.Add(r.GetString(0));
            }
            r.Close();

            return ls;
        }

        /// <summary>
        /// Counts the non-deleted direct children of noteId, whatever their type. A null scalar
        /// counts as 0.
        /// </summary>
        public static int GetChildSum(string noteId)
        {
            var sum = DAHelper.ExecScalar("select count(*) from Note WHERE IsDel=0 and ParentId='" + DAHelper.Fs(noteId) + "'");

            return sum==null ? 0 : int.Parse(sum.ToString());
        }

        /// <summary>
        /// Same count as the overload above, but limited to children of one NoteType.
        /// </summary>
        public static int GetChildSum(string noteId,emNoteType noteType)
        {
            var sum = DAHelper.ExecScalar("select count(*) from Note WHERE IsDel=0 and ParentId='" + DAHelper.Fs(noteId) + "' and NoteType="+
                ((int)noteType).ToString("D") + ";");

            return sum == null ? 0 : int.Parse(sum.ToString());
        }

        public bool SetSort(Note t,IList<Note> moveLs)
        {
            // A null target aborts before any SQL runs.
            if (t == null)
            {
                return false;
            }
            var now = DateTimeSys.UtcNowIso;
            var slSql = new List<string>();
            // The siblings whose order shifted get their new SortNumber values first. A null
            // moveLs means only the target note changes.
            if (moveLs != null)
            {
                foreach (var item in moveLs)
                {
                    slSql.Add("update Note set SortNumber=" + item.SortNumber.ToString(CultureInfo.InvariantCulture) +
                    ",LastModify='" + now +
                    "' where NoteId='" + DAHelper.Fs(item.NoteId) + "';");
                }
            }
                        

            // The target's new SortNumber and ParentId are written last, in the same transaction
            // and with the same timestamp as the siblings. A drop that changes the order and the
            // parent is therefore saved as one step.
            slSql.Add("update Note set SortNumber=" + t.SortNumber.ToString(CultureInfo.InvariantCulture) + ",ParentId='" + DAHelper.Fs(t.ParentId) +
                    "',LastModify='" + now +
                    "' where NoteId='" + DAHelper.Fs(t.NoteId) + "';");

            string error;
            return DAHelper.ExecTranBySql(slSql, out error) > 0;
        }
        #endregion

        #region 查Datatable or DataSet 及 Reader

        public IList<Note> GetRecycleAll()
        {
            // Returns every note in the recycle bin, unordered, with the brief column set.
            var r = DAHelper.GetDataReader(SELECT_NOTE_SQL + " FROM Note WHERE IsDel=1;");
            return BuildNoteList(r);
        }

        public IList<Note> GetRecycleByTitleBody(string key)
        {
            // Searches deleted notes whose Title or Body contains key.
            var r = DAHelper.GetDataReader(SELECT_NOTE_SQL + " FROM Note WHERE IsDel=1 and (Title like'%" + 
                DAHelper.Fs(key) + "%' or Body like'%" + DAHelper.Fs(key) + "%')");
            return BuildNoteList(r);
        }

        public IList<Note> GetRecycleByParent(string parentId)
        {
            // Lists the deleted notes whose parent is parentId.
            var r = DAHelper.GetDataReader(SELECT_NOTE_SQL + " FROM Note WHERE IsDel=1 and ParentId='" + DAHelper.Fs(parentId) + "'");
            return BuildNoteList(r);
        }

        /// <summary>
        /// 从Note中获取指定父Id下的文件夹 按SortNumber升序
        /// </summary>
        /// <param name="parentId">父Id</param>
        /// <returns>Note列表</returns>
        public static IList<Note> GetFolderChilds(string parentId)
        {
            // Lists only the Folder-type, non-deleted children of parentId, in ascending
            // SortNumber.
            var r = DAHelper.GetDataReader(SELECT_NOTE_SQL + " FROM Note WHERE IsDel=0 and ParentId='" +
                DAHelper.Fs(parentId) + "' and NoteType=" +
                ((int)emNoteType.Folder).ToString("D") + " Order by SortNumber asc;");
            return BuildNoteList(r);
        }

        private static IList<Note> GetFolderChildsUnused(string parentId)
        {
            var r = DAHelper.GetDataReader(SELECT_NOTE_SQL + " FROM Note WHERE IsDel=0 and ParentId='" +
                parentId + "' and NoteType=" + 
                ((int)emNoteType.Folder).ToString("D") + " Order by SortNumber asc;");
            return BuildNoteList(r);
        }

        /// <summary>
        /// 根据Tag获取
        /// </summary>
        /// <param name="tagId"></param>
        /// <returns></returns>
        public IList<Note> GetByTag(string tagId)
        {
            // Joins each link row for tagId to its non-deleted note. The select list leaves Body
            // out but includes every column that BuildBriefThing reads; if that mapper starts
            // reading another column, this list must grow too.
            var r = DAHelper.GetDataReader("select t.NoteId,t.ParentId,t.Title,t.Tags,t.NoteType,t.SortNumber,t.IsEncrypt,t.Flag,t.Level," +
                "t.IsOften,t.LastEditTime,t.CreateTime,t.LastModify from Note as t inner join " +
                "NoteLinkTag as g on t.NoteId=g.NoteId and g.TagId='" + DAHelper.Fs(tagId) + "' and t.IsDel=0;");
            return BuildNoteList(r);
        }

        /// <summary>
        /// 从Note库中获取指定父Id的note
        /// 按SortNumber升序排序
        /// </summary>
        /// <param name="parentId">父Id</param>
        /// <returns>Note列表</returns>
        public static IList<Note> GetChilds(string parentId)
        {
            // Lists all non-deleted children of parentId, of any type, in ascending SortNumber.
            var r = DAHelper.GetDataReader(GetSelectListSql() + " and ParentId='" + DAHelper.Fs(parentId) + "' order by SortNumber asc;");
            return BuildNoteList(r);
        }

        /// <summary>
        /// 获取所有
        /// </summary>
        /// <returns></returns>
        public IList<Note> GetAll()
        {
            // Returns every non-deleted note, unordered.
            var r = DAHelper.GetDataReader(SELECT_NOTE_SQL + " FROM Note WHERE IsDel=0;");
            return BuildNoteList(r);
        }

        /// <summary>
        /// 获取最近的
        /// </summary>
        /// <param name="sum"></param>
        /// <returns></returns>
        public IList<Note> GetLately(int sum)
        {
            // Only Note-type entries count. SQLite reads limit 0,sum as offset 0 and count sum, so
            // sum=10 returns the ten most recently edited notes.
            var r = DAHelper.GetDataReader(GetSelectListSql() + " and NoteType=" +
                ((int)emNoteType.Note).ToString("D") +" Order by LastEditTime desc limit 0," + sum + ";");
            return BuildNoteList(r);
        }

        public IList<Note> GetBySearchTitle(string key)
        {
            // Matches key anywhere in Title, using the SQL like operator with % on both sides.
            var r = DAHelper.GetDataReader(GetSelectListSql() + " and Title like'%" + DAHelper.Fs(key) + "%';");
            return BuildNoteList(r);
        }

        public IList<Note> GetBySearchTitleRemark(string key)
        {
            // Matches key anywhere in Title or Body.
            var r = DAHelper.GetDataReader(GetSelectListSql() + " and (Title like'%" + DAHelper.Fs(key) +
                "%' or Body like'%" + DAHelper.Fs(key) + "%');");
            return BuildNoteList(r);
        }

        public IList<Note> GetByRemark(string key)
        {
            // Matches key anywhere in Body only.
            var r = DAHelper.GetDataReader(GetSelectListSql() + " and Body like'%" + DAHelper.Fs(key) + "%';");
            return BuildNoteList(r);
        }

        /// <summary>
        /// 根据字段CreateTime、LastModify获取
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public IList<Note> GetByTimeField(DateTime start,DateTime end,bool isModify)
        {
            // isModify chooses which time column is compared. Both bounds are inclusive, and the
            // comparison is made against the text that DateTimeSys.ToISOString produces.
            var field = isModify ? LAST_MODIFY : CREATE_TIME;
            var r = DAHelper.GetDataReader(GetSelectListSql() + " and "+field+">='" + DateTimeSys.ToISOString(start) + "' and " +
                field + "<='" + DateTimeSys.ToISOString(end) + "';");
            return BuildNoteList(r);
        }

        public IList<Note> GetOftenList()
        {
            // Lists the non-deleted notes flagged as often used.
            var r = DAHelper.GetDataReader(GetSelectListSql() + " and IsOften=1;");
            return BuildNoteList(r);
        }

        /// <summary>
        /// Maps every remaining row of r to a brief Note and closes r afterwards. A null or already
        /// closed reader yields an empty list rather than throwing.
        /// </summary>
        private static IList<Note> BuildNoteList(DbDataReader r)
        {
            var ls = new List<Note>();
            if (r == null || r.IsClosed)
            {
                return ls;
            }

            while (r.Read())
            {
                ls.Add(BuildBriefThing(r));
            }
            r.Close();
            return ls;
        }

        /// <summary>
        /// Reads only the columns in SELECT_NOTE_SQL. Body, IsDel and IsSetAnnexPath are left at
        /// their defaults on the Note it returns. As in BuildNote, the flag columns must read back
        /// as True or False and the time columns as DateTime.
        /// </summary>
        private static Note BuildBriefThing(DbDataReader r)
        {
            if (r == null || r.IsClosed)
            {
                return null;
            }
            var t = new Note();
            t.NoteId = r["NoteId"].ToString();
            t.ParentId = r[PARENT_ID].ToString();
            t.Title = r[TITLE].ToString();
            t.NoteType = (emNoteType)int.Parse(r[NOTE_TYPE].ToString());
            t.IsOften = bool.Parse(r[IS_OFTEN].ToString());
            t.IsEncrypt = bool.Parse(r[IS_ENCRYPT].ToString());
            t.Tags = r[TAGS].ToString();
            t.Flag = short.Parse(r[FLAG].ToString());
            t.Level = short.Parse(r[LEVEL].ToString());
            t.SortNumber = double.Parse(r[SORT_NUMBER].ToString());
            t.LastEditTime = (DateTime)r[LAST_EDIT_TIME];
            t.CreateTime = (DateTime)r[CREATE_TIME];
            t.LastModify = (DateTime)r[LAST_MODIFY];
            return t;
        }
        #endregion 查Datatable,DataSet及Reader

        #region 查 关系

        /// <summary>
        /// 所有Tag ID对笔记的数量
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, int> GetAllTagNoteSum()
        {
            // Counts, for each TagId, the links to non-deleted Note-type entries. Because of the
            // GROUP BY, each TagId appears once, so Dictionary.Add never meets a duplicate key.
            var d = new Dictionary<string, int>();
            var r = DAHelper.GetDataReader("select count(*) as c,TagId from NoteLinkTag as tt inner join Note as t on tt.NoteId=t.NoteId" +
                " where t.NoteType=" + ((int)emNoteType.Note).ToString("D") + " and t.IsDel=0 group by TagId;");
            while (r.Read())
            {
                // Column 0 is the count and column 1 is the TagId, in the order the select lists
                // them.
                d.Add(r.GetString(1), r.GetInt32(0));
            }
            r.Close();

            return d;
        }

        /// <summary>
        /// 设置子节点总数
        /// </summary>
        public static void SetChildsSum(IList<Note> ls, bool isDel)
        {
            // A null list is ignored.
            if (ls == null)
            {
                return;
            }

            // Runs one count query per note. isDel chooses whether deleted or live children are
            // counted; for example, true gives a note in the recycle view its number of deleted
            // children. The result is written into each note's ChildSum.
            foreach (var note in ls)
            {
                string result = DAHelper.ExecScalar("select count(*) from Note where IsDel=" + (isDel ? "1" : "0") +
                " and ParentId='" + DAHelper.Fs(note.NoteId) + "';").ToString();

                int sum = 0;
                // If the count text does not parse, ChildSum is set to 0.
                int.TryParse(result, out sum);
                note.ChildSum = sum;
            }
        }

        /// <summary>
        /// Counts only non-deleted children and writes the result into note.ChildSum. A null note
        /// is ignored.
        /// </summary>
        public static void SetChildsSum(Note note)
        {
            if (note == null)
            {
                return;
            }

            string result = DAHelper.ExecScalar("select count(*) from Note where IsDel=0 and ParentId='" + DAHelper.Fs(note.NoteId) + "';").ToString();

            int sum = 0;
            int.TryParse(result, out sum);
            note.ChildSum = sum;
        }

        /// <summary>
        /// 获取笔记总数 0全部 1文件夹 其他为树节点
        /// </summary>
        /// <returns></returns>
        public int GetNoteCount(int type)
        {
            string sql;
            // Type 0 counts all non-deleted entries and 1 counts only folders. Any other value,
            // for example 2 or -5, counts only Note-type entries.
            switch (type)
            {
                case 0:
                    sql = "select count(*) from Note where IsDel=0;";
                    break;
                case 1:
                    sql = "select count(*) from Note where IsDel=0 and NoteType=" + ((int)emNoteType.Folder).ToString("D") + ";";
                    break;
                default:
                    sql = "select count(*) from Note where IsDel=0 and NoteType=" + ((int)emNoteType.Note).ToString("D") + ";";
                    break;
            }
            var result = DAHelper.ExecScalar(sql).ToString();

            int sum = -1;
            int.TryParse(result, out sum);
            return sum;
        }

        /// <summary>
        /// 获取回收站笔记总数
        /// </summary>
        /// <returns></returns>
        public int GetRecycleCount()
        {
            // Counts the notes in the recycle bin, that is, rows with IsDel=1.
            var result = DAHelper.ExecScalar("select count(*) from Note where IsDel=1;").ToString();

            int sum = -1;
            int.TryParse(result, out sum);
            return sum;
        }
        public NoteDao()
        {

        }
        #endregion 查询

        #region 四. 私有方法及变量

        /// <summary>
        /// Column list without a FROM clause; callers append " FROM Note WHERE ...". It must
        /// include every column that BuildBriefThing reads, or the reader lookups fail.
        /// </summary>
        private static string SELECT_NOTE_SQL = "select NoteId,ParentId,Title,Tags,NoteType,IsOften,SortNumber,Level,Flag,IsEncrypt,LastEditTime,CreateTime,LastModify";
        #endregion 结束私有方法及变量定义
    }
}
