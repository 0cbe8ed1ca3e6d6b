/*
 * Checks SyncDao in both directions on the test database. The first test adds a folder, deletes a
 * note for good, and looks in the outgoing text for the Note block, the folder's row with its
 * title and a NoteDoInfo record of the deletion. The second builds a Note table by hand and
 * applies it, then applies a deletion record for the same id, which removes the row.
 */
using System;
using System.Data;
using Selvetix.TreedNote.WinPc.DBAccess;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Xunit;

namespace Selvetix.TreedNote.WinPc.Tests
{
    public class SyncDaoTests
    {
        public SyncDaoTests() { TestDb.Init(); }

        [Fact]
        public void ChangedRowsAndDeletionsGoOutToTheServer()
        {
            // since is one minute back, so the changes made below are newer than it.
            DateTime since = DateTime.UtcNow.AddMinutes(-1);
            NoteSys sys = new NoteSys();
            Note folder = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "同步, 出" };
            sys.AddFolder(folder);
            Note gone = new Note { ParentId = folder.NoteId, Title = "将删除" };
            sys.AddNote(gone);
            sys.ToRecycleIncludeChild(gone);
            sys.DelFromRecycle(new[] { gone });

            string data = new SyncDao().GetToServerData(since).ToString();

            Assert.Contains("@tt.Note" + Environment.NewLine, data);
            // The expected row holds the folder id, then 0, then the title passed through
            // SimpleEncryptStr and then FsSync. Its comma must not break the row.
            Assert.Contains(folder.NoteId + ",0," + SyncDao.FsSync(PubSecurity.SimpleEncryptStr("同步, 出")) + ",", data);
            Assert.Contains("@tt.NoteDoInfo", data);
            // The note deleted for good appears as a record that names its id and the table Note.
            Assert.Contains("," + gone.NoteId + ",Note,", data);
        }

        [Fact]
        public void ServerRowsAreAppliedAndDeletionRecordsRemoveRows()
        {
            string id = Guid.NewGuid().ToString();
            string time = DateTimeSys.ToISOString(DateTime.UtcNow.AddMinutes(-5));
            DataTable note = new DataTable("Note");
            foreach (string c in "NoteId,ParentId,Title,Body,NoteType,Level,Flag,Tags,SortNumber,IsDel,IsOften,IsEncrypt,LastEditTime,LastModify,CreateTime".Split(','))
                note.Columns.Add(c);
            // Title and Body arrive through SimpleEncryptStr, as in the server's data, and are
            // read back as plain text after applying.
            note.Rows.Add(id, "0", PubSecurity.SimpleEncryptStr("来自服务器"), PubSecurity.SimpleEncryptStr("<p>正文</p>"),
                "51", "1", "0", "", "100", "0", "0", "0", time, time, time);
            DataSet ds = new DataSet();
            ds.Tables.Add(note);

            new SyncDao().DoServerSyncData(ds);
            Note got = NoteSys.GetBase(id);
            Assert.Equal("来自服务器", got.Title);
            Assert.Equal("<p>正文</p>", got.Body);

            DataTable del = new DataTable(SyncDao.DO_INFO_TB);
            foreach (string c in "DoId,DoUId,DoTable,DoTime,DoInfo".Split(','))
                del.Columns.Add(c);
            // A record of the do-info table naming the id and the table Note deletes that note on
            // applying.
            del.Rows.Add(Guid.NewGuid().ToString(), id, "Note", DateTimeSys.ToISOString(DateTime.UtcNow), "");
            ds = new DataSet();
            ds.Tables.Add(del);

            new SyncDao().DoServerSyncData(ds);
            Assert.Null(NoteSys.GetBase(id));
        }
    }
}
