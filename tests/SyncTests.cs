/*
 * Runs whole syncs through SyncDataSys against a TestServer, which is started in the constructor
 * and disposed by xUnit after each test. Sync starts a sync and blocks until the completion event
 * reports an end or a failure. Post sends a request the way a second device would, with block
 * lines after a header. Together they check that notes pass both ways, that another password for
 * the same email is refused with -5, and that an unreachable server ends with -21.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Selvetix.TreedNote.WinPc.DBAccess;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Xunit;

namespace Selvetix.TreedNote.WinPc.Tests
{
    /// <summary>
    /// Sync through SyncDataSys with the server (stubs/Server) on a free port and a new data folder.
    /// </summary>
    public class SyncTests : IDisposable
    {
        /// <summary>
        /// Column order of a Note row, sent by Post as the header line of the block.
        /// </summary>
        private const string NoteHeader = "NoteId,ParentId,Title,Body,NoteType,Level,Flag,Tags,SortNumber,IsDel,IsOften,IsEncrypt,LastEditTime,LastModify,CreateTime";
        private readonly TestServer server;
        private readonly string url;

        public SyncTests()
        {
            TestDb.Init();
            server = new TestServer();
            url = server.Url;
        }

        public void Dispose()
        {
            server.Dispose();
        }

        [Fact]
        public void NotesGoBothWaysBetweenTwoDevices()
        {
            NoteSys sys = new NoteSys();
            Note folder = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "同步" };
            Assert.True(sys.AddFolder(folder));
            Note mine = new Note { ParentId = folder.NoteId, Title = "设备一", Body = "<p>一</p>" };
            Assert.True(sys.AddNote(mine));
            // The first sync uploads mine. Sync returns only after the end event.
            Assert.True(Sync("sync@test.local", "pw").IsEnd);

            string id = Guid.NewGuid().ToString(), now = DateTimeSys.UtcNowIso;
            // Device two adds a note under the same folder with a comma in its body. The server's
            // answer already holds mine, so mine went up in the first sync.
            string answer = Post("device-2", "sync@test.local", "pw", "@tt.Note", NoteHeader, "add:", string.Join(",", id, folder.NoteId,
                PubSecurity.SimpleEncryptStr("设备二"), PubSecurity.SimpleEncryptStr("<p>二, 三</p>"), "51,1,0,,100,False,False,False", now, now, now));
            Assert.Contains(mine.NoteId + "," + folder.NoteId + "," + PubSecurity.SimpleEncryptStr("设备一") + ",", answer);

            // The second sync pulls device two's note down, with its title, body and parent
            // intact.
            SyncDataHandleArgs arg = Sync("sync@test.local", "pw");
            Assert.True(arg.Success && arg.IsEnd);
            Note got = sys.Get(id);
            Assert.Equal("设备二", got.Title);
            Assert.Equal("<p>二, 三</p>", got.Body);
            Assert.Equal(folder.NoteId, got.ParentId);
        }

        [Fact]
        public void SyncWithAnotherPasswordIsRefused()
        {
            // A request with the password right comes first, so the later sync with wrong is
            // refused.
            Post("device-2", "pw@test.local", "right");
            SyncDataHandleArgs arg = Sync("pw@test.local", "wrong");
            Assert.False(arg.Success);
            Assert.Equal(-5, arg.ReturnCode);
        }

        [Fact]
        public void SyncWithTheServerDownEndsAsFailed()
        {
            // Stopping the server before the sync makes the connection fail.
            server.Dispose();
            SyncDataHandleArgs arg = Sync("down@test.local", "pw");
            Assert.False(arg.Success);
            Assert.Equal(-21, arg.ReturnCode);
        }

        private static SyncDataHandleArgs Sync(string email, string pw)
        {
            SyncDataHandleArgs got = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The handler keeps only an event that failed or ended, and wakes the waiting test.
            SyncDataHandler h = a => { if (!a.Success || a.IsEnd) { got = a; done.Set(); } };
            SyncDataSys.SyncDataCompleted += h;
            // the sync's completions go to the thread pool: waiting for them, xunit's context would run the next tests, and their forms, on another thread
            SynchronizationContext.SetSynchronizationContext(null);
            // BeginSyncData must return 1. The outcome arrives later through the event.
            Assert.Equal(1, SyncDataSys.GetInstance().BeginSyncData(email, pw));
            // Waits at most 30 seconds. If no event came, got stays null and the NotNull check
            // fails.
            done.WaitOne(30000);
            // The handler is removed so that a later test's sync does not set this test's event.
            SyncDataSys.SyncDataCompleted -= h;
            Assert.NotNull(got);
            return got;
        }

        /// <summary>
        /// A sync request of another device, as SyncDataSys.GetToServerData writes it.
        /// </summary>
        private string Post(string device, string email, string pw, params string[] blocks)
        {
            // The last header line joins the email with & to the password encrypted with SyncKey.
            string[] head = { "winPc:1", device, "2015-01-01T00:00:00.000", "1", email + "&" + new PubSecurity().Encrypt(pw, PubSecurity.SyncKey) };
            // The header and the blocks are joined with \n, closed by one more, and posted as
            // UTF-8 to the sync path.
            using (WebClient wc = new WebClient { Encoding = Encoding.UTF8 })
                return wc.UploadString(url + "sync", string.Join("\n", head.Concat(blocks)) + "\n");
        }
    }
}
