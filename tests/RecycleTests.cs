/*
 * Drives the recycle bin through the note window FrmNoteOne and the bin window FrmRecycle. Each
 * confirmation is answered by Confirm, which is set up before the click that asks for it. A parent
 * with two children goes to the bin from its window. Then one child is restored, the other is
 * deleted for good, and the bin is cleared, each step checked through NoteSys.
 */
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Notes;
using Xunit;
using static Selvetix.TreedNote.WinPc.Tests.FormDriver;

namespace Selvetix.TreedNote.WinPc.Tests
{
    /// <summary>
    /// The recycle bin: a note put in it from its window, then FrmRecycle's restore, delete and clear, each confirmed.
    /// </summary>
    public class RecycleTests
    {
        private readonly NoteSys sys = new NoteSys();

        public RecycleTests() { TestDb.Init(); }

        /// <summary>
        /// Selects only the row whose text equals title, or no row when title is null, then sets up
        /// the confirmation and clicks the named button.
        /// </summary>
        private static void Click(Form frm, string button, ListView list, string title)
        {
            foreach (ListViewItem item in list.Items)
                item.Selected = item.Text == title;
            Confirm();
            Find<Button>(frm, button).PerformClick();
        }

        [Fact]
        public void NotesGoToTheBinAndAreRestoredDeletedForGoodAndCleared()
        {
            Note parent = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "回收父" };
            sys.AddNote(parent);
            Note a = new Note { ParentId = parent.NoteId, Title = "回收甲" };
            Note b = new Note { ParentId = parent.NoteId, Title = "回收乙" };
            sys.AddNote(a);
            sys.AddNote(b);

            using (FrmNoteOne one = new FrmNoteOne())
            {
                one.Show();
                one.SetEdit(parent);
                Confirm();
                Find<Button>(one, "btnToRecycle").PerformClick();
            }
            // Child b went into the bin together with its parent.
            Assert.True(NoteSys.GetBase(b.NoteId).IsDel);

            using (FrmRecycle frm = new FrmRecycle())
            {
                frm.Show();
                ListView list = Find<ListView>(frm, "lvMain");

                Click(frm, "btnRecover", list, "回收甲");
                // Restoring a also brings its parent back, while b stays in the bin.
                Assert.False(NoteSys.GetBase(a.NoteId).IsDel);
                Assert.False(NoteSys.GetBase(parent.NoteId).IsDel);
                Assert.True(NoteSys.GetBase(b.NoteId).IsDel);

                Click(frm, "btnDel", list, "回收乙");
                Assert.Null(NoteSys.GetBase(b.NoteId));

                // a goes back into the bin through NoteSys so that the clear has something to
                // remove. Afterwards both the count and the list are empty.
                sys.ToRecycleIncludeChild(a);
                Click(frm, "btnClear", list, null);
                Assert.Equal(0, sys.GetRecycleCount());
                Assert.Empty(list.Items);
            }
        }
    }
}
