namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    /// <summary>
    /// 笔记类表类型
    /// </summary>
    public enum emNoteListType
    {
        /// <summary>
        /// 文件夹
        /// </summary>
        Folder = 0,

        /// <summary>
        /// 标签
        /// </summary>
        Tag = 1,

        /// <summary>
        /// 红心
        /// </summary>
        Often = 2,

        /// <summary>
        /// 最近工作
        /// </summary>
        Lately = 3,

        /// <summary>
        /// 笔记探索
        /// </summary>
        Note = 4,

        /// <summary>
        /// 搜索
        /// </summary>
        Search =5
    }
}
