/*
 * Drives the note tree window through its real controls. Each test builds a root note with
 * children at given sort numbers and opens a FrmTreeNote. It then finds the tree list, the note
 * editor and the grid by control name, and works through row selection, context menu items and the
 * editor's save button. Wait polls until the grid or editor shows each step, so the next action
 * starts only after that. The tests check the grid rows, and after the window is disposed, the
 * stored notes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Notes;
using Xunit;
using static Selvetix.TreedNote.WinPc.Tests.FormDriver;

namespace Selvetix.TreedNote.WinPc.Tests
{
    /// <summary>
    /// The note tree FrmTreeList with its note window, as the tree window FrmTreeNote wires them.
    /// </summary>
    public class TreeListTests
    {
        private readonly NoteSys sys = new NoteSys();
        /// <summary>
        /// Open sets list, edit and grid, so Open must run before Rows, Select, Menu or Save.
        /// </summary>
        private FrmTreeList list;
        private FrmNote edit;
        private DataGridView grid;

        public TreeListTests() { TestDb.Init(); }

        /// <summary>
        /// A note with children at the given sort numbers.
        /// </summary>
        private Note NoteWithChilds(string title, params double[] sorts)
        {
            Note note = new Note { ParentId = Note.NOTE_ROOT_ID, Title = title };
            sys.AddNote(note);
            for (int i = 0; i < sorts.Length; i++)
            {
                Note child = new Note { ParentId = note.NoteId, Title = title + i, Body = "<p>内容" + i + "</p>", SortNumber = sorts[i] };
                // Each child gets body text that holds its index, which the copy and merge test
                // later looks for.
                child.SetHasBody(true);
                sys.AddNote(child);
            }
            return note;
        }

        private FrmTreeNote Open(Note note)
        {
            FrmTreeNote frm = new FrmTreeNote(note);
            frm.Show();
            list = Find<FrmTreeList>(frm, "FrmTreeList");
            edit = Find<FrmNote>(frm, "FrmNote");
            grid = Find<DataGridView>(list, "dvList");
            return frm;
        }

        private IList<string> Rows()
        {
            // The first cell holds each row's title, so this is the titles in display order.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToList();
        }

        /// <summary>
        /// Selects the rows of the titles (the first is the current row) and waits for the note window to show it.
        /// </summary>
        private void Select(params string[] titles)
        {
            // First waits for the title to appear. Then it sets the current cell to that row, and
            // sets each row's selection to whether its title is listed, so rows not named are
            // deselected.
            Wait(() => Rows().Contains(titles[0]));
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells[0].Value.ToString() == titles[0])
                    grid.CurrentCell = row.Cells[0];
                row.Cells[0].Selected = titles.Contains(row.Cells[0].Value.ToString());
            }
            // Menu actions that follow apply to the note the editor shows, so this waits until it
            // has loaded the current row's note.
            Wait(() => edit.GetEditNote() != null && edit.GetEditNote().Title == titles[0]);
        }

        private void Menu(string item)
        {
            grid.ContextMenuStrip.Items[item].PerformClick();
        }

        private void Save(string title)
        {
            Find<TextBox>(edit, "txtTitle").Text = title;
            Find<Button>(edit, "btnSave").PerformClick();
            // Lets pending window messages run after the save click, before the next step.
            Application.DoEvents();
        }

        private static Note Child(Note parent, string title)
        {
            // Single throws if no child or more than one child has the title.
            return NoteSys.GetChilds(parent.NoteId).Single(n => n.Title == title);
        }

        [Fact]
        public void NewNotesAreAddedAboveBelowAndUnderTheSelectedRow()
        {
            Note note = NoteWithChilds("树", 100, 200);
            List<emNoteDoType> raised = new List<emNoteDoType>();
            using (Open(note))
            {
                // Subscribing before any menu click means every add action is recorded, in click
                // order.
                list.NoteOpenAdd += a => raised.Add(a.doType);
                // The root note is the first row, followed by its children in sort order.
                Assert.Equal(new[] { "树", "树0", "树1" }, Rows());

                Select("树0");
                Menu("tsmiAddBelow");
                Save("树0下");
                Select("树1");
                Menu("tsmiAddAbove");
                Save("树1上");
                Select("树0");
                Menu("tsmiAddChild");
                Save("树0子");
                // The note added under 树0 is not among the rows; only the root and its direct
                // children are listed.
                Assert.Equal(new[] { "树", "树0", "树0下", "树1上", "树1" }, Rows());
            }

            Assert.Equal(new[] { emNoteDoType.AddBelow, emNoteDoType.AddAbove, emNoteDoType.AddChild }, raised.ToArray());
            // Adding below 树0 (100), with 树1 (200) next, gives the midpoint 150. Adding above 树1
            // then gives (150 + 200) / 2 = 175.
            Assert.Equal(150, Child(note, "树0下").SortNumber);
            Assert.Equal(175, Child(note, "树1上").SortNumber);
            Assert.Equal("树0子", NoteSys.GetChilds(Child(note, "树0").NoteId).Single().Title);
        }

        [Fact]
        public void SelectedNotesAreCopiedToOneAndMerged()
        {
            Note note = NoteWithChilds("合", 100, 200);
            using (Open(note))
            {
                Select("合0", "合1");
                Menu("tsmiCopyToOne");
                Save("合拷贝");
                Select("合0", "合1");
                Menu("tsmiMerge");
                Save("合并后");
            }

            Note copy = sys.Get(Child(note, "合拷贝").NoteId);
            Assert.Contains("内容0", copy.Body);
            Assert.Contains("内容1", copy.Body);
            Note merged = sys.Get(Child(note, "合并后").NoteId);
            Assert.Contains("内容0", merged.Body);
            Assert.Contains("内容1", merged.Body);
            // Merging removes the two source notes. Copying to one keeps them, which is why they
            // can still be selected for the merge.
            Assert.DoesNotContain(NoteSys.GetChilds(note.NoteId), n => n.Title == "合0" || n.Title == "合1");
        }

        [Fact]
        public void DroppedRowIsSortedBeforeTheRowUnderIt()
        {
            Note note = NoteWithChilds("拖", 100, 200, 300);
            using (Open(note))
            {
                // Four rows are the root plus its three children.
                Wait(() => Rows().Count == 4);
                // the grid's own drop event, at the screen point of the first child's row
                Rectangle target = grid.RectangleToScreen(grid.GetRowDisplayRectangle(1, false));
                // The data carries the title in row 3 (拖2), and the drop point lies inside row 1
                // (拖0).
                DragEventArgs drop = new DragEventArgs(new DataObject(grid.Rows[3].Cells[0].Value), 0,
                    target.X + 5, target.Y + 5, DragDropEffects.All, DragDropEffects.Move);
                Raise(grid, "OnDragDrop", drop);
            }
            // 拖2 now sorts before 拖0, the row it was dropped on.
            Assert.Equal(new[] { "拖2", "拖0", "拖1" }, NoteSys.GetChilds(note.NoteId).Select(n => n.Title).ToArray());
        }
    }
}
