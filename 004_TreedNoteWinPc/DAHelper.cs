/*
 * Wraps System.Data.SQLite behind static methods: each call creates a nested SQLiteAccess for the
 * shared ConnStr, runs one operation and disposes it in a using block. ConnStr starts empty and
 * has to be set before any query runs. Methods based on a data adapter leave the connection closed
 * and let Fill open and close it, while the reader, scalar and non-query methods open it
 * explicitly. Extension helpers Q and Fs quote and escape text, and the builders at the end turn a
 * NameValueCollection of column to literal into INSERT or UPDATE text.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using System.Text;
using Selvetix.TreedNote.WinPc.Entity;

namespace Selvetix.TreedNote.WinPc.DBAccess {
  public static class DAHelper {

    /// <summary>
    /// It is read at call time by every helper except GetDvOfConnstrAndClearPools, which takes its
    /// own connection string.
    /// </summary>
    static string _connStr = "";
    public static string ConnStr { get { return _connStr; } set { _connStr = value; } }

    /// <summary>
    /// One instance owns a single connection, command and adapter; the command is reused, so
    /// CommandText and Parameters carry over between calls on the same instance.
    /// </summary>
    internal class SQLiteAccess : IDisposable {
      SQLiteConnection myConn;
      SQLiteCommand myComm;
      SQLiteDataAdapter myDataAdapter;

      public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(true);
      }

      /// <summary>
      /// When disposing, the connection is closed and disposed together with the command, and the
      /// adapter is disposed after them.
      /// </summary>
      protected virtual void Dispose(bool disposing) {
        if (!disposing) {
          return;
        }
        // The connection cleanup sits inside this check, so a second Dispose finds myComm null and
        // skips it.
        if (myComm != null) {
          if (myConn.State != ConnectionState.Closed) {
            myConn.Close();
          }
          if (myComm.Connection != null) {
            myComm.Connection.Dispose();
          }
          myComm.Dispose();
          myComm = null;
        }

        if (myDataAdapter != null) {
          myDataAdapter.Dispose();
          myDataAdapter = null;
        }
      }

      public SQLiteAccess(string dbConnStr) {
        myComm = new SQLiteCommand();
        myComm.CommandType = CommandType.Text;
        myConn = new SQLiteConnection(dbConnStr);
        myComm.Connection = myConn;
      }

      /// <summary>
      /// Passing false before Fill is enough, because DbDataAdapter.Fill opens a closed connection
      /// itself and closes it again when it is done.
      /// </summary>
      private void OpenConn(bool isOpen) {
        if (isOpen) {
          if (myConn.State != ConnectionState.Open) {
            myConn.Open();
          }
        } else {
          if (myConn.State != ConnectionState.Closed) {
            myConn.Close();
          }
        }
      }

      private void InitDataAdapter(String sqlStr) {
        myDataAdapter = new SQLiteDataAdapter();
        myDataAdapter.SelectCommand = myComm;
        myComm.CommandText = sqlStr;
      }

      /// <summary>
      /// 返回DataSet
      /// </summary>
      public DataSet GetDsBySql(IList<string> sqlstr) {
        myDataAdapter = new SQLiteDataAdapter();
        myDataAdapter.SelectCommand = myComm;
        DataSet ds = new DataSet();

        OpenConn(false);
        for (int i = 0; i < sqlstr.Count; i++) {
          myComm.CommandText = sqlstr[i];
          string str = sqlstr[i];
          // For "select * from NoteAnnexFile where SyncFlag=0", the offset of " from " plus 5
          // skips " from", TrimStart drops the space, and cutting at the next space leaves
          // "NoteAnnexFile". Each query therefore needs a space somewhere after its table name.
          str = str.Substring(str.IndexOf(" from ", StringComparison.OrdinalIgnoreCase) + 5).TrimStart();
          str = str.Substring(0, str.IndexOf(" "));
          ds.Tables.Add(str);
          // Tables are added and filled in list order, so ds.Tables[i] holds the result of
          // sqlstr[i].
          myDataAdapter.Fill(ds.Tables[i]);
        }
        return ds;
      }

      /// <summary>
      /// 返回DataView
      /// </summary>
      public DataView GetDvBySql(string sqlStr) {
        InitDataAdapter(sqlStr);
        DataTable dt = new DataTable();

        OpenConn(false);
        myDataAdapter.Fill(dt);
        return (dt.DefaultView);
      }

      /// <summary>
      /// 获取第一行
      /// </summary>
      public DataRowView GetRowBySql(String sqlStr) {
        InitDataAdapter(sqlStr);

        DataTable dt = new DataTable();
        OpenConn(false);
        myDataAdapter.Fill(dt);
        // An empty result gives null; otherwise only the first row is returned.
        if (dt.DefaultView.Count > 0) {
          return (dt.DefaultView[0]);
        } else {
          return null;
        }
      }

      /// <summary>
      /// 返回DataTable
      /// </summary>
      public DataTable GetDtBySql(String sqlStr) {
        InitDataAdapter(sqlStr);

        DataTable dt = new DataTable();
        OpenConn(false);
        myDataAdapter.Fill(dt);
        return dt;
      }

      /// <summary>
      /// 返回DataReader
      /// </summary>
      public SQLiteDataReader GetDataReader(String sqlStr) {
        OpenConn(true);
        myComm.CommandText = sqlStr;//include the SQL string
        // CloseConnection ties the connection's lifetime to the reader, so the caller must close
        // the reader to release it.
        return myComm.ExecuteReader(CommandBehavior.CloseConnection);//return the datareader
      }

      /// <summary>
      /// 查询返回一个单一的数值，如max(fldNo) from table...等
      /// </summary>
      public Object ExecScalar(String sqlStr) {
        OpenConn(true);
        myComm.CommandText = sqlStr;
        // ExecuteScalar returns the first column of the first row of the result.
        return myComm.ExecuteScalar();
      }

      /// <summary>
      /// 操作数据库，返回执行语句所影响的记录数量
      /// </summary>
      public int ExecNonQuery(String sqlStr) {
        OpenConn(true);

        myComm.CommandText = sqlStr;
        return myComm.ExecuteNonQuery();
      }



      /// <summary>
      /// 操作数据库，返回执行语句所影响的记录数量
      /// </summary>
      public int ExecNonQuery(String sqlStr, params SQLiteParameter[] cmdParms) {
        OpenConn(true);

        myComm.CommandText = sqlStr;
        // Parameters are appended to the command's collection, which this instance keeps between
        // calls.
        foreach (SQLiteParameter item in cmdParms) {
          myComm.Parameters.Add(item);
        }
        return myComm.ExecuteNonQuery();
      }

      /// <summary>
      /// 执行多条SQL语句，实现数据库事务。返回1-成功 -1-失败
      /// </summary>
      /// <param name="sqlList">多条SQL</param>
      public int ExecTranBySql(IList<string> sqlList, out string msg) {
        // The connection is first forced closed and then opened, so the transaction always starts
        // on a freshly opened connection.
        OpenConn(false);
        myConn.Open();
        SQLiteTransaction sqlt = myConn.BeginTransaction();
        myComm.Transaction = sqlt;

        try {
          foreach (string sql in sqlList) {
            myComm.CommandText = sql;
            myComm.ExecuteNonQuery();
          }
          sqlt.Commit();
          msg = "Ok";
          return 1;
        } catch (SQLiteException err) {
          sqlt.Rollback();
          msg = err.Message;
          return -1;
        } finally {
          myConn.Close();//关闭数据连接
        }
      }
    }

    /// <summary>
    /// This uses the given connStr instead of ConnStr and then clears every SQLite connection pool;
    /// the returned DataView remains usable because its table is already filled in memory.
    /// </summary>
    public static DataView GetDvOfConnstrAndClearPools(string connStr, string sqlStr) {
      SQLiteAccess da = new SQLiteAccess(connStr);
      DataView dv = da.GetDvBySql(sqlStr);
      da.Dispose();
      da = null;
      SQLiteConnection.ClearAllPools();
      return dv;
    }
    /// <summary>
    /// 返回 DataSet
    /// </summary>
    public static DataSet GetDsBySql(IList<string> sqlstr) {
      // The DataSet is filled in memory, so it stays usable after the using block disposes the
      // access object.
      using (SQLiteAccess m = new SQLiteAccess(_connStr)) {
        return m.GetDsBySql(sqlstr);
      }
    }
    /// <summary>
    /// 返回 DataView
    /// </summary>
    public static DataView GetDvBySql(string sqlStr) {
      using (SQLiteAccess m = new SQLiteAccess(_connStr)) {
        return m.GetDvBySql(sqlStr);
      }
    }
    /// <summary>
    /// 返回 DataTable
    /// </summary>
    public static DataTable GetDtBySql(string sqlStr) {
      using (SQLiteAccess m = new SQLiteAccess(_connStr)) {
        return m.GetDtBySql(sqlStr);
      }
    }
    /// <summary>
    /// 获取第一行
    /// </summary>
    public static DataRowView GetRowBySql(string sqlStr) {
      using (SQLiteAccess m = new SQLiteAccess(_connStr)) {
        return m.GetRowBySql(sqlStr);
      }
    }

    /// <summary>
    /// 返回 DataReader
    /// </summary>
    public static DbDataReader GetDataReader(string sqlStr) {
      // The caller must close the returned reader; through CloseConnection that also closes the
      // connection.
      return new SQLiteAccess(_connStr).GetDataReader(sqlStr);
    }

    /// <summary>
    /// 返回 单一数值
    /// </summary>
    public static object ExecScalar(string sqlStr) {
      using (SQLiteAccess m = new SQLiteAccess(_connStr)) {
        return m.ExecScalar(sqlStr);
      }
    }

    /// <summary>
    /// 返回影响行数
    /// </summary>
    public static int ExecNonQuery(string sqlStr) {
      using (SQLiteAccess m = new SQLiteAccess(_connStr)) {
        return m.ExecNonQuery(sqlStr);
      }
    }

    /// <summary>
    /// 批量执行SQL
    /// </summary>
    public static int ExecMoreSql(IEnumerable<string> sql, int sleepSec) {
      // A failing statement is logged and counted, and the loop goes on, so 0 means every
      // statement succeeded; all statements share one connection.
      int errCount = 0;
      using (SQLiteAccess m = new SQLiteAccess(_connStr)) {
        foreach (string s in sql) {
          try {
            m.ExecNonQuery(s);
          } catch (Exception ex) {
            errCount++;
            Log.WriteLog("ExecMoreSql error:\"" + s + "\" msg:" + ex.Message);
          }
        }
      }
      return errCount;
    }

    /// <summary>
    /// 批量执行SQL
    /// </summary>
    public static void ExecMoreSql(IEnumerable<string> sql) {
      using (SQLiteAccess m = new SQLiteAccess(_connStr)) {
        foreach (string s in sql) {
          // Blank statements are skipped, and any failure of a non-blank statement is swallowed
          // without being logged.
          if (s.Trim() == "") continue;
          try {
            m.ExecNonQuery(s);
          } catch {
          }
        }
      }
    }

    /// <summary>
    /// 事务
    /// </summary>
    public static int ExecTranBySql(IList<string> sqlList, out string msg) {
      // Returns 1 after a commit and -1 after a rollback, with msg set to "Ok" or the error text.
      using (SQLiteAccess m = new SQLiteAccess(_connStr)) {
        return m.ExecTranBySql(sqlList, out msg);
      }
    }

    /// <summary>
    /// 返回影响行数
    /// </summary>
    public static int ExecNonQuery(string sqlStr, params SQLiteParameter[] cmdParms) {
      using (SQLiteAccess m = new SQLiteAccess(_connStr)) {
        return m.ExecNonQuery(sqlStr, cmdParms);
      }
    }

    /// <summary>
    /// Q wraps the text in single quotes without escaping it, so values that may contain quotes are
    /// passed through Fs first.
    /// </summary>
    public static string Q(this string s) {
      return ("'" + s + "'");
    }

    /// <summary>
    /// Fix Single Quote (转换 ' 为 '')
    /// </summary>
    public static string Fs(this string s) {
      // Null, empty or whitespace-only text is returned unchanged; any other text has each single
      // quote doubled.
      if (String.IsNullOrWhiteSpace(s))
        return s;
      return s.Replace("'", "''");
    }

    #region DB Access Level SQL String Build
    //构造sql字符串
    public static string GetInsertSql(string tbName, NameValueCollection list) {
      StringBuilder columnStr = new StringBuilder();
      StringBuilder valueStr = new StringBuilder();
      // With FileId='x' and SyncFlag=0 this builds "Insert Into NoteAnnexFile(FileId,SyncFlag)
      // Values('x',0);". The collection needs at least one entry, because trimming the trailing
      // comma of an empty builder throws.
      for (int i = 0; i < list.Count; i++) {
        columnStr.Append(list.GetKey(i) + ",");
        valueStr.Append(list.Get(i) + ",");
      }
      return ("Insert Into " + tbName + "(" + columnStr.Remove(columnStr.Length - 1, 1).ToString() + ") Values(" + valueStr.Remove(valueStr.Length - 1, 1).ToString() + ");");
    }

    public static string GetUpdateSql(string tbName, NameValueCollection list, String whereStr) {
      StringBuilder sqlStr = new StringBuilder();
      sqlStr.Append("Update " + tbName + " set ");
      for (int i = 0; i < list.Count; i++) {
        sqlStr.Append(list.GetKey(i) + "=" + list.Get(i) + ",");
      }
      // With SyncFlag=1 and whereStr "where FileId='x'" this gives "Update NoteAnnexFile set
      // SyncFlag=1 where FileId='x';".
      return (sqlStr.Remove(sqlStr.Length - 1, 1).ToString() + " " + whereStr + ";");
    }

    /// <summary>
    /// Appends the where clause and a semicolon to a SET statement that the caller has already
    /// written.
    /// </summary>
    public static string GetUpdateSql(string s, String whereStr) {
      return (s + " " + whereStr + ";");
    }
    #endregion DB Access Level SQL String Build
  }
}
