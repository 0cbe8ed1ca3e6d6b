using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Annexs;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using Xunit;

namespace Selvetix.TreedNote.WinPc.Tests
{
    public class AnnexSyncTests
    {
        public AnnexSyncTests() { TestDb.Init(); }

        /// <summary>
        /// The handler is subscribed before the sync starts, so a completion raised at once is not
        /// missed. The loop waits at most 600 × 50 ms, that is 30 s, pumping Windows messages each
        /// round, then unsubscribes and fails if no arguments came.
        /// </summary>
        private static SyncDataHandleArgs SyncAnnex()
        {
            SyncDataHandleArgs got = null;
            SyncDataHandler h = a => got = a;
            AnnexSync.SyncAnnexCompleted += h;
            // the sync's completions go to the thread pool: waiting for them, xunit's context would run the next tests, and their forms, on another thread
            SynchronizationContext.SetSynchronizationContext(null);
            Assert.True(AnnexSync.GetInstance().BeginSyncAnnex());
            for (int i = 0; i < 600 && got == null; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            AnnexSync.SyncAnnexCompleted -= h;
            Assert.NotNull(got);
            return got;
        }

        [Fact]
        public void AttachmentIsUploadedAndDownloadedAgain()
        {
            using (new TestServer())
            {
                ConfigSys.UserEmail = "annex@test.local";
                ConfigSys.UserPw = "pw";
                Note note = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "图片笔记" };
                Assert.True(new NoteSys().AddNote(note));
                string dir = AnnexUtil.GetAnnexDirPath();
                // The GUID makes the file name unique, so it cannot meet a file left in the shared
                // attachment folder by an earlier test or run.
                string name = "Att" + Guid.NewGuid().ToString("N") + ".png";
                byte[] bytes = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3, 4 };
                File.WriteAllBytes(dir + name, bytes);
                note.Body = "<p><img tag='attAnnex' src='" + dir + name + "'></p>";
                // The record comes from the img tag in the body. It starts as not uploaded, which
                // lets the first sync's effect be seen.
                AnnexUtil.UpdateAnnexDB(note, false);
                Assert.False(new AnnexSys().GetByName(name).IsUpload);

                Assert.True(SyncAnnex().Success);
                Annex uploaded = new AnnexSys().GetByName(name);
                Assert.True(uploaded.IsUpload);

                // another copy of the program: neither the file nor its record, nothing downloaded yet
                File.Delete(dir + name);
                new AnnexSys().Del(uploaded.FileId);
                // The download mark is set far back, so the attachment uploaded above counts as
                // not yet downloaded.
                ConfigCenter.AnnexLastDownloadTime = new DateTime(2000, 1, 1);

                Assert.True(SyncAnnex().Success);
                Assert.Equal(bytes, File.ReadAllBytes(dir + name));
                Assert.Equal(note.NoteId, new AnnexSys().GetByName(name).NoteId);
            }
        }
    }
}
