namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    public enum emItemDataType
    {
        /// <summary>
        /// 笔记
        /// </summary>
        Note = 0,

        /// <summary>
        /// 标签
        /// </summary>
        Tag = 1
    }
}
