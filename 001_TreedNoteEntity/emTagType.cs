namespace Selvetix.TreedNote.WinPc.Entity
{
    /// <summary>
    /// Values are explicit and not consecutive; integer casts depend on Class being 0 and Tag 11.
    /// </summary>
    public enum emTagType
    {
        /// <summary>
        /// 通过一个标签进行分类
        /// </summary>
        Class=0,
        /// <summary>
        /// 用标签进行标记
        /// </summary>
        Tag=11
    }
}
