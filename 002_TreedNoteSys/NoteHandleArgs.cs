/*
 * Lists the kinds of folder, note and tag-count handling an event can report, and wraps one of
 * those kinds together with the affected Note in an event-argument object that NoteHandler
 * callbacks receive.
 */
using Selvetix.TreedNote.WinPc.Entity;

namespace Selvetix.TreedNote.WinPc.Sys {
    public enum emNoteHandleType { 
        FolderAdd,
        FolderEdit, 
        FolderToRecycle, 
        FolderSetParent, 
        FolderSort, 

        NoteAdd,
        NoteEdit,  
        NoteToRecycle, 
        RestoreRecycle,
        ClearRecycle, 
        Del, 
        NoteSetParent, 
        NoteSort, 
        SetOften,  
        SetTag, 
        SetLevel, 
        SetEncrypt, 
        Merge, 

        FolderOrTagNoteSumChange, 
        NoteOrTagNoteSumChange,
        ReDownLoadAnnexs,
    }
    public sealed class NoteHandleArgs : System.EventArgs {
        public Note mNote;     public emNoteHandleType handleType;
        /// <summary>
        /// The handling kind comes before the note here, the reverse of the TagHandleArgs
        /// constructor's order.
        /// </summary>
        public NoteHandleArgs( emNoteHandleType doType, Note note) {
            mNote = note;  handleType = doType;
        }
    }
    public delegate void NoteHandler(NoteHandleArgs arg);
}
