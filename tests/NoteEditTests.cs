/*
 * Drives the note window FrmNote through its controls, found by name, against the test database.
 * AddNote opens a fresh window in the add-child state and fills in the title and body. Each test
 * then clicks buttons and menu items and reads the stored note back through NoteSys. Dialogs that
 * the window opens, such as the password windows and the limit's message boxes, are answered by
 * handlers that Answer sets up before the click that opens them.
 */
using System.Linq;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Account;
using Selvetix.TreedNote.WinPc.WinUI.Controls;
using Selvetix.TreedNote.WinPc.WinUI.Notes;
using Xunit;
using static Selvetix.TreedNote.WinPc.Tests.FormDriver;

namespace Selvetix.TreedNote.WinPc.Tests
{
    /// <summary>
    /// The note window FrmNote: a new note, the note password, the free-account limit.
    /// </summary>
    public class NoteEditTests
    {
        /// <summary>
        /// One NoteSys per test instance. It sets up the folders and notes and reads back what the
        /// window saved.
        /// </summary>
        private readonly NoteSys sys = new NoteSys();

        /// <summary>
        /// xUnit builds a new instance for each test, so the database is initialised before every
        /// test.
        /// </summary>
        public NoteEditTests() { TestDb.Init(); }

        /// <summary>
        /// A note window in the add state, as the main window's add button opens it.
        /// </summary>
        private static FrmNote AddNote(string parentId, string tagId, string title, string body)
        {
            FrmNote frm = new FrmNote();
            frm.Show();
            // AddChild places the new note under parentId. The tag id may be empty, as the
            // encryption and limit tests pass it.
            frm.SetAddParam(emNoteDoType.AddChild, parentId, tagId);
            Find<TextBox>(frm, "txtTitle").Text = title;
            // The body goes in through the HTML editor control, so the saved Body is compared as
            // the same HTML string.
            Find<UcHtmlEdit>(frm, "ucHtml").Html = body;
            return frm;
        }

        [Fact]
        public void NewNoteIsSavedWithTitleTagParentLevelAndOften()
        {
            // A folder under the root and a tag give the saved note's parent and tag something to
            // be checked against.
            Note parent = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "周记本" };
            sys.AddFolder(parent);
            Tag tag = new Tag { Name = "周记" };
            new TagSys().AddTag(tag);

            using (FrmNote frm = AddNote(parent.NoteId, tag.TagId, "第一周", "<p>计划</p>"))
            {
                // A ContextMenuStrip is not in the form's Controls collection, so it is read with
                // Field. Its tsmiLev3 item gives the Level 3 that is checked below.
                Field<ContextMenuStrip>(frm, "cmsLevel").Items["tsmiLev3"].PerformClick();
                Find<Button>(frm, "btnOften").PerformClick();
                Find<Button>(frm, "btnSave").PerformClick();
            }

            // Single also asserts that the save created exactly one child of the folder.
            Note saved = sys.Get(NoteSys.GetChilds(parent.NoteId).Single().NoteId);
            Assert.Equal("第一周", saved.Title);
            Assert.Equal("<p>计划</p>", saved.Body);
            Assert.Equal(3, saved.Level);
            Assert.True(saved.IsOften);
            Assert.Equal(tag.TagId, saved.GetTagList().Single().TagId);
        }

        [Fact]
        public void EncryptedNoteOpensOnlyWithTheNotePassword()
        {
            ConfigSys.EntryPw = "";
            Note note;
            using (FrmNote frm = AddNote(Note.NOTE_ROOT_ID, "", "加密日记", "<p>秘密</p>"))
            {
                // no note password yet: the lock button asks for one first
                Answer<FrmNotePwSet>(set =>
                {
                    Find<TextBox>(set, "txtPw").Text = Find<TextBox>(set, "txtPw2").Text = "1234";
                    Find<Button>(set, "btnConfirm").PerformClick();
                });
                // The first click is answered by FrmNotePwSet, which sets the password to 1234.
                // The second click then locks the note with it, before the save.
                Find<Button>(frm, "btnEncrty").PerformClick();
                Find<Button>(frm, "btnEncrty").PerformClick();
                Find<Button>(frm, "btnSave").PerformClick();
                // GetBase reads the stored row, so the assertions see the stored Body and not the
                // window's plain text.
                note = NoteSys.GetBase(frm.GetEditNote().NoteId);
            }
            Assert.True(note.IsEncrypt);
            Assert.DoesNotContain("秘密", note.Body);

            using (FrmNote frm = new FrmNote())
            {
                frm.Show();
                frm.SetEdit(note);
                // The entry panel covers the locked note. It must stay visible after a wrong
                // password and hide after the right one.
                Panel entry = Find<Panel>(frm, "panEntry");
                bool wrongRefused = false;
                Answer<FrmNotePw>(pw =>
                {
                    Find<TextBox>(pw, "txtPw").Text = "4321";
                    Find<Button>(pw, "btnConfirm").PerformClick();
                    // This check runs inside the handler while the dialog is still open: after
                    // confirming 4321, the dialog must stay visible and show the wrong-password
                    // text.
                    wrongRefused = pw.Visible && pw.Controls.Cast<Control>().Any(c => c.Text == "笔记密码错误");
                    // Cancel closes the dialog, so btnDecode returns with the note still locked.
                    Find<Button>(pw, "btnCancel").PerformClick();
                });
                Find<Button>(frm, "btnDecode").PerformClick();
                Assert.True(wrongRefused);
                Assert.True(entry.Visible);

                // The second try uses 1234, the password set above. It hides the entry panel and
                // shows the decrypted body in the editor.
                Answer<FrmNotePw>(pw =>
                {
                    Find<TextBox>(pw, "txtPw").Text = "1234";
                    Find<Button>(pw, "btnConfirm").PerformClick();
                });
                Find<Button>(frm, "btnDecode").PerformClick();
                Assert.False(entry.Visible);
                Assert.Equal("<p>秘密</p>", Find<UcHtmlEdit>(frm, "ucHtml").Html);
            }
        }

        [Fact]
        public void FreeAccountCannotSaveANoteOverTheLimit()
        {
            // EndDate is cleared so that the limit of a free account applies.
            ConfigSys.EndDate = null;
            Note folder = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "满额" };
            sys.AddFolder(folder);
            // Counting starts from GetNoteCount(2) and filler notes are added until the count
            // reaches FREE_NOTE_SUM, so the next note is over the limit. If the count is already
            // there, no notes are added.
            for (int i = sys.GetNoteCount(2); i < UserLimit.FREE_NOTE_SUM; i++)
                sys.AddNote(new Note { ParentId = folder.NoteId, Title = "旧笔记" + i });
            try
            {
                // the limit's message box, on opening the window and again on saving
                Answer<Form>(box => box.Close());
                using (FrmNote frm = AddNote(folder.NoteId, "", "多出的笔记", ""))
                {
                    // The answer for the box shown on saving is set up before btnSave is clicked.
                    Answer<Form>(box => box.Close());
                    Find<Button>(frm, "btnSave").PerformClick();
                    // The failure is shown on the window itself, as a control whose text starts
                    // with 保存失败！.
                    Assert.Contains(frm.Controls.Cast<Control>(), c => c.Text.StartsWith("保存失败！"));
                }
                Assert.DoesNotContain(NoteSys.GetChilds(folder.NoteId), n => n.Title == "多出的笔记");
            }
            finally
            {
                // In the finally block the folder and its filler notes go to the bin and are
                // deleted for good, so they do not stay behind even when an assert fails.
                sys.ToRecycleIncludeChild(folder);
                sys.DelFromRecycle(new[] { folder });
            }
        }
    }
}
