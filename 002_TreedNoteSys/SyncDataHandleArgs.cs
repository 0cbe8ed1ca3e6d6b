namespace Selvetix.TreedNote.WinPc.Sys {
    public delegate void SyncDataHandler(SyncDataHandleArgs arg);
}
