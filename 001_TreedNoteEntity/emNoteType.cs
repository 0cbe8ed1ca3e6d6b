namespace Selvetix.TreedNote.WinPc.Entity
{
    /// <summary>
    /// Values are explicit and not consecutive; integer casts depend on Folder being 0 and Note 51.
    /// </summary>
    public enum emNoteType
    {
        /// <summary>
        /// 文件夹
        /// </summary>
        Folder=0,

        /// <summary>
        /// 笔记
        /// </summary>
        Note=51
    }
}
