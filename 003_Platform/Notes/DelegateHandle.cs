/*
 * Declares two callback signatures, each receiving one argument object and returning nothing.
 */
namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    public delegate void NoteSelectHandler(NoteSelectHandleArgs arg);
    public delegate void NoteAddHandler(NoteAddArgs arg);
}
