/*
 * Builds the flat item list a note list view shows for one NoteListParam. BindData stores the
 * param, empties the list, fetches notes from NoteSys for the list type, fills their child counts,
 * sorts them unless the type is Lately, and wraps each one in a ListItemData numbered from 0.
 * Often lists also have the frequently used tags inserted among the notes. ReSort reorders the
 * items already held, using the stored param. ListItemData carries either a note or a tag, plus a
 * selection flag.
 */
using System.Collections.Generic;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Comm;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    public sealed class ListDataProvider
    {
        /// <summary>
        /// Null until the first BindData with a non-null param, so List can return null while
        /// NoteList returns an empty list.
        /// </summary>
        private IList<ListItemData> mData;
        /// <summary>
        /// Assigned in the same call that creates mData, so whenever mData is non-null this is set
        /// too; ReSort depends on that.
        /// </summary>
        private NoteListParam mCurrListParam;

        /// <summary>
        /// 最近XX
        /// </summary>
        public const int LATELY_SUM = 50;
        /// <summary>
        /// Next id to hand out; reset to 0 on every rebuild, so ids run 0..n-1 across notes and
        /// tags together.
        /// </summary>
        private int mId;//viewlist 集合 索引从0 开始

        public NoteListParam getCurrListParam()
        {
            return this.mCurrListParam;
        }
        public IList<ListItemData> List
        {
            get
            {
                return mData;
            }
        }
        /// <summary>
        /// Builds a new list on each read and leaves out tag items.
        /// </summary>
        public IList<Note> NoteList
        {
            get
            {
                IList<Note> result = new List<Note>();
                if (mData == null)
                {
                    return result;
                }
                foreach (var itemData in mData)
                {
                    if (itemData.DataType == emItemDataType.Note)
                    {
                        result.Add(itemData.DataNote);
                    }
                }
                return result;
            }
        }
        public void BindData(NoteListParam param)
        {
            // A null param keeps both the old items and the old param.
            if (param == null)
            {
                return;
            }
            mCurrListParam = param;

            if (mData == null)
            {
                mData = new List<ListItemData>();
            }
            else
            {
                mData.Clear();
            }
            // The list is already emptied here, so the Note and default cases below return with an
            // empty list while the param is still stored.
            mId = 0;
            IList<Note> childs;
            switch (param.ListType)
            {
                case emNoteListType.Folder:
                    childs = NoteSys.GetChilds(param.ListFactor);
                    break;
                case emNoteListType.Tag:
                    childs = new NoteSys().GetByTag(param.ListFactor);
                    break;
                case emNoteListType.Search:
                    childs = new NoteSys().GetBySearchTitleRemark(param.ListFactor);
                    break;
                case emNoteListType.Lately:
                    // Capped at LATELY_SUM notes and left in the order returned, because the sort
                    // below skips Lately.
                    childs = new NoteSys().GetLately(LATELY_SUM);
                    break;
                case emNoteListType.Often:
                    childs = new NoteSys().GetOftenList();
                    break;
                case emNoteListType.Note:
                default:
                    return;
            }
            NoteSys.SetChildsSum(childs, false);
            if (param.ListType != emNoteListType.Lately)
            {
                // Folders keep their manual SortNumber order; other types sort by title or by last
                // edit, as ConfigCenter says.
                childs = NoteHelper.SortData(childs, param.ListType == emNoteListType.Folder ? emOrderField.SortNumber : (ConfigCenter.IsTitleSortField ? emOrderField.Title : emOrderField.LastEdit));
            }
            if (param.ListType == emNoteListType.Often)
            {
                this.BindOftenData(childs);
                return;
            }
            foreach (Note t in childs)
            {
                mData.Add(new ListItemData(mId++, t));
            }
        }
        /// <summary>
        /// Tags go in just before the first folder-type note, or at the end if there is none. With
        /// notes A and B, one folder F and two tags, the ids come out as A=0, B=1, tag1=2, tag2=3,
        /// F=4.
        /// </summary>
        private void BindOftenData(IList<Note> notes)
        {
            bool isAlreadyAddTag = false;//是否已经添加过标签标识;         
            foreach (Note t in notes)
            {
                if (isAlreadyAddTag == false)
                {
                    if (t.NoteType == emNoteType.Folder)
                    {
                        isAlreadyAddTag = true;
                        BindOftenTag();
                    }
                }
                mData.Add(new ListItemData(mId++, t));
            }
            if (isAlreadyAddTag == false)
            {
                BindOftenTag();
            }
        }
        private void BindOftenTag()
        {
            IList<Tag> tags = TagSys.GetOften();
            // With no tags returned, nothing is added and mId is unchanged.
            if (tags == null)
            {
                return;
            }
            foreach (Tag t in tags)
            {
                mData.Add(new ListItemData(mId++, t));
            }
        }
        /// <summary>
        /// 重新排序
        /// </summary>
        public void ReSort()
        {
            if (mData == null)
            {
                return;
            }
            // Only note items are kept; tag items are dropped here and, for Often lists, fetched
            // again from TagSys by BindOftenData.
            IList<Note> cs = new List<Note>();
            foreach (var itemData in mData)
            {
                if (itemData.DataType == emItemDataType.Note)
                {
                    cs.Add(itemData.DataNote);
                }
            }
            cs = NoteHelper.SortData(cs, mCurrListParam.ListType == emNoteListType.Folder ? emOrderField.SortNumber : (ConfigCenter.IsTitleSortField ? emOrderField.Title : emOrderField.LastEdit));

            // Every item is recreated, so IsSelected flags are lost and ids are handed out again
            // from 0.
            mData.Clear();
            mId = 0;
            if (mCurrListParam.ListType == emNoteListType.Often)
            {
                this.BindOftenData(cs);
                return;
            }
            foreach (Note t in cs)
            {
                mData.Add(new ListItemData(mId++, t));
            }
        }
    }

    /// <summary>
    /// Exactly one of DataNote and DataTag is set, chosen by the constructor; DataType tells which
    /// one to read.
    /// </summary>
    public class ListItemData
    {
        private int mId;
        private emItemDataType mType;
        private Note mNote;
        private Tag mTag;
        /// <summary>
        /// View-only state; false on creation and not carried over when the provider rebuilds its
        /// items.
        /// </summary>
        private bool mIsSelected;

        public ListItemData(int id, Note note)
        {
            mId = id;
            mType = emItemDataType.Note;
            mNote = note;
        }
        public ListItemData(int id, Tag tag)
        {
            mId = id;
            mType = emItemDataType.Tag;
            mTag = tag;
        }
        public emItemDataType DataType
        {
            get
            {
                return mType;
            }
        }
        public int Id
        {
            get
            {
                return mId;
            }
        }
        public Note DataNote
        {
            get
            {
                return mNote;
            }
        }
        public Tag DataTag
        {
            get
            {
                return mTag;
            }
        }
        public bool IsSelected
        {
            get
            {
                return mIsSelected;
            }
            set
            {
                mIsSelected = value;
            }
        }
    }//c
}//ns
