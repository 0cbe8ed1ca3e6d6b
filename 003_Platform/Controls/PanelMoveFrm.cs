/*
 * Panel whose left-button drag moves its parent form through MoveFrmHelper.
 */
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Controls
{
    /// <summary>
    /// 可拖动所在窗体的面板
    /// </summary>
    public class PanelMoveFrm : Panel
    {
        public PanelMoveFrm()
        {
            MoveFrmHelper.Attach(this);
        }
    }
}
