using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.WinUI.Controls;

namespace Selvetix.TreedNote.WinPc.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: controls by name, modal windows answered when they open, messages pumped.
    /// </summary>
    public static class FormDriver
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Exactly one control of that name, at any depth; Single throws on none or on
            // duplicates.
            return StartTests.Find<T>(parent, name);
        }

        /// <summary>
        /// A menu or component of a form that is not among its controls (a ContextMenuStrip kept in a field).
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            // A wrong name gives a null field info and a NullReferenceException here.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Raises an event through the control's own protected handler (OnDragDrop, OnMouseDown, …), as the host does.
        /// </summary>
        public static void Raise(Control control, string handler, EventArgs e)
        {
            control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// The first node of a tree, at any depth, that matches.
        /// </summary>
        public static TreeNode Node(TreeView tree, Func<TreeNode, bool> match)
        {
            Func<TreeNodeCollection, IEnumerable<TreeNode>> all = null;
            // all is declared before it is assigned so the lambda can call itself. The walk is
            // depth-first, a node before its children. First throws when nothing matches.
            all = nodes => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
            return all(tree.Nodes).First(match);
        }

        /// <summary>
        /// Answers the next modal window of type T when it opens (gives up after 5 s).
        /// </summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread in whatever message loop runs,
            // ShowDialog's included. 50 ms × 100 ticks gives up after 5 s.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                // Only a visible modal window, so a window of the same type that is merely open is
                // not taken.
                T frm = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal && f.Visible);
                if (frm == null && ++ticks < 100) return;
                // Disposed before answering, so a dialog opened by the answer cannot let this tick
                // fire again. The answer runs at most once.
                timer.Dispose();
                if (frm != null) answer(frm);
            };
            timer.Start();
        }

        /// <summary>
        /// Clicks OK on the next confirmation (FrmMessage).
        /// </summary>
        public static void Confirm()
        {
            Answer<FrmMessage>(m => Find<Button>(m, "btnOk").PerformClick());
        }

        /// <summary>
        /// Pumps messages until done() or 5 s.
        /// </summary>
        public static void Wait(Func<bool> done)
        {
            // 250 rounds of 20 ms is 5 s. done() is checked before each pump, so no pumping
            // happens if it already holds.
            for (int i = 0; i < 250 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
