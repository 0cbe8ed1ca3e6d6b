/*
 * Represents one node of the note tree, either a folder or a note. It is linked to its parent by
 * ParentId and to its child nodes and tags through lazily created lists. Display state is kept in
 * a short bitmask whose bits are named in FlagBit and toggled by the HasSpeech and HasBody method
 * pairs. Two notes are equal when their NoteId strings match, and the hash uses the same id, so
 * collections treat copies of one note as the same item.
 */
using System;
using System.Collections.Generic;

namespace Selvetix.TreedNote.WinPc.Entity
{
    public class Note : IEquatable<Note>
    {
        /// <summary>
        /// A ParentId equal to this value marks a top-level note, and HasParent compares against
        /// it.
        /// </summary>
        public const String NOTE_ROOT_ID = "0";
        private String noteId = "";
        private String parentId = "";
        /// <summary>
        /// Unlike the other strings, the title has no default and stays null until it is set.
        /// </summary>
        private String title;
        private String body = "";
        private emNoteType noteType = emNoteType.Note;
        private bool isOften = false;
        private bool isDel = false;
        private bool isEncrypt = false;
        private bool isSetAnnexPath = true;
        private String tags = "";
        private double sortNumber = 100;
        /// <summary>
        /// Bitmask of FlagBit values. The Flag property, GetFlag and SetFlag all read and write
        /// this same field.
        /// </summary>
        private short flag = 0;
        private short level = 1;
        private DateTime lastEditTime;
        private DateTime lastModify;
        private DateTime createTime;
        /// <summary>
        /// A stored count only; nothing in this class keeps it in step with the childs list.
        /// </summary>
        private int childSum = 0;
        private IList<Tag> tagList;
        private IList<Note> childs;

        public String NoteId
        {
            get => this.noteId;

            set => this.noteId = value;
        }
        public String ParentId
        {
            get => this.parentId;

            set => this.parentId = value;
        }

        public String Title
        {
            get => this.title;

            set => this.title = value;
        }

        public String Body
        {
            get => this.body;

            set => this.body = value;
        }

        public emNoteType NoteType
        {
            get => this.noteType;

            set => this.noteType = value;
        }

        public bool IsOften
        {
            get => this.isOften;

            set => this.isOften = value;
        }

        public bool IsDel
        {
            get => this.isDel;

            set => this.isDel = value;
        }

        public bool IsEncrypt
        {
            get => this.isEncrypt;

            set => this.isEncrypt = value;
        }

        public bool IsSetAnnexPath
        {
            get => this.isSetAnnexPath;

            set => this.isSetAnnexPath = value;
        }

        public String Tags
        {
            get => this.tags;

            set => this.tags = value;
        }

        public double SortNumber
        {
            get => this.sortNumber;

            set => this.sortNumber = value;
        }

        public short Flag
        {
            get => this.flag;

            set => this.flag = value;
        }

        public short Level
        {
            get => this.level;

            set => this.level = value;
        }

        public DateTime LastEditTime
        {
            get => this.lastEditTime;

            set => this.lastEditTime = value;
        }

        public DateTime LastModify
        {
            get => this.lastModify;

            set => this.lastModify = value;
        }

        public DateTime CreateTime
        {
            get => this.createTime;

            set => this.createTime = value;
        }

        public int ChildSum
        {
            get => this.childSum;

            set => this.childSum = value;
        }

        /// <summary>
        /// Creates an empty list on the first call and returns the same instance afterwards, so
        /// callers may add to it directly.
        /// </summary>
        public IList<Tag> GetTagList()
        {
            if (tagList == null)
                tagList = new List<Tag>();
            return tagList;
        }

        public void SetTagList(IList<Tag> tagList)
        {
            this.tagList = tagList;
        }

        /// <summary>
        /// ParentId must not be null, or the Equals call throws.
        /// </summary>
        public bool HasParent()
        {
            return !this.ParentId.Equals(NOTE_ROOT_ID);
        }

        public IList<Note> GetChilds()
        {
            if (childs == null)
                childs = new List<Note>();
            return childs;
        }

        public void SetChilds(IList<Note> notes)
        {
            childs = notes;
        }

        /// <summary>
        /// Copies every scalar field but not the tag or child lists. The clone's lists start null,
        /// and GetTagList or GetChilds gives it fresh empty ones.
        /// </summary>
        public Note Clone()
        {
            Note note = new Note();
            note.NoteId = this.noteId;
            note.ParentId = this.parentId;
            note.Title = this.title;
            note.Body = this.body;
            note.Level = this.level;
            note.Tags = this.tags;
            note.Flag = this.Flag;
            note.IsDel = isDel;
            note.IsEncrypt = isEncrypt;
            note.IsOften = isOften;
            note.IsSetAnnexPath = isSetAnnexPath;
            note.LastEditTime = lastEditTime;
            note.LastModify = lastModify;
            note.CreateTime = createTime;
            note.SortNumber = sortNumber;
            note.NoteType = noteType;
            note.ChildSum = childSum;
            return note;
        }

        #region 标记
        public short GetFlag()
        {
            return flag;
        }

        public void SetFlag(short value)
        {
            flag = value;
        }
        public bool HasSpeech()
        {
            return (FlagBit.SPEECH & GetFlag()) > 0;
        }

        /// <summary>
        /// Sets or clears only the speech bit and keeps all other bits: with flag 4, true gives 5,
        /// and false then gives 4 again.
        /// </summary>
        public void SetHasSpeech(bool hasSpeech)
        {
            if (hasSpeech)
                flag = (short)(flag | FlagBit.SPEECH);
            else
                flag = (short)(flag & (~FlagBit.SPEECH));
        }

        /// <summary>
        /// Reads the bit named REMARK, so a body is reported only after SetHasBody(true), not from
        /// the Body text.
        /// </summary>
        public bool HasBody()
        {
            return (FlagBit.REMARK & Flag) > 0;
        }

        public void SetHasBody(bool hasRemark)
        {
            // Example: flag 5 with false gives 5 & ~4 = 1. The short cast is needed because the
            // bitwise operators yield int.
            if (hasRemark)
                flag = (short)(flag | FlagBit.REMARK);
            else
                flag = (short)(flag & (~FlagBit.REMARK));
        }
        #endregion

        /// <summary>
        /// The null and same-instance checks come first. Otherwise the NoteId strings are compared
        /// ordinally, so ids that differ only in case are different notes.
        /// </summary>
        public bool Equals(Note other)
        {
            if (Object.ReferenceEquals(other, null))
                return false;

            if (Object.ReferenceEquals(this, other))
                return true;

            return this.NoteId.Equals(other.NoteId);
        }

        /// <summary>
        /// Uses the same NoteId as Equals, so hash-based collections stay consistent with equality.
        /// </summary>
        public override int GetHashCode()
        {
            return this.NoteId.GetHashCode();
        }
    }
}
