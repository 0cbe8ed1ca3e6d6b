/*
 * Names what a note list shows: a list type plus a factor string, which is a folder, tag or note
 * id or a search text, depending on the type. ToString and the string constructor round-trip the
 * pair as "type=X;factor=Y", and equality compares both fields. GetName turns the pair into the
 * title shown to the user, looking up folders, tags and notes when needed.
 */
using System;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.Entity;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    /// <summary>
    /// 列表参数
    /// </summary>
    public class NoteListParam : IEquatable<NoteListParam>
    {
        private emNoteListType mType;
        /// <summary>
        /// The parameterless constructor leaves this "0" and the type at the enum's default value.
        /// </summary>
        private string mFactor = "0";

        public NoteListParam()
        {
        }
        public NoteListParam(emNoteListType type, string factor)
        {
            this.mType = type;
            this.mFactor = factor;
        }
        /// <summary>
        /// Parses "type=Folder;factor=12" into Folder and "12". The prefixes are removed by length
        /// and never checked. Null or empty input keeps the defaults.
        /// </summary>
        public NoteListParam(string str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return;
            }
            // A malformed string is silently ignored. Fields set before the failure keep their
            // values: "type=Tag" with no ';' sets the type to Tag, then strs[1] throws and the
            // factor stays "0".
            try
            {
                string[] strs = str.Split(';');
                string typeStr = strs[0].Substring("type=".Length);
                this.mType = (emNoteListType)Enum.Parse(typeof(emNoteListType), typeStr);
                // Only the text up to the second ';' is kept, so a factor containing ';' comes
                // back cut short.
                mFactor = strs[1].Substring("factor=".Length);
            }
            catch
            {
            }
        }

        public emNoteListType ListType
        {
            get
            {
                return this.mType;
            }
            set
            {
                this.mType = value;
            }
        }
        public string ListFactor
        {
            get
            {
                return this.mFactor;
            }
            set
            {
                this.mFactor = value;
            }
        }

        /// <summary>
        /// 给客户端看
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            switch (this.mType)
            {
                case emNoteListType.Folder:
                    // The root folder gets the fixed root name without a lookup.
                    if (mFactor == Note.NOTE_ROOT_ID)
                    {
                        return NoteHelper.ROOT_NAME;
                    }
                    else
                    {
                        Note t = NoteSys.GetBase(this.mFactor);
                        if (t != null)
                        {
                            return t.Title;
                        }
                        else
                        {
                            // Shown when the folder id no longer loads, for example after
                            // deletion.
                            return "无此数据，可能已删除";
                        }
                    }
                case emNoteListType.Tag:
                    Tag tag = TagSys.GetByTagIdFromCache(this.mFactor);
                    if (tag != null)
                    {
                        return "标签:" + tag.Name;
                    }
                    else
                    {
                        return "无此数据，可能已删除";
                    }
                case emNoteListType.Often:
                    return "常用.星标";
                case emNoteListType.Lately:
                    return "最近" + ListDataProvider.LATELY_SUM.ToString();
                case emNoteListType.Search:
                    return "搜索:" + this.mFactor;
                case emNoteListType.Note:
                    Note t2 = NoteSys.GetBase(this.mFactor);
                    if (t2 != null)
                    {
                        return t2.Title;
                    }
                    // A Note-type factor that no longer loads falls through to the empty name.
                    break;
            }
            return "";
        }


        #region Equals & ToString

        public bool Equals(NoteListParam other)
        {
            if (other == null)
            {
                return false;
            }
            // With no == overload on this class, this is a reference check, used as a shortcut
            // before the field comparison.
            if (this == other)
            {
                return true;
            }
            // Factors are compared as ordinal strings, so "1" and "01" differ.
            return this.ListType == other.ListType && this.ListFactor == other.ListFactor;
        }

        public override int GetHashCode()
        {
            // Combines the same two fields Equals compares, so equal params hash the same.
            return this.ListType.GetHashCode() ^ this.ListFactor.GetHashCode();
        }

        public override string ToString()
        {
            // The exact format the string constructor parses back.
            return "type=" + this.ListType.ToString() + ";factor=" + this.ListFactor;
        }
        #endregion
    }


}
