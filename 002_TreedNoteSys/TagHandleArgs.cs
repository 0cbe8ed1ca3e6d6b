/*
 * Wraps a Tag and one of six tag handling kinds in an event-argument object that TagHandler
 * callbacks receive; its constructor takes the tag first, then the kind.
 */
using System;
using Selvetix.TreedNote.WinPc.Entity;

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

    public sealed class TagHandleArgs : EventArgs
    {
        public Tag theTag;
        public emTagHandleType doType;
        public TagHandleArgs(Tag tag, emTagHandleType t)
        {
            theTag = tag;
            doType = t;
        }
    }
}
