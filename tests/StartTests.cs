/*
 * Opens the program's login form and main window, and drives them by control name and, for the
 * tree, by calling its protected event methods. Login fills in and submits FrmLogin. OpenMain
 * shows FrmMain and pumps messages until the navigation tree has nodes. NavMenu opens a node's
 * context menu and clicks one of its items. The tests cover storing the account, refusing bad
 * input, renaming from the menu, clicks on fixed nodes, drag-and-drop sorting, and deleting a
 * folder.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI;
using Selvetix.TreedNote.WinPc.WinUI.Account;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using Xunit;

namespace Selvetix.TreedNote.WinPc.Tests
{
    /// <summary>
    /// The start of the program: the login form and the main window, under Xvfb.
    /// </summary>
    public class StartTests
    {
        public StartTests() { TestDb.Init(); }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Controls.Find with true searches every level below parent. Single throws when no
            // control or more than one carries the name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static FrmLogin Login(string email, string pw)
        {
            FrmLogin frm = new FrmLogin(emLoginType.Click);
            frm.Show();
            Find<TextBox>(frm, "txtEmail").Text = email;
            Find<TextBox>(frm, "txtPw").Text = pw;
            Find<Button>(frm, "btnLogin").PerformClick();
            return frm;
        }

        [Fact]
        public void LoginStoresTheAccountAndAnotherAccountClearsTheOldData()
        {
            using (new TestServer())
            {
                // The first login succeeds against the TestServer and stores the email and
                // password.
                using (FrmLogin frm = Login("first@test.local", "pw1"))
                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal("first@test.local", ConfigSys.UserEmail);
                Assert.Equal("pw1", ConfigSys.UserPw);
                // A wrong password is refused with the message in lblMsg, and the stored password
                // stays pw1.
                using (FrmLogin frm = Login("first@test.local", "wrong"))
                {
                    Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                    Assert.Equal("Email或密码错误", Find<Label>(frm, "lblMsg").Text);
                }
                Assert.Equal("pw1", ConfigSys.UserPw);
                // A folder made under the first account, which the login of another account must
                // remove, leaving the folder 我的笔记.
                Note old = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "旧账户" };
                new NoteSys().AddFolder(old);

                using (FrmLogin frm = Login("second@test.local", "pw2"))
                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal("second@test.local", ConfigSys.UserEmail);
                Assert.Null(NoteSys.GetBase(old.NoteId));
                Assert.Contains(NoteSys.GetFolderCache().GetChilds(), f => f.Title == "我的笔记");
            }
        }

        [Fact]
        public void LoginWithAnEmptyFieldIsRefused()
        {
            // An empty password is refused by the form itself, without any TestServer running.
            using (FrmLogin frm = Login("someone@test.local", ""))
            {
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                Assert.Equal("请输入密码", Find<Label>(frm, "lblMsg").Text);
            }
        }

        private static FrmMain OpenMain(out TreeView nav)
        {
            FrmMain main = new FrmMain();
            ConfigCenter.MainForm = main;
            main.Show();
            nav = Find<TreeView>(main, "tvMain");
            // Up to 100 rounds of 50 ms, about five seconds, processing messages so that the tree
            // can fill. The method returns even if the tree is still empty.
            for (int i = 0; i < 100 && nav.Nodes.Count == 0; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return main;
        }

        /// <summary>
        /// Right-clicks a node of the navigation tree and clicks an item of its menu.
        /// </summary>
        private static void NavMenu(FrmMain main, TreeView nav, TreeNode node, string item)
        {
            // A right click is raised on the tree's node-click method. The menu item is then read
            // from the form held in mLeftNavBarFrm and clicked.
            FormDriver.Raise(nav, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0));
            FormDriver.Field<ToolStripMenuItem>(FormDriver.Field<Form>(main, "mLeftNavBarFrm"), item).PerformClick();
        }

        [Fact]
        public void MainWindowOpensAndListsTheFolders()
        {
            Note folder = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "主窗口文件夹" };
            new NoteSys().AddFolder(folder);

            TreeView nav;
            using (FrmMain main = OpenMain(out nav))
            {
                Assert.Contains(nav.Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("主窗口文件夹"));
                // 重命名 edits the name, not the name with its count
                TreeNode named = FormDriver.Node(nav, n => n.Text.StartsWith("主窗口文件夹"));
                NavMenu(main, nav, named, "tsmiRename");
                // The tree's edit box holds the plain name. 改 is appended, and EndEdit(false)
                // commits the edit, so the stored title gets the suffix.
                nav.Controls.OfType<TextBox>().Single().Text += "改";
                named.EndEdit(false);
                Assert.Equal("主窗口文件夹改", NoteSys.GetBase(folder.NoteId).Title);
                // a double-click on 常用.星标 or 最近 opens no edit window
                foreach (TreeNode node in nav.Nodes.Cast<TreeNode>().Where(n => new[] { "Often", "Lately" }.Contains(((NavNodeClass)n.Tag).ID)))
                    foreach (int clicks in new[] { 1, 2 })
                        foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                            FormDriver.Raise(nav, handler, new MouseEventArgs(MouseButtons.Left, clicks, node.Bounds.X + 5, node.Bounds.Y + 5, 0));
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Modal);
            }
        }

        [Fact]
        public void DraggedFolderIsSortedBeforeTheFolderUnderItAndTheRightClickedOneIsDeleted()
        {
            Note alpha = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "F-Alpha" };
            Note beta = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "F-Beta" };
            new NoteSys().AddFolder(alpha);
            new NoteSys().AddFolder(beta);

            TreeView nav;
            using (FrmMain main = OpenMain(out nav))
            {
                // The Tag of beta's node is the payload of every drag event below.
                object dragged = FormDriver.Node(nav, n => ((NavNodeClass)n.Tag).ID == beta.NoteId).Tag;
                // the tree's own drag event over a node, with the effect None that the host starts a drag with
                DragEventArgs Drag(string handler, string id)
                {
                    TreeNode over = FormDriver.Node(nav, n => ((NavNodeClass)n.Tag).ID == id);
                    over.EnsureVisible();
                    // DragEventArgs carries screen coordinates, so the point inside the node is
                    // converted from tree coordinates.
                    Point at = nav.PointToScreen(new Point(over.Bounds.X + 5, over.Bounds.Y + 5));
                    DragEventArgs e = new DragEventArgs(new DataObject(dragged), 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.None);
                    FormDriver.Raise(nav, handler, e);
                    return e;
                }
                // Over Lately the effect stays None, and over a folder it becomes Move. Dropping
                // on alpha must give beta a smaller sort number than alpha.
                Assert.Equal(DragDropEffects.None, Drag("OnDragOver", "Lately").Effect);
                Assert.Equal(DragDropEffects.Move, Drag("OnDragOver", alpha.NoteId).Effect);
                Drag("OnDragDrop", alpha.NoteId);
                Assert.True(NoteSys.GetBase(beta.NoteId).SortNumber < NoteSys.GetBase(alpha.NoteId).SortNumber);

                TreeNode node = FormDriver.Node(nav, n => n.Text.StartsWith("F-Beta"));
                // The delete asks for confirmation, answered by Confirm before the menu click.
                // Afterwards beta is in the bin and alpha is not.
                FormDriver.Confirm();
                NavMenu(main, nav, node, "tsmiDel");
            }
            Assert.True(NoteSys.GetBase(beta.NoteId).IsDel);
            Assert.False(NoteSys.GetBase(alpha.NoteId).IsDel);
        }
    }
}
