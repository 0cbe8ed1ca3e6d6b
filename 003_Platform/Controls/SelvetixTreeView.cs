/*
 * TreeView for drag-and-drop that highlights one target node at a time. Callers pass the node
 * under the cursor to NodeHover during a drag. The highlight is cleared automatically when the
 * drag leaves the control or the item is dropped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Controls
{
    /// <summary>
    /// 树控件：拖动时标出鼠标下的节点
    /// </summary>
    public class SelvetixTreeView : TreeView
    {
        /// <summary>
        /// The one node currently painted with EnterColor, or null.
        /// </summary>
        private TreeNode mHoverNode;

        /// <summary>
        /// 鼠标经过节点的背景色
        /// </summary>
        public Color EnterColor { get; set; } = Color.Gainsboro;

        /// <summary>
        /// 标出拖动时鼠标下的节点
        /// </summary>
        /// <param name="node"></param>
        public void NodeHover(TreeNode node)
        {
            if (node == mHoverNode)
                return;

            // Color.Empty restores the node's normal background.
            if (mHoverNode != null)
            {
                mHoverNode.BackColor = Color.Empty;
            }
            mHoverNode = node;
            if (mHoverNode != null)
            {
                mHoverNode.BackColor = EnterColor;
            }
        }

        /// <summary>
        /// 拖动默认按移动接受，窗体的 DragOver 再决定不可放下的节点
        /// </summary>
        /// <param name="drgevent"></param>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            // Assigned before base.OnDragOver raises DragOver, so handlers start from Move and can
            // overwrite it.
            drgevent.Effect = DragDropEffects.Move;
            base.OnDragOver(drgevent);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            NodeHover(null);
            base.OnDragLeave(e);
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            // Cleared before the base raises DragDrop, so handlers see the tree without the
            // highlight.
            NodeHover(null);
            base.OnDragDrop(drgevent);
        }
    }
}
