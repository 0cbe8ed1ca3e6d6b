/*
 * Wraps a Note for tree display, adding a nesting level, expand flag and level image, and derives
 * left padding from the level.
 */
using Selvetix.TreedNote.WinPc.Entity;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    public sealed class NoteTreeData
    {
        public NoteTreeData(Note t)
        {
           mNote = t;
        }
        private Note mNote;

        /// <summary>
        /// Reads straight through the wrapped note, so unlike ToString it needs Note to be
        /// non-null.
        /// </summary>
        public string NoteId
        {
            get 
            {
                return mNote.NoteId;
            }
        }
        public Note Note
        {
            get { return mNote; }
            set { mNote = value; }
        }
        private int mLevel = 1;
        public int Level
        {
            get { return mLevel; }
            set
            {
                mLevel = value;
            }
        }
        /// <summary>
        /// Twenty units per level: the default level 1 gives 20, and level 3 gives 60.
        /// </summary>
        public int PaddingLeft 
        {
            get
            {
                return mLevel * 20;
            }
        }
         private bool isExpand;

         public bool IsExpand
         {
             get { return isExpand; }
             set { isExpand = value; }
         }
        /// <summary>
        /// A missing note yields an empty string rather than null.
        /// </summary>
        public override string ToString()
        {
            if (mNote != null)
            {
                return mNote.Title;
            }
            else 
            {
                return "";
            }
        }
        private System.Drawing.Image levelImage = null;
        public System.Drawing.Image LevelImage
        {
            get { return levelImage; }
            set { levelImage = value; }
        }
    }
}
