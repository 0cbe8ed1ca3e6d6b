using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Entity;

namespace Selvetix.TreedNote.WinPc.WinUI.Tags
{
    /// <summary>
    /// 笔记上显示的一个标签
    /// </summary>
    public partial class UcTag : UserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public UcTag(Tag tag)
        {
            InitializeComponent();
            mTag = tag;
            lblName.Text = tag.Name;
        }
        private Tag mTag;

        public Tag TheTag
        {
            get
            {
                return mTag;
            }
        }
    }
}
