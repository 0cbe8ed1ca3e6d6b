/*
 * Wraps one navigation entry that stands for a note, a tag or a fixed list kind, and derives its
 * display name and identifier from that kind. Both Name and ID switch on mNodeType: Folder reads
 * the note, Tag reads the tag, and other kinds need neither.
 */
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.WinUI.Notes;

namespace Selvetix.TreedNote.WinPc.WinUI
{
    public class NavNodeClass
    {
        public Note mNote;
        public Tag mTag;
        public emNoteListType mNodeType;

        /// <summary>
        /// Values are stored as given; the type alone decides whether note or tag is read later.
        /// </summary>
        public NavNodeClass(emNoteListType type, Note note, Tag tag)
        {
            mNodeType = type; 
            mNote = note;
            mTag = tag;
        }

        public string Name
        {
            get
            {
                switch (mNodeType)
                {
                    case emNoteListType.Folder:
                        if (mNote != null) return mNote.Title;
                        break;
                    case emNoteListType.Tag:
                        if (mTag != null) return mTag.Name;
                        break;
                    case emNoteListType.Lately:
                        return "最近";
                    case emNoteListType.Often:
                        return "常用.星标";
                }
                // Reached when a Folder or Tag node has a null object, or for an unlisted type.
                return "";
            }
        }

        public string ID
        {
            get
            {
                switch (mNodeType)
                {
                    case emNoteListType.Folder:
                        if (mNote != null) return mNote.NoteId;
                        break;
                    case emNoteListType.Tag:
                        if (mTag != null) return mTag.TagId;
                        break;
                    default:
                        // Other kinds use the enum member's name, e.g. Lately gives "Lately".
                        return mNodeType.ToString();
                }
                // Only reached when a Folder or Tag node has a null object.
                return "";
            }
        }


    }
} 
