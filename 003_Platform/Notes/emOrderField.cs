/*
 * Names three ordering fields with explicit integer values 0 to 2.
 */
namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    public enum emOrderField
    {
        Title = 0,
        LastEdit = 1,
        SortNumber = 2
    }
}
