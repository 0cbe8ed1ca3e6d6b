/*
 * Tests NoteSys directly on the test database, without any window: adding folders and notes, the
 * recycle bin, search, body encryption, sort numbers, UTC times, folder moves and renaming of
 * same-name folders. The helpers AddFolder and AddNote assert that each add succeeds and return
 * the note. The add fills in the NoteId, which later calls use as a parent. Two tests change
 * process-wide state, the current culture and the TZ variable, and restore it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Selvetix.TreedNote.WinPc.DBAccess;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Xunit;

namespace Selvetix.TreedNote.WinPc.Tests
{
    public class NoteSysTests
    {
        private readonly NoteSys sys = new NoteSys();

        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts after TestDb.Init.
        /// </summary>
        public NoteSysTests() { TestDb.Init(); }

        private Note AddFolder(string parentId, string title)
        {
            Note folder = new Note { ParentId = parentId, Title = title };
            Assert.True(sys.AddFolder(folder));
            return folder;
        }

        private Note AddNote(string parentId, string title, string body = "")
        {
            Note note = new Note { ParentId = parentId, Title = title, Body = body };
            Assert.True(sys.AddNote(note));
            return note;
        }

        [Fact]
        public void FolderAndNoteAreAddedAndListed()
        {
            Note folder = AddFolder(Note.NOTE_ROOT_ID, "工作");
            AddNote(folder.NoteId, "周报", "<p>本周</p>");

            Assert.Contains(NoteSys.GetChilds(folder.NoteId), n => n.Title == "周报");
            // GetChildSum counts the one note added, and the folder cache already lists the new
            // folder.
            Assert.Equal(1, NoteSys.GetChildSum(folder.NoteId));
            Assert.Contains(NoteSys.GetFolderCache().GetChilds(), f => f.NoteId == folder.NoteId);
        }

        [Fact]
        public void NoteGoesToRecycleBinIsRestoredDeletedAndBinCleared()
        {
            Note folder = AddFolder(Note.NOTE_ROOT_ID, "回收");
            Note parent = AddNote(folder.NoteId, "父笔记");
            Note child = AddNote(parent.NoteId, "子笔记");

            // Putting the parent in the bin takes its child along: the folder lists nothing, and
            // the bin holds the child.
            Assert.True(sys.ToRecycleIncludeChild(parent));
            Assert.Empty(NoteSys.GetChilds(folder.NoteId));
            Assert.Contains(sys.GetRecycleAll(), n => n.NoteId == child.NoteId);

            // Recovering only the child also brings its parent back, so each is listed again under
            // its own parent.
            sys.RecoverFromRecycle(new List<Note> { child });
            Assert.Contains(NoteSys.GetChilds(parent.NoteId), n => n.NoteId == child.NoteId);
            Assert.Contains(NoteSys.GetChilds(folder.NoteId), n => n.NoteId == parent.NoteId);

            Assert.True(sys.ToRecycleIncludeChild(parent));
            // Deleting the parent from the bin removes the child's row as well, so GetBase returns
            // null for it.
            Assert.True(sys.DelFromRecycle(new List<Note> { parent }));
            Assert.Null(NoteSys.GetBase(child.NoteId));

            Note other = AddNote(folder.NoteId, "再删");
            sys.ToRecycleIncludeChild(other);
            // ClearRecycle empties the bin whatever is in it, so the count drops to 0.
            sys.ClearRecycle();
            Assert.Equal(0, sys.GetRecycleCount());
        }

        [Fact]
        public void SearchFindsTitleAndBody()
        {
            Note folder = AddFolder(Note.NOTE_ROOT_ID, "搜索");
            AddNote(folder.NoteId, "苹果价格", "<p>香蕉</p>");

            Assert.Contains(sys.GetBySearchTitle("苹果"), n => n.Title == "苹果价格");
            // GetBySearchTitle looks at titles only. The body word 香蕉 finds the note only through
            // GetBySearchTitleRemark.
            Assert.DoesNotContain(sys.GetBySearchTitle("香蕉"), n => n.Title == "苹果价格");
            Assert.Contains(sys.GetBySearchTitleRemark("香蕉"), n => n.Title == "苹果价格");
        }

        [Fact]
        public void EncryptedBodyRoundTrip()
        {
            Note folder = AddFolder(Note.NOTE_ROOT_ID, "加密");
            Note note = AddNote(folder.NoteId, "密码", "<p>秘密内容</p>");

            // Turning encryption on rewrites the stored row: the body starts with NOTE_SEC_TAG and
            // no longer holds the plain text. Turning it off restores the exact HTML.
            NoteSys.SetEncrypt(note, true);
            Note stored = NoteSys.GetBase(note.NoteId);
            Assert.True(stored.IsEncrypt);
            Assert.StartsWith(PubSecurity.NOTE_SEC_TAG, stored.Body);
            Assert.DoesNotContain("秘密内容", stored.Body);

            NoteSys.SetEncrypt(stored, false);
            stored = NoteSys.GetBase(note.NoteId);
            Assert.False(stored.IsEncrypt);
            Assert.Equal("<p>秘密内容</p>", stored.Body);
        }

        [Fact]
        public void SortNumberFallsBetweenNeighboursAndAtTheEnds()
        {
            Note folder = AddFolder(Note.NOTE_ROOT_ID, "排序");
            Note a = AddNote(folder.NoteId, "a");
            Note b = AddNote(folder.NoteId, "b");
            // SetSortNumber stores the value set on the object, so a sits at 100 and b at 200.
            a.SortNumber = 100; sys.SetSortNumber(a);
            b.SortNumber = 200; sys.SetSortNumber(b);

            // The third argument chooses the side: 1 is before, 2 is after. After a, or before b,
            // gives the midpoint (100+200)/2 = 150. Before a gives 100 minus SORT_NUMBER_STEP, and
            // after b gives 200 plus the step.
            Assert.Equal(150, sys.GetSortNumber(folder, a, 2));
            Assert.Equal(150, sys.GetSortNumber(folder, b, 1));
            Assert.Equal(100 - NoteSys.SORT_NUMBER_STEP, sys.GetSortNumber(folder, a, 1));
            Assert.Equal(200 + NoteSys.SORT_NUMBER_STEP, sys.GetSortNumber(folder, b, 2));
        }

        [Fact]
        public void FractionalSortNumberIsSavedAndSyncedUnderACommaCulture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma. The note must still read back as 100.5, and the
            // sync text must hold 100.5 with a point between its commas.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // since is one minute back, so the note added below falls inside GetToServerData's
                // range.
                DateTime since = DateTime.UtcNow.AddMinutes(-1);
                Note a = AddNote(AddFolder(Note.NOTE_ROOT_ID, "Komma").NoteId, "a");
                a.SortNumber = 100.5; sys.SetSortNumber(a);
                Assert.Equal(100.5, NoteSys.GetBase(a.NoteId).SortNumber);
                Assert.Contains(",100.5,", new SyncDao().GetToServerData(since).ToString());
            }
            finally
            {
                // The culture is process-wide for this thread and is restored even when an assert
                // fails.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TimesAreKeptInUtcAlsoInSummerTime()
        {
            string tz = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", "Europe/Berlin");
            // Setting TZ and clearing the cached zone data makes TimeZoneInfo.Local follow the new
            // zone, which is two hours ahead of UTC in summer and one in winter.
            TimeZoneInfo.ClearCachedData();
            try
            {
                DateTime summer = new DateTime(2026, 7, 1, 12, 0, 0), winter = new DateTime(2026, 1, 1, 12, 0, 0);
                // Noon local time is 10:00 UTC in summer and 11:00 in winter. UtcToSoftwareTime
                // turns the summer value back into noon.
                Assert.Equal(summer.AddHours(-2), DateTimeSys.ToUtcTime(summer));
                Assert.Equal(winter.AddHours(-1), DateTimeSys.ToUtcTime(winter));
                Assert.Equal(summer, DateTimeSys.UtcToSoftwareTime(summer.AddHours(-2)));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", tz);
                // TZ and the zone cache are put back so that later tests see the machine's own
                // zone.
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void FolderCannotMoveIntoItselfOrItsChild()
        {
            Note top = AddFolder(Note.NOTE_ROOT_ID, "上层");
            Note sub = AddFolder(top.NoteId, "下层");

            // IsSelfOrChild(a, b) is true when b is a itself or lies below a. So top is inside
            // itself and sub is inside top, but top is not inside sub.
            Assert.True(sys.IsSelfOrChild(top.NoteId, top.NoteId));
            Assert.True(sys.IsSelfOrChild(top.NoteId, sub.NoteId));
            Assert.False(sys.IsSelfOrChild(sub.NoteId, top.NoteId));

            top.ParentId = sub.NoteId;
            // Moving top under its own child is refused with -2, and the stored ParentId stays at
            // the root.
            Assert.Equal(-2, sys.SetFolderTitleAndParent(top));
            Assert.Equal(Note.NOTE_ROOT_ID, NoteSys.GetBase(top.NoteId).ParentId);
        }

        [Fact]
        public void SameNameFolderGetsANewName()
        {
            Note parent = AddFolder(Note.NOTE_ROOT_ID, "同名");
            AddFolder(parent.NoteId, "资料");
            Note second = AddFolder(parent.NoteId, "资料");

            // The second folder named 资料 under the same parent is renamed 资料1 on the object passed
            // in, and the cache holds both folders.
            Assert.Equal("资料1", second.Title);
            Assert.Equal(2, NoteSys.GetFolderByIdFromCache(parent.NoteId).GetChilds().Count);
        }
    }
}
