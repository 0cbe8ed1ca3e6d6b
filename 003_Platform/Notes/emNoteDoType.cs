namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    /// <summary>
    /// 笔记编辑类型
    /// </summary>
    public enum emNoteDoType
    {
        /// <summary>
        /// 添加下级（新笔记窗口的初始状态）
        /// </summary>
        AddChild = 0,

        /// <summary>
        /// 编辑
        /// </summary>
        Edit = 1,

        /// <summary>
        /// 在上方添加同级
        /// </summary>
        AddAbove = 2,

        /// <summary>
        /// 在下方添加同级
        /// </summary>
        AddBelow = 3,

        /// <summary>
        /// 合并
        /// </summary>
        Merge = 4,

        /// <summary>
        /// 拷贝为一
        /// </summary>
        CopyToOne = 5
    }
}
