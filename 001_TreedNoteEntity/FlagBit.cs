namespace Selvetix.TreedNote.WinPc.Entity
{
    /// <summary>
    /// Each value is a single distinct bit, so flags can be combined and tested separately.
    /// </summary>
    public static class FlagBit
    {
        /// <summary>
        /// 语音
        /// </summary>
        public static short SPEECH = 0x01;

        /// <summary>
        /// 备注
        /// </summary>
        public static short REMARK = 0x04;
    }
}
