using System;

namespace Selvetix.TreedNote.WinPc.Sys {
    public delegate void SyncDataHandler(SyncDataHandleArgs arg);

    /// <summary>
    /// 同步数据返回事件参数
    /// v1.5启用.ReturnCode- 0 成功 -1 未知错误 -2 联系不上服务器 -3 本地数据错误
    /// -21 服务器故障 -22 服务器返回数据错误 -23 用户已改变 -101 用户取消
    /// </summary>
    public sealed class SyncDataHandleArgs : EventArgs
    {
        /// <summary>
        /// v1.5启用
        /// </summary>
        public int ReturnCode;
        public bool Success;
        public string Message;
        public bool IsEnd;

        /// <summary>
        /// Argument order differs from field order. IsEnd is true only on the last page of a
        /// successful sync.
        /// </summary>
        public SyncDataHandleArgs(bool success, bool isEnd, int returnCode, string msg)
        {
            this.Success = success;
            this.IsEnd = isEnd;
            this.Message = msg;
            this.ReturnCode = returnCode;
        }
    }
}
