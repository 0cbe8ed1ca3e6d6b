/*
 * Holds the record for one file attached to a note: its own id and name, the NoteId of the owning
 * note, an upload flag and two timestamps. Each property only reads or writes its backing field,
 * with no checks or conversion.
 */
using System;

namespace Selvetix.TreedNote.WinPc.Entity
{
    public sealed class Annex
    {
        public const String ATT_ANNEX_TAG = "attAnnex";
        public const String ANNEX_DIR = "/annex/";
        /// <summary>
        /// The string ids and the name start as empty strings rather than null, and the upload flag
        /// starts false. The two DateTime fields hold DateTime.MinValue until they are set.
        /// </summary>
        private String fileId = "";
        private String fileName = "";
        private String noteId = "";
        private bool isUpload = false;
        private DateTime fileLastModify;
        private DateTime createTime;

        public String FileId
        {
            get => this.fileId;

            set => this.fileId = value;
        }

        public String FileName
        {
            get =>this.fileName;

            set => this.fileName = value;
        }

        public String NoteId
        {
            get => this.noteId;

            set => this.noteId = value;
        }

        public bool IsUpload
        {
            get => this.isUpload;

            set => this.isUpload = value;
        }

        public DateTime FileLastModify
        {
            get => this.fileLastModify;

            set => this.fileLastModify = value;
        }

        public DateTime CreateTime
        {
            get => this.createTime;

            set => this.createTime = value;
        }
    }
}
