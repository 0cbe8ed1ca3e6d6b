/*
 * Label that moves its parent form when dragged with the left mouse button, through MoveFrmHelper.
 */
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Controls
{
    /// <summary>
    /// 可拖动所在窗体的标签
    /// </summary>
    public class LabalMoveFrm : Label
    {
        public LabalMoveFrm()
        {
            MoveFrmHelper.Attach(this);
        }
    }
}
