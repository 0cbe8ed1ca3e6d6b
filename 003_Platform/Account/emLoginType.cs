/*
 * Defines four named login cases with explicit integer values 0 through 3.
 */
namespace Selvetix.TreedNote.WinPc.WinUI.Account
{
    /// <summary>
    /// 登陆类型
    /// </summary>
    public enum emLoginType
    {
        Click = 0,
        VerifyErr = 1,
        AutoRun = 2,
        Cancel = 3,
    }
}
