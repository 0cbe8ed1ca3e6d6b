/*
 * PictureBox whose left-button drag moves its parent form through MoveFrmHelper.
 */
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Controls
{
    /// <summary>
    /// 可拖动所在窗体的图片
    /// </summary>
    public class PicMoveFrm : PictureBox
    {
        public PicMoveFrm()
        {
            MoveFrmHelper.Attach(this);
        }
    }
}
