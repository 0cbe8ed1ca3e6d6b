/*
 * Drives the folder and tag windows through FormDriver as a user would, then checks the database.
 * The folder test adds a folder under one root folder, renames it and moves it under another. It
 * then tries to make a folder the child of its own child, and expects the window to refuse and the
 * parent to stay at the root. The tag test opens the tag selection from a note window, creates a
 * tag there, ticks it and saves the note, and expects exactly that one tag on the note.
 */
using System.Linq;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Notes;
using Selvetix.TreedNote.WinPc.WinUI.Tags;
using Xunit;
using static Selvetix.TreedNote.WinPc.Tests.FormDriver;

namespace Selvetix.TreedNote.WinPc.Tests
{
    /// <summary>
    /// The folder and tag windows: FrmFolderEdit with FrmFolderSelect, FrmTagEdit with FrmTagSelect.
    /// </summary>
    public class FolderTagTests
    {
        private readonly NoteSys sys = new NoteSys();

        public FolderTagTests() { TestDb.Init(); }

        /// <summary>
        /// Opens the folder window, picks the parent in FrmFolderSelect if given, and clicks OK.
        /// </summary>
        private static FrmFolderEdit EditFolder(Note note, bool isEdit, string title, Note parent)
        {
            FrmFolderEdit frm = new FrmFolderEdit(note, isEdit);
            frm.Show();
            Find<TextBox>(frm, "txtTitle").Text = title;
            if (parent != null)
            {
                Answer<FrmFolderSelect>(sel =>
                {
                    TreeView tree = Find<TreeView>(sel, "tvMain");
                    tree.SelectedNode = Node(tree, n => ((Note)n.Tag).NoteId == parent.NoteId);
                    Find<Button>(sel, "btnConfirm").PerformClick();
                });
                Find<Button>(frm, "btnParent").PerformClick();
            }
            Find<Button>(frm, "btnConfirm").PerformClick();
            return frm;
        }

        [Fact]
        public void FolderIsAddedRenamedAndMovedButNotIntoItsChild()
        {
            Note a = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "甲夹" };
            Note b = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "乙夹" };
            sys.AddFolder(a);
            sys.AddFolder(b);

            // With isEdit false, the note passed in acts as the parent, so the new folder "丙夹"
            // becomes a's child.
            using (FrmFolderEdit frm = EditFolder(a, false, "丙夹", null))
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            // Single also checks that exactly one child was created under a.
            Note c = NoteSys.GetChilds(a.NoteId).Single();
            Assert.Equal("丙夹", c.Title);

            Note edited = null;
            // Keeps the note of the last NoteHandled event raised while the window saves.
            // Unsubscribing afterwards stops this static event from reaching later tests.
            NoteHandler handler = arg => edited = arg.mNote;
            NoteSys.NoteHandled += handler;
            using (FrmFolderEdit frm = EditFolder(c, true, "丙夹改", b))
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            NoteSys.NoteHandled -= handler;
            Assert.Equal(emNoteType.Folder, edited.NoteType);
            Assert.Equal("丙夹改", NoteSys.GetBase(c.NoteId).Title);
            Assert.Equal(b.NoteId, NoteSys.GetBase(c.NoteId).ParentId);

            // This makes b's own child c its parent. The window must refuse: no OK result, a
            // control showing the refusal text, and b left at the root.
            using (FrmFolderEdit frm = EditFolder(NoteSys.GetBase(b.NoteId), true, "乙夹", c))
            {
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                Assert.Contains(frm.Controls.Cast<Control>(), l => l.Text == "上级不能是自己或子孙");
            }
            Assert.Equal(Note.NOTE_ROOT_ID, NoteSys.GetBase(b.NoteId).ParentId);
        }

        [Fact]
        public void TagAddedInTheTagSelectionIsSetOnTheNote()
        {
            Note note = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "带标签的笔记" };
            sys.AddNote(note);

            using (FrmNote frm = new FrmNote())
            {
                frm.Show();
                frm.SetEdit(note);
                // The FrmTagEdit answer is queued inside the FrmTagSelect answer, before btnAdd
                // opens the tag editor on top of the selection. Once the editor closes, the new
                // tag is in the tree, where it is ticked and confirmed.
                Answer<FrmTagSelect>(sel =>
                {
                    Answer<FrmTagEdit>(edit =>
                    {
                        Find<TextBox>(edit, "txtName").Text = "待办";
                        Find<Button>(edit, "btnConfirm").PerformClick();
                    });
                    Find<Button>(sel, "btnAdd").PerformClick();
                    Node(Find<TreeView>(sel, "tvMain"), n => n.Text == "待办").Checked = true;
                    Find<Button>(sel, "btnConfirm").PerformClick();
                });
                // btnTag opens the selection answered above. btnSave then stores the note with the
                // chosen tag.
                Find<Button>(frm, "btnTag").PerformClick();
                Find<Button>(frm, "btnSave").PerformClick();
            }

            // Single checks that the note has exactly one tag, the one created in the dialog.
            Tag tag = new TagSys().GetByNote(note.NoteId).Single();
            Assert.Equal("待办", tag.Name);
            Assert.Equal(emTagType.Tag, tag.TagType);
        }
    }
}
