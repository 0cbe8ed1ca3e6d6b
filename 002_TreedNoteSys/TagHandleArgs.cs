namespace Selvetix.TreedNote.WinPc.Sys {
    public enum emTagHandleType { 
        Add, 
        Edit, 
        Del, 
        Sort, 
        Marge, 
        SetParent, 
    }
    public delegate void TagHandler(TagHandleArgs arg);
}
