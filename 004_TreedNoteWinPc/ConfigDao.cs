using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Common;
using Selvetix.TreedNote.WinPc.Entity;

namespace Selvetix.TreedNote.WinPc.DBAccess {
  /// <summary>
  /// 配置DAO：本机配置(NoteClientConfig)与账号配置(NoteUserConfig，参与同步)
  /// </summary>
  public sealed class ConfigDao {
    const string TB_CLIENT = "NoteClientConfig";
    const string TB_USER = "NoteUserConfig";

    #region 本机配置
    public NameValueCollection GetClientConfig() {
      return GetConfig("select CKey,CValue from " + TB_CLIENT + ";");
    }

    public bool InsertClientConfig(string key, string value) {
      return DAHelper.ExecNonQuery("insert or replace into " + TB_CLIENT + "(CKey,CValue) values(" + Q(key) + "," + Q(value) + ");") == 1;
    }

    public bool UpdateClientConfig(string key, string value) {
      return DAHelper.ExecNonQuery("update " + TB_CLIENT + " set CValue=" + Q(value) + " where CKey=" + Q(key) + ";") == 1;
    }
    #endregion

    #region 账号配置
    public NameValueCollection GetUserConfig() {
      return GetConfig("select UKey,UValue from " + TB_USER + ";");
    }

    public bool InsertUserConfig(string key, string value) {
      string now = Q(DateTimeSys.UtcNowIso);
      return DAHelper.ExecNonQuery("insert or replace into " + TB_USER + "(UKey,UValue,LastModify,CreateTime) values(" + Q(key) + "," + Q(value) + "," + now + "," + now + ");") == 1;
    }

    public bool UpdateUserConfig(string key, string value) {
      return DAHelper.ExecNonQuery("update " + TB_USER + " set UValue=" + Q(value) + ",LastModify=" + Q(DateTimeSys.UtcNowIso) + " where UKey=" + Q(key) + ";") == 1;
    }
    #endregion

    /// <summary>
    /// 新用户的示例数据：一个文件夹，其下一篇笔记
    /// </summary>
    public void AddSampleAfterNewUser() {
      Note folder = new Note();
      folder.NoteId = Guid.NewGuid().ToString();
      folder.ParentId = Note.NOTE_ROOT_ID;
      folder.Title = "我的笔记";
      folder.NoteType = emNoteType.Folder;

      Note note = new Note();
      note.NoteId = Guid.NewGuid().ToString();
      note.ParentId = folder.NoteId;
      note.Title = "欢迎使用小筑笔记";
      note.Body = "<p>笔记以树的方式组织，可添加子笔记、标签与附件。</p>";

      NoteDao dao = new NoteDao();
      dao.AddNote(folder);
      dao.AddNote(note);
    }

    /// <summary>
    /// 清除账号的所有数据，并重置同步时间
    /// </summary>
    public void ClearAll() {
      List<string> sqlLs = new List<string>();
      sqlLs.Add("delete from NoteLinkTag;");
      sqlLs.Add("delete from Note;");
      sqlLs.Add("delete from NoteTag;");
      sqlLs.Add("delete from " + TB_USER + ";");
      sqlLs.Add("delete from NoteAnnexFile;");
      sqlLs.Add("delete from " + SyncDao.DO_INFO_TB + ";");
      sqlLs.Add("delete from " + TB_CLIENT + " where CKey in('LastSyncTime','ServerSyncTime','annexLastDownloadTime');");
      string msg;
      DAHelper.ExecTranBySql(sqlLs, out msg);
    }

    private static NameValueCollection GetConfig(string sql) {
      NameValueCollection nv = new NameValueCollection();
      using (DbDataReader r = DAHelper.GetDataReader(sql)) {
        while (r.Read()) {
          nv.Add(r.GetString(0), r.IsDBNull(1) ? "" : r.GetString(1));
        }
        r.Close();
      }
      return nv;
    }

    private static string Q(string s) {
      return DAHelper.Q(DAHelper.Fs(s ?? ""));
    }
  }
}
