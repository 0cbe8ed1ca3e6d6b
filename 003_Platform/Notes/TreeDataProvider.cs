using System.Collections.Generic;
using System.Text;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    public sealed class TreeDataProvider
    {
        private IList<NoteTreeData> mData;
        private Note mNote;//当前打开的笔记
        /// <summary>
        /// Expanded IDs, stored with a comma before and after each one, e.g. ",5,12,". Lookups
        /// search for ",id," so that ",2," never matches inside ",12,".
        /// </summary>
        private string mExpandIds = ",";//展开的笔记ID，逗号分隔

        public IList<NoteTreeData> List
        {
            get
            {
                return mData;
            }
        }

        /// <summary>
        /// 绑定笔记：第一行为笔记本身，其下为按展开状态排列的子孙
        /// </summary>
        /// <param name="note"></param>
        public void BindData(Note note)
        {
            if (note == null)
            {
                return;
            }
            mNote = note;
            NoteSys.GetDescendantsTree(mNote);
            mExpandIds = ConfigSys.GetNoteTreeStatus(mNote.NoteId);
            BuildList();
        }

        /// <summary>
        /// 全部展开/全部折叠：有未展开的则全部展开，否则全部折叠
        /// </summary>
        public void ToogleAll()
        {
            bool isExpandAll = false;
            // Checks only visible rows. If any visible row can still expand, expand everything;
            // otherwise the list collapses to ",".
            foreach (NoteTreeData item in mData)
            {
                if (!item.IsExpand && item.Note.GetChilds().Count > 0)
                {
                    isExpandAll = true;
                    break;
                }
            }
            StringBuilder sb = new StringBuilder(",");
            if (isExpandAll)
            {
                GetParentIds(mNote, sb);
            }
            SetExpandIds(sb.ToString());
            BuildList();
        }

        /// <summary>
        /// 展开/折叠一项
        /// </summary>
        /// <param name="item"></param>
        public void ToggleItem(NoteTreeData item)
        {
            if (item.IsExpand)
            {
                // Replacing ",id," with "," keeps the commas around the remaining IDs.
                SetExpandIds(mExpandIds.Replace("," + item.NoteId + ",", ","));
            }
            else
            {
                // mExpandIds always ends with a comma, so appending "id," keeps the format.
                SetExpandIds(mExpandIds + item.NoteId + ",");
            }
            BuildList();
        }

        /// <summary>
        /// 拖动时折叠：移除该行下的子孙行，不改变保存的展开状态
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns>移除的行数</returns>
        public int Collapse(int rowIndex)
        {
            // Works on mData only; the saved state is untouched and the next BuildList brings the
            // rows back. rowIndex must be a valid row.
            NoteTreeData item = mData[rowIndex];
            int num = 0;
            while (rowIndex + 1 < mData.Count && mData[rowIndex + 1].Level > item.Level)
            {
                mData.RemoveAt(rowIndex + 1);
                num++;
            }
            return num;
        }

        /// <summary>
        /// Reuses the same list instance, so a reference taken from List stays current. mNote must
        /// already be set by BindData.
        /// </summary>
        private void BuildList()
        {
            if (mData == null)
            {
                mData = new List<NoteTreeData>();
            }
            else
            {
                mData.Clear();
            }
            // The bound note is always row 0 and always expanded. Row Level counts from it (0, 1,
            // 2…).
            NoteTreeData root = new NoteTreeData(mNote);
            root.Level = 0;
            root.IsExpand = true;
            // The image follows the note's own Level, not the row Level. Levels other than 2–5 get
            // lev1.
            root.LevelImage = GetLevelImage(mNote.Level);
            mData.Add(root);
            AddChilds(mNote, 1);
        }

        private void AddChilds(Note parent, int level)
        {
            foreach (Note n in parent.GetChilds())
            {
                NoteTreeData data = new NoteTreeData(n);
                data.Level = level;
                // Only notes with children can be expanded. Stored IDs of notes that are now
                // leaves are ignored.
                data.IsExpand = n.GetChilds().Count > 0 && mExpandIds.Contains("," + n.NoteId + ",");
                data.LevelImage = GetLevelImage(n.Level);
                mData.Add(data);
                if (data.IsExpand)
                {
                    AddChilds(n, level + 1);
                }
            }
        }

        /// <summary>
        /// 有下级的子孙ID
        /// </summary>
        private void GetParentIds(Note parent, StringBuilder sb)
        {
            foreach (Note n in parent.GetChilds())
            {
                if (n.GetChilds().Count > 0)
                {
                    sb.Append(n.NoteId).Append(',');
                    GetParentIds(n, sb);
                }
            }
        }

        private void SetExpandIds(string ids)
        {
            mExpandIds = ids;
            ConfigSys.SetNoteTreeStatus(mNote.NoteId, ids);
        }

        private System.Drawing.Image GetLevelImage(int lev)
        {
            switch (lev)
            {
                case 2:
                    return Properties.Resources.lev2;
                case 3:
                    return Properties.Resources.lev3;
                case 4:
                    return Properties.Resources.lev4;
                case 5:
                    return Properties.Resources.lev5;
                default:
                    return Properties.Resources.lev1;
            }
        }
    }
}
