/*
 * Maps rows of the NoteAnnexFile table to Annex objects and back, building SQL text by string
 * concatenation and running it through DAHelper. Writes fill a NameValueCollection of column name
 * to ready-quoted SQL literal, which DAHelper turns into an INSERT or UPDATE statement. Reads use
 * either a DbDataReader for many rows or a single DataRowView for the first match, and the two
 * BuildAnnex overloads turn each into an Annex. Text values pass through Fs, which doubles single
 * quotes, before being quoted or embedded. SyncFlag is written as 1 for uploaded and 0 for not
 * uploaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using Selvetix.TreedNote.WinPc.Entity;

namespace Selvetix.TreedNote.WinPc.DBAccess {
  /// <summary>
  /// 笔记附件文件DAO
  /// </summary>
  public sealed class AnnexDao {
    /// <summary>
    /// These column names also appear literally in the hand-written queries below, so renaming a
    /// column means changing both places.
    /// </summary>
    public const string TB_ANNEX = "NoteAnnexFile";//表名
    public const string FILE_ID = "FileId";
    const string NOTE_ID = "NoteId";
    public const string FILE_NAME = "FileName";
    const string SYNC_FLAG = "SyncFlag";
    const string FILE_LAST_MODIFY = "FileLastModify";
    public const string CREATE_TIME = "CreateTime";

    #region Edit
    public bool AddAnnex(Annex t) {
      NameValueCollection nv = new NameValueCollection();
      SetParameter(t, ref nv);
      string sql = DAHelper.GetInsertSql(TB_ANNEX, nv);
      // Success means exactly one row was inserted.
      return DAHelper.ExecNonQuery(sql) == 1;
    }

    /// <summary>
    /// 修改文件(主要修改文件更新时间、是否已上传)
    /// </summary>
    public bool Update(string fileId, DateTime modify, bool isUpload) {
      NameValueCollection nv = new NameValueCollection();
      // The date is written as a quoted ISO string, while SyncFlag stays an unquoted number.
      nv.Add(FILE_LAST_MODIFY, DAHelper.Q(modify.ToISOString()));
      nv.Add(SYNC_FLAG, (isUpload ? "1" : "0"));
      string sql = DAHelper.GetUpdateSql(TB_ANNEX, nv, "where FileId='" + fileId.Fs() + "'");
      // Returns false when no row has this FileId, because then zero rows are affected.
      return DAHelper.ExecNonQuery(sql) == 1;
    }

    /// <summary>
    /// 修改上传标志
    /// </summary>
    public bool UpdateSyncFlag(string fileId, bool isUpload) {
      NameValueCollection nv = new NameValueCollection();
      nv.Add(SYNC_FLAG, (isUpload ? "1" : "0"));
      string sql = DAHelper.GetUpdateSql(TB_ANNEX, nv, "where FileId='" + fileId.Fs() + "'");
      return DAHelper.ExecNonQuery(sql) == 1;
    }

    /// <summary>
    /// 删除附件
    /// </summary>
    public void Del(string fileId) {
      // A null id returns without touching the database; an id with no matching row still runs the
      // delete, which removes nothing.
      if (fileId == null)
        return;
      DAHelper.ExecNonQuery("delete from NoteAnnexFile where FileId='" + fileId.Fs() + "'");
    }
    #endregion Edit

    /// <summary>
    /// 统计未上传附件
    /// </summary>
    public static bool HasNoUploadAnnex() {
      // If the scalar text does not parse as an integer, the method reports false instead of
      // throwing.
      string s = DAHelper.ExecScalar("SELECT count(*) FROM NoteAnnexFile where SyncFlag=0;").ToString();
      try {
        return int.Parse(s) > 0;
      } catch {
        return false;
      }
    }

    /// <summary>
    /// 获取所有未上传附件
    /// </summary>
    public IList<Annex> GetNoUploadFiles() {
      // SyncFlag=0 matches the "0" that SetParameter, Update and UpdateSyncFlag write for files
      // not yet uploaded.
      string sql = "select * from NoteAnnexFile where SyncFlag=0;";
      DbDataReader r = DAHelper.GetDataReader(sql);
      IList<Annex> il = new List<Annex>();
      while (r.Read()) {
        il.Add(BuildAnnex(r));
      }
      // The reader was opened with CommandBehavior.CloseConnection, so closing it here also closes
      // its connection.
      r.Close();
      return il;
    }

    /// <summary>
    /// 根据笔记ID获取附件列表
    /// </summary>
    public static IList<Annex> GetByNote(string noteId) {
      string sql = "SELECT * FROM NoteAnnexFile where NoteId='" + noteId.Fs() + "';";
      DbDataReader r = DAHelper.GetDataReader(sql);
      IList<Annex> il = new List<Annex>();
      while (r.Read()) {
        il.Add(BuildAnnex(r));
      }
      r.Close();
      return il;
    }
    /// <summary>
    /// 根据ID获取附件实例
    /// </summary>
    public Annex GetAnnex(string fileId) {
      string sql = "SELECT * FROM NoteAnnexFile where FileId='" + fileId.Fs() + "';";
      // GetRowBySql yields null when nothing matches and BuildAnnex passes null through, so the
      // caller gets null; with several matches only the first row is used.
      return BuildAnnex(DAHelper.GetRowBySql(sql));
    }
    /// <summary>
    /// 根据附件名获取附件实例
    /// </summary>
    public Annex GetByName(string fileName) {
      // The name is not scoped to a note, so when notes share a file name the first row found is
      // returned.
      string sql = "SELECT * FROM NoteAnnexFile where FileName='" + fileName.Fs() + "';";
      return BuildAnnex(DAHelper.GetRowBySql(sql));
    }
    /// <summary>
    /// 根据笔记ID与附件名获取附件实例
    /// </summary>
    public Annex GetByNoteIdName(string noteId, string fileName) {
      string sql = "SELECT * FROM NoteAnnexFile where FileName='" + fileName.Fs() + "' and NoteId='" + noteId.Fs() + "';";
      return BuildAnnex(DAHelper.GetRowBySql(sql));
    }
    /// <summary>
    /// 获取所有附件名称列表
    /// </summary>
    public IList<string> GetAllName() {
      IList<string> il = new List<string>();

      string sql = "SELECT FileName FROM NoteAnnexFile;";
      DbDataReader r = DAHelper.GetDataReader(sql);
      while (r.Read()) {
        il.Add(r.GetString(0));
      }
      r.Close();

      return il;
    }

    /// <summary>
    /// 根据Row创建实体对象
    /// </summary>
    private Annex BuildAnnex(DataRowView r) {
      // Both BuildAnnex overloads map columns the same way and must be changed together.
      if (r == null) return null;
      Annex t = new Annex();
      t.FileId = r[FILE_ID].ToString();
      t.FileName = r[FILE_NAME].ToString();
      t.NoteId = r[NOTE_ID].ToString();
      // Only the text "1" counts as uploaded; "0" or any other value gives false.
      t.IsUpload = ((r[SYNC_FLAG].ToString() == "1") ? true : false);
      // The DateTime casts throw InvalidCastException if the column holds DBNull or a value of
      // another type.
      t.FileLastModify = (DateTime)r[FILE_LAST_MODIFY];
      t.CreateTime = (DateTime)r[CREATE_TIME];
      return t;
    }

    /// <summary>
    /// 创建实体对象
    /// </summary>
    private static Annex BuildAnnex(DbDataReader r) {
      if (r == null) return null;
      Annex t = new Annex();
      t.FileId = r[FILE_ID].ToString();
      t.FileName = r[FILE_NAME].ToString();
      t.NoteId = r[NOTE_ID].ToString();
      t.IsUpload = ((r[SYNC_FLAG].ToString() == "1") ? true : false);
      t.FileLastModify = (DateTime)r[FILE_LAST_MODIFY];
      t.CreateTime = (DateTime)r[CREATE_TIME];
      return t;
    }
    /// <summary>
    /// The order of the Add calls sets the column order of the generated INSERT.
    /// </summary>
    private void SetParameter(Annex annex, ref NameValueCollection v) {
      // Fs and then Q turn a'b.txt into 'a''b.txt'; a null value stays null through Fs and
      // concatenates to '' inside Q.
      v.Add(FILE_ID, DAHelper.Q(annex.FileId.Fs()));
      v.Add(FILE_NAME, DAHelper.Q(annex.FileName.Fs()));
      v.Add(NOTE_ID, DAHelper.Q(annex.NoteId.Fs()));
      v.Add(SYNC_FLAG, annex.IsUpload ? "1" : "0");
      v.Add(FILE_LAST_MODIFY, DAHelper.Q(annex.FileLastModify.ToISOString()));
      v.Add(CREATE_TIME, DAHelper.Q(annex.CreateTime.ToISOString()));
    }
  }

}
