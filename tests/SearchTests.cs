/*
 * Types a word into the main window's search box and reads the list that FrmNoteList shows. Of
 * three notes at the root, the word is in one title and in another note's body, so exactly those
 * two must be listed.
 */
using System.Linq;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using Selvetix.TreedNote.WinPc.WinUI.Controls;
using Selvetix.TreedNote.WinPc.WinUI.Notes;
using Xunit;
using static Selvetix.TreedNote.WinPc.Tests.FormDriver;

namespace Selvetix.TreedNote.WinPc.Tests
{
    /// <summary>
    /// The main window's search box and the note list it fills.
    /// </summary>
    public class SearchTests
    {
        public SearchTests() { TestDb.Init(); }

        [Fact]
        public void SearchBoxListsTheNotesWithTheWordInTitleOrBody()
        {
            NoteSys sys = new NoteSys();
            sys.AddNote(new Note { ParentId = Note.NOTE_ROOT_ID, Title = "樱桃树" });
            sys.AddNote(new Note { ParentId = Note.NOTE_ROOT_ID, Title = "果酱做法", Body = "<p>樱桃和糖</p>" });
            sys.AddNote(new Note { ParentId = Note.NOTE_ROOT_ID, Title = "苹果树" });

            using (FrmMain main = new FrmMain())
            {
                // MainForm is set before Show. The word is typed only once the navigation tree has
                // nodes.
                ConfigCenter.MainForm = main;
                main.Show();
                Wait(() => Find<TreeView>(main, "tvMain").Nodes.Count > 0);
                Find<BtnTextbox>(main, "txtSearch").txtMain.Text = "樱桃";

                DataGridView grid = Find<DataGridView>(Find<FrmNoteList>(main, "FrmNoteList"), "dvList");
                // Column 1 holds a ListItemData for each row. The titles are sorted first, so the
                // check does not depend on the list's order.
                Assert.Equal(new[] { "果酱做法", "樱桃树" }, grid.Rows.Cast<DataGridViewRow>()
                    .Select(r => ((ListItemData)r.Cells[1].Value).DataNote.Title).OrderBy(t => t).ToArray());
            }
        }
    }
}
