/*
 * Holds all tags as an in-memory tree under a synthetic root. The tree is built on first demand
 * from TagDao with double-checked locking, then filled with per-tag note counts. Lookups and the
 * level, child and often-used queries walk this tree recursively. Each change goes to TagDao
 * first; the cache field is then set to null so the next read rebuilds the whole tree, and the
 * static TagHandled event is raised. Add, edit, rename and sort refuse case-insensitive duplicate
 * sibling names, and edit, merge and sort refuse targets lying under the tag being moved,
 * returning negative codes.
 */
using Selvetix.TreedNote.WinPc.Entity;
using System;
using System.Collections.Generic;

namespace Selvetix.TreedNote.WinPc.Sys
{
    public sealed class TagSys
    {
        /// <summary>
        /// Raised on the calling thread after a change is written, carrying the changed tag, or
        /// null for a delete.
        /// </summary>
        public static event TagHandler TagHandled;

        private static readonly object lockRoot = new object();
        /// <summary>
        /// Marked volatile so the unlocked null check in GetTagCache sees the latest assignment;
        /// null means the tree must be rebuilt.
        /// </summary>
        private static volatile Tag tagCache = null;

        public static Tag GetTagCache()
        {
            // The outer check skips the lock once the tree exists; the inner check stops a thread
            // that waited on the lock from building the tree again.
            if (tagCache == null)
            {
                lock (lockRoot)
                {
                    if (tagCache == null)
                    {
                        (new TagSys()).BuildCache();
                    }
                }
            }
            return tagCache;
        }
        private void BuildCache()
        {
            tagCache = null;
            // tagCache is assigned before the tree is filled, so the GetTagCache call inside
            // SetTagCacheNoteSum below returns this root instead of starting another build.
            tagCache = new Tag();
            tagCache.TagId = Tag.TAG_ROOT_ID;
            tagCache.ParentId = "";
            tagCache.Name = "root";
            tagCache.FullName = "";
            IList<Tag> all = new DBAccess.TagDao().GetAll();
            // Times are converted before the tree is built, so every cached tag holds software
            // time rather than UTC.
            foreach (Tag t in all)
            {
                SetTimeToSys(t);
            }
            BuildTagCache(tagCache, all);
            SetTagCacheNoteSum();
        }
        /// <summary>
        /// Attaches to parentTag every tag whose ParentId equals its id, in list order, then
        /// recurses into each child. The whole list is scanned once per tag in the tree.
        /// </summary>
        private void BuildTagCache(Tag parentTag, IList<Tag> all)
        {
            if (parentTag == null)
            {
                return;
            }
            IList<Tag> childs = new List<Tag>();
            string id = parentTag.TagId;
            foreach (Tag t in all)
            {
                if (t.ParentId.Equals(id))
                {
                    childs.Add(t);
                }
            }
            foreach (Tag t in childs)
            {
                // FullName is the dot-joined path of names from the top level down. Because the
                // root's FullName is empty, a top-level "Work" keeps "Work", and its child "Ideas"
                // becomes "Work.Ideas".
                t.FullName = parentTag.FullName == "" ? t.Name : parentTag.FullName + "." + t.Name;

                parentTag.GetChilds().Add(t);
                BuildTagCache(t, all);
            }

        }
        public static void SetTagCacheNull()
        {
            tagCache = null;
        }
        public static Tag GetByTagIdFromCache(string tagId)
        {
            return GetByTagId(GetTagCache(), tagId);
        }
        /// <summary>
        /// Depth-first search from t, t itself included; returns null when no tag in the subtree
        /// has the id.
        /// </summary>
        private static Tag GetByTagId(Tag t, string tagId)
        {
            if (t == null)
            {
                return null;
            }
            if (t.TagId.Equals(tagId))
            {
                return t;
            }
            IList<Tag> childs = t.GetChilds();
            foreach (Tag child in childs)
            {
                Tag tmp = GetByTagId(child, tagId);
                if (tmp != null)
                {
                    return tmp;
                }
            }
            return null;
        }
        public static bool HasChild(string tagId)
        {
            Tag t = GetByTagIdFromCache(tagId);
            if (t == null)
            {
                return false;
            }
            return t.GetChilds().Count > 0;
        }
        public static bool HasChildClass(string tagId)
        {
            // The root is treated as having no class children, whatever it contains.
            if (tagId.Equals(Tag.TAG_ROOT_ID))
            {
                return false;
            }
            Tag t = GetByTagIdFromCache(tagId);
            if (t == null)
            {
                return false;
            }
            foreach (Tag n in t.GetChilds())
            {
                if (n.TagType == emTagType.Class)
                {
                    return true;
                }
            }
            return false;
        }
        public static int GetLevel(string tagId)
        {
            if (tagId.Equals(Tag.TAG_ROOT_ID))
            {
                return 0;
            }

            return Getlevel(GetByTagIdFromCache(tagId), 0);
        }
        /// <summary>
        /// Counts steps up to the top level, so a direct child of the root is level 0. For C under
        /// B under A under the root, Getlevel(C,0) moves to B with 1, then to A with 2; A's parent
        /// is the root, so the result is 2. An id missing from the cache also yields 0.
        /// </summary>
        private static int Getlevel(Tag n, int lev)
        {
            if (n == null || n.ParentId.Equals(Tag.TAG_ROOT_ID))
            {
                return lev;
            }
            return Getlevel(GetByTagIdFromCache(n.ParentId), lev + 1);
        }
        public static IList<Tag> GetOften()
        {
            IList<Tag> ls = new List<Tag>();
            GetOften(GetTagCache(), ls);
            return ls;
        }
        /// <summary>
        /// Pre-order walk that collects IsOften tags; the root itself is never checked.
        /// </summary>
        private static void GetOften(Tag parent, IList<Tag> ls)
        {
            if (parent == null)
            {
                return;
            }
            IList<Tag> childs = parent.GetChilds();
            foreach (Tag t in childs)
            {
                if (t.IsOften)
                {
                    ls.Add(t);
                }
                GetOften(t, ls);
            }
        }
        public static void SetTagCacheNoteSum()
        {
            Tag parent = GetTagCache();
            Dictionary<string, int> sumDic = DBAccess.NoteDao.GetAllTagNoteSum();
            SetTagCacheNoteSum(parent, sumDic);
        }
        /// <summary>
        /// Tags with no entry in sumDic get 0; the root's own NoteSum is not set.
        /// </summary>
        private static void SetTagCacheNoteSum(Tag parentTag, Dictionary<string, int> sumDic)
        {
            if (parentTag == null)
            {
                return;
            }

            IList<Tag> childs = parentTag.GetChilds();
            foreach (Tag t in childs)
            {
                if (sumDic.ContainsKey(t.TagId))
                {
                    t.NoteSum = sumDic[t.TagId];
                }
                else
                {
                    t.NoteSum = 0;
                }

                SetTagCacheNoteSum(t, sumDic);
            }
        }


        public IList<Tag> GetByNote(string noteId)
        {
            IList<Tag> ls = (new DBAccess.TagDao()).GetByNote(noteId);
            // A null result from the DAO is passed through; otherwise each tag's times are
            // converted from UTC.
            if (ls == null)
            {
                return null;
            }
            foreach (Tag t in ls)
            {
                SetTimeToSys(t);
            }
            return ls;
        }



        /// <summary>
        /// Looks only among the cached children of t's parent, comparing names case-insensitively
        /// and skipping the tag with t's own id, so a tag never clashes with itself. Returns a
        /// clone of the first clash, or null when there is none or the parent is not cached.
        /// </summary>
        private Tag GetSameNameBrothers(Tag t)
        {
            Tag parent = GetByTagIdFromCache(t.ParentId);
            if (parent == null)
            {
                return null;
            }
            foreach (Tag tag in parent.GetChilds())
            {
                if (tag.Name.Equals(t.Name, StringComparison.OrdinalIgnoreCase) && !tag.TagId.Equals(t.TagId))
                {
                    return tag.Clone();
                }
            }
            return null;
        }
        //1==success,-1==fail,-2==同名,-3==para error,-4==parentId not exist
        public int AddTag(Tag t)
        {
            if (t == null)
            {
                return -3;
            }
            if (string.IsNullOrEmpty(t.ParentId))
            {
                t.ParentId = Tag.TAG_ROOT_ID;
            }
            Tag tParent = GetByTagIdFromCache(t.ParentId);
            if (tParent == null)
            {
                return -4;
            }

            if (GetSameNameBrothers(t) != null)
            {
                return -2;
            }

            t.TagId = ConfigSys.GetGuid();
            DateTime now = DateTimeSys.ToUtcTime(DateTime.Now);
            t.CreateTime = now;
            t.LastModify = now;
            // Places the new tag after the last cached sibling. A last sibling at 48 gives 64, a
            // fractional 40.5 is cut to 40 by the int cast and gives 56, and no siblings gives 16.
            t.SortNumber = tParent.GetChilds() == null || tParent.GetChilds().Count < 1 ? 16 : (int)tParent.GetChilds()[tParent.GetChilds().Count - 1].SortNumber + 16;
            bool b = (new DBAccess.TagDao()).AddTag(t);
            if (!b)
            {
                return -1;
            }
            // The cached parent gains the tag, but the cache is dropped right after, so the next
            // read rebuilds from the database.
            tParent.GetChilds().Add(t);
            tagCache = null;
            NotifyListeners(new TagHandleArgs(t, emTagHandleType.Add));
            return 1;
        }
        public bool DelCoverChilds(Tag t)
        {
            bool result = (new DBAccess.TagDao()).DelCoverChilds(t);
            if (result)
            {
                tagCache = null;
                NotifyListeners(new TagHandleArgs(null, emTagHandleType.Del));
            }
            return result;
        }

        //1==success,-1==fail,-2==名字不能重复,-3-===parameterError
        public int Edit(Tag newTag, Tag oldTag)
        {
            if (newTag == null || oldTag == null)
            {
                return -3;
            }
            newTag.TagId = oldTag.TagId;    //为了查同名方便


            if (GetSameNameBrothers(newTag) != null)
            {
                return -2;
            }
            // Returns -4 when the new parent is the tag itself or lies anywhere below it in the
            // cached tree, since the branch would then become its own ancestor.
            if (newTag.ParentId == newTag.TagId || IsChilder(newTag.ParentId, GetByTagId(GetTagCache(), oldTag.TagId)))
            {
                return -4;
            }

            bool isOk = (new DBAccess.TagDao()).Edit(newTag, oldTag);
            if (isOk)
            {
                tagCache = null;
                NotifyListeners(new TagHandleArgs(newTag, emTagHandleType.Edit));
            }
            return (isOk ? 1 : -1);
        }

        //1==success,-1==fail,-2==名字不能重复,-3-===parameterError
        public int Rename(Tag t, string oldName)
        {
            if (t == null || string.IsNullOrEmpty(oldName))
            {
                return -3;
            }

            if (GetSameNameBrothers(t) != null)
            {
                return -2;
            }

            bool isOk = (new DBAccess.TagDao()).Rename(t, oldName);
            if (isOk)
            {
                tagCache = null;
                NotifyListeners(new TagHandleArgs(t, emTagHandleType.Edit));
            }
            return (isOk ? 1 : -1);
        }

        public bool SetParent(Tag tag, string parentId)
        {
            if (tag == null)
            {
                return false;
            }
            if (parentId == null)
            {
                parentId = Tag.TAG_ROOT_ID;
            }

            // GetChildMaxSortNumber yields the last cached child's number, or 100 for a missing or
            // childless parent, so a tag moved under an empty parent gets 116.
            tag.SortNumber = GetChildMaxSortNumber(parentId) + 16;
            tag.ParentId = parentId;
            (new DBAccess.TagDao()).SetParent(tag, parentId);

            // For any non-null tag, the cache is cleared, listeners are notified and true is
            // returned.
            tagCache = null;
            NotifyListeners(new TagHandleArgs(tag, emTagHandleType.SetParent));

            return true;
        }
        private double GetChildMaxSortNumber(string tagId)
        {
            Tag parent = GetByTagIdFromCache(tagId);
            if (parent == null)
            {
                return 100;
            }
            IList<Tag> tChilds = parent.GetChilds();
            if (tChilds.Count == 0)
            {
                return 100;
            }
            return tChilds[tChilds.Count - 1].SortNumber;
        }

        public int Marge(Tag t, Tag targetTag)
        {
            if (t == null || targetTag == null)
            {
                return -3;
            }
            // Merging a tag into itself returns -2; merging it into one of its own descendants
            // returns -4.
            if (t.TagId == targetTag.TagId)
            {
                return -2;
            }

            if (IsChilder(targetTag.TagId, GetByTagId(GetTagCache(), t.TagId)))
            {
                return -4;
            }

            bool isOk = (new DBAccess.TagDao()).MargeTag(t, targetTag);
            if (isOk)
            {
                tagCache = null;
                NotifyListeners(new TagHandleArgs(targetTag, emTagHandleType.Marge));
            }
            return (isOk ? 1 : -1);
        }

        /// <summary>
        /// 如果有同名，返回-2
        /// </summary>
        public int SetSort(Tag tag, Tag targetTag, bool isLast)
        {
            // Returns -4 when targetTag lies anywhere below tag, since taking targetTag's parent
            // would put tag inside its own subtree.
            if (IsChilder(targetTag.TagId, GetByTagId(GetTagCache(), tag.TagId)))
            {
                return -4;
            }

            // The siblings are the cached children of targetTag's parent, in cache order. A
            // same-named sibling other than tag itself stops the move with -2.
            IList<Tag> ls = GetByTagId(tagCache, targetTag.ParentId).GetChilds();
            foreach (Tag t in ls)
            {
                if (t.TagId != tag.TagId && t.Name.Equals(tag.Name, StringComparison.OrdinalIgnoreCase))
                {
                    return -2;
                }
            }

            // Unless renumbering is needed, others stays null and only tag's new SortNumber and
            // ParentId are written.
            List<Tag> others = null;
            if (isLast)
            {
                tag.SortNumber = targetTag.SortNumber + 10;
            }
            else
            {
                int ptr = ls.IndexOf(targetTag);
                // When targetTag is first in the list, or IndexOf finds no match, tag goes just
                // before it at one less.
                if (ptr < 1)
                {
                    tag.SortNumber = targetTag.SortNumber - 1;
                }
                else
                {
                    double preNumber = ls[ptr - 1].SortNumber;
                    double number = targetTag.SortNumber;
                    double delta = number - preNumber;
                    // Equal neighbours leave no gap, so the target and every later sibling except
                    // tag are renumbered one apart. For example, previous 32, target 32 and next
                    // 48 become 32, 33 and 34; with delta set to 1, tag gets 32.5. The renumbered
                    // tags go to SetSort as others.
                    if (delta == 0)
                    {
                        //出现了重复，为了保证一致，需重排序
                        double currNumber = number;
                        others = new List<Tag>();
                        for (int i = ptr; i < ls.Count; i++)
                        {
                            Tag t = ls[i];
                            if (t.TagId == tag.TagId)
                            {
                                continue;
                            }
                            t.SortNumber = currNumber = currNumber + 1;
                            others.Add(t);
                        }
                        delta = 1;
                    }
                    // Otherwise tag takes the midpoint between the previous sibling and the
                    // target: 32 and 48 give 40.
                    tag.SortNumber = preNumber + delta / 2;
                }
            }
            tag.ParentId = targetTag.ParentId;
            (new DBAccess.TagDao()).SetSort(tag, others);

            tagCache = null;
            NotifyListeners(new TagHandleArgs(tag, emTagHandleType.Sort));
            return 1;
        }

        private static void NotifyListeners(TagHandleArgs args)
        {
            if (TagHandled != null)
            {
                TagHandled(args);
            }
        }

        /// <summary>
        /// Searches only t's descendants, not t itself, for tagId; t must not be null.
        /// </summary>
        public static bool IsChilder(string tagId, Tag t)
        {
            IList<Tag> childs = t.GetChilds();
            foreach (Tag c in childs)
            {
                if (c.TagId == tagId)
                {
                    return true;
                }
                if (IsChilder(tagId, c))
                {
                    return true;
                }
            }
            return false;
        }

        private void SetTimeToSys(Tag t)
        {
            if (t == null)
            {
                return;
            }
            t.CreateTime = DateTimeSys.UtcToSoftwareTime(t.CreateTime);
            t.LastModify = DateTimeSys.UtcToSoftwareTime(t.LastModify);
        }
    }
}
