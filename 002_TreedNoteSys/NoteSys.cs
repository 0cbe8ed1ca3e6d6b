/*
 * Provides the note and folder operations of the note tree by checking and preparing Note
 * entities, passing them to NoteDao for storage, then refreshing in-memory state and notifying
 * subscribers. Folders are also kept in a static tree cache built recursively from NoteDao; any
 * change to folders clears the cache, and the next GetFolderCache call rebuilds it. Times are
 * stored in UTC and converted to software time by SetTimeToSys whenever notes are read. Each
 * successful change ends with NotifyListeners raising NoteHandled with an emNoteHandleType telling
 * subscribers what changed, and tag counts in TagSys are refreshed where tags or membership
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Selvetix.TreedNote.WinPc.DBAccess;
using Selvetix.TreedNote.WinPc.Entity;

namespace Selvetix.TreedNote.WinPc.Sys
{
    public class NoteSys
    {

        /// <summary>
        /// Gap left between the SortNumber values of neighbouring siblings, so that a later
        /// insertion can take the midpoint between two of them without renumbering the rest; for
        /// example, siblings at 16 and 32 leave room for 24.
        /// </summary>
        public const int SORT_NUMBER_STEP = 16;

        #region Event 监听

        /// <summary>
        /// Backing delegate for NoteHandled; NotifyListeners invokes it, and it is static, so
        /// subscribers hear about changes made by every NoteSys instance.
        /// </summary>
        private static NoteHandler HandleListener;
        public static event NoteHandler NoteHandled
        {
            // Subscribes without a lock: it builds the combined delegate from a snapshot, and
            // CompareExchange stores it only if HandleListener still equals that snapshot; if
            // another thread changed it in between, the loop retries with the newer value, so no
            // subscription is lost.
            add
            {
                NoteHandler original;
                NoteHandler current = HandleListener;
                do
                {
                    original = current;
                    NoteHandler updated = (NoteHandler)Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange<NoteHandler>(ref HandleListener, updated, original);
                }
                while (current != original);
            }
            // Same retry loop as add, using Delegate.Remove, so an unsubscribe that races with
            // another add or remove is applied to the latest delegate list.
            remove
            {
                NoteHandler original;
                NoteHandler current = HandleListener;
                do
                {
                    original = current;
                    NoteHandler updated = (NoteHandler)Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange<NoteHandler>(ref HandleListener, updated, original);
                }
                while (current != original);
            }
        }

        #endregion


        #region 文件夹操作

        #region 文件夹缓存

        /// <summary>
        /// Lock object used only by GetFolderCache so that one thread at a time rebuilds the folder
        /// tree.
        /// </summary>
        private static readonly object lockRoot = new object();
        /// <summary>
        /// Root of the cached folder tree; null means it must be rebuilt. It is volatile so that a
        /// null written by SetFolderCacheNull, or a new tree, is seen by the unlocked check in
        /// GetFolderCache on other threads.
        /// </summary>
        private static volatile Note folderCache = null;

        /// <summary>
        /// 获取文件夹树
        /// </summary>
        /// <returns></returns>
        public static Note GetFolderCache()
        {
            // Double-checked locking: the first check skips the lock when a tree exists, and the
            // second check inside the lock stops a thread that waited from rebuilding a tree
            // another thread has just built.
            if (folderCache == null)
            {
                lock (lockRoot)
                {
                    if (folderCache == null)
                    {
                        // BuildFolderCache is an instance method, so a temporary NoteSys is
                        // created only to run it; the method assigns the static folderCache
                        // itself.
                        NoteSys noteSys = new NoteSys();
                        noteSys.BuildFolderCache();
                    }
                }
            }
            return folderCache;
        }

        /// <summary>
        /// 创建缓存树
        /// </summary>
        private void BuildFolderCache()
        {
            // Builds a synthetic root node with id NOTE_ROOT_ID and empty ParentId, then fills its
            // children from storage; the root itself is not read from NoteDao.
            folderCache = null;
            folderCache = new Note();
            folderCache.NoteId = Note.NOTE_ROOT_ID;
            folderCache.ParentId = "";
            folderCache.Title = "root";
            BuildFolderCache(folderCache);
        }

        /// <summary>
        /// 创建缓存树――递归
        /// </summary>
        private void BuildFolderCache(Note parentFolder)
        {
            if (parentFolder == null) { return; }
            // One query per folder: children of parentFolder are loaded, their child counts set
            // through SetChildsSum, and their times converted, before the method recurses into
            // each one.
            IList<Note> folders = NoteDao.GetFolderChilds(parentFolder.NoteId);
            SetChildsSum(folders, false);

            foreach (Note temp in folders)
            {
                SetTimeToSys(temp);
            }

            foreach (Note childFolder in folders)
            {
                // Body of a cached folder holds its dotted path of titles rather than note text: a
                // top-level folder "Work" gets "Work", and its child "Plan" gets "Work.Plan",
                // built from the parent's Body computed one level earlier.
                childFolder.Body = (parentFolder.NoteId == Note.NOTE_ROOT_ID) ? childFolder.Title : parentFolder.Body + "." + childFolder.Title;

                parentFolder.GetChilds().Add(childFolder);
                this.BuildFolderCache(childFolder);
            }
        }

        /// <summary>
        /// 更新指定文件夹的子节点数
        /// </summary>
        /// <param name="noteId"></param>
        /// <returns></returns>
        private bool SetFolderChildSum(string noteId)
        {
            // Looks the folder up in the cache and has NoteDao update its child count; returns
            // false when the id is not a cached folder (for example the root or a note id), which
            // callers use to decide whether to raise FolderOrTagNoteSumChange.
            Note f = GetFolderByIdFromCache(noteId);
            if (f != null)
            {
                NoteDao.SetChildsSum(f);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 清除文件夹缓存
        /// </summary>
        public static void SetFolderCacheNull()
        {
            // Only drops the reference; the tree is rebuilt lazily on the next GetFolderCache
            // call, so several changes in a row cost a single rebuild.
            folderCache = null;
        }

        /// <summary>
        /// 从缓存中获取指定文件夹
        /// </summary>
        /// <returns></returns>
        public static Note GetFolderByIdFromCache(string noteId)
        {
            // Accessing the cache through GetFolderCache rebuilds it first if it was cleared, so
            // the lookup never runs on a null tree.
            return GetFolderById(GetFolderCache(), noteId);
        }

        /// <summary>
        /// 递归查找
        /// </summary>
        /// <param name="note"></param>
        /// <param name="noteId"></param>
        /// <returns></returns>
        private static Note GetFolderById(Note note, string noteId)
        {
            // Depth-first search from note; returns the first node with a matching id, or null
            // when none is found or the start node is null.
            if (note == null) { return null; }
            if (note.NoteId == noteId) { return note; }
            foreach (Note n in note.GetChilds())
            {
                Note result = GetFolderById(n, noteId);
                if (result != null) { return result; }
            }
            return null;
        }

        /// <summary>
        /// 获取某文件夹所在层级
        /// </summary>
        /// <param name="noteId"></param>
        /// <returns></returns>
        public static int GetFolderLevel(string noteId)
        {
            // Level counts the ancestors between the folder and the root: a top-level folder is 0,
            // its child 1, a grandchild 2; the root also returns 0.
            if (noteId == Note.NOTE_ROOT_ID) { return 0; }
            return GetFolderlevel(GetFolderByIdFromCache(noteId), 0);
        }

        private static int GetFolderlevel(Note n, int lev)
        {
            // Climbs through the cache one parent at a time, adding one per step until it reaches
            // a folder whose parent is the root; an id missing from the cache ends the climb with
            // the count so far.
            if (n == null || n.ParentId == Note.NOTE_ROOT_ID) { return lev; }
            return GetFolderlevel(GetFolderByIdFromCache(n.ParentId), lev + 1);
        }

        /// <summary>
        /// 指定文件夹 是否有子文件夹
        /// </summary>
        /// <param name="noteId"></param>
        /// <returns></returns>
        public static bool GetFolderHasChildFolder(string noteId)
        {
            // The root is reported as having no child folders even when top-level folders exist.
            if (noteId == Note.NOTE_ROOT_ID) { return false; }
            Note f = GetFolderByIdFromCache(noteId);
            return f != null && f.GetChilds().Count > 0;
        }

        /// <summary>
        /// 判断指定id 是否为 指定文件夹 的子文件夹
        /// </summary>
        /// <param name="noteId"></param>
        /// <param name="folder"></param>
        /// <returns></returns>
        public static bool IsChilder(string noteId, Note folder)
        {
            // Searches the whole subtree below folder, not just its direct children, by recursing
            // into each child; folder itself is not compared with noteId.
            foreach (Note n in folder.GetChilds())
            {
                if (n.NoteId == noteId) { return true; }
                if (IsChilder(noteId, n)) { return true; }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 增加文件夹
        /// </summary>
        /// <param name="note"></param>
        /// <returns></returns>
        public bool AddFolder(Note note)
        {
            // Makes the title unique among sibling folders by appending "1" until no other sibling
            // has it: with "Docs" and "Docs1" already present, "Docs" becomes "Docs11".
            while (HasSameNameFolder(note, note.ParentId))
            {
                note.Title = note.Title + "1";
            }
            // A new id is assigned only after the name check; HasSameNameFolder skips a sibling
            // with the same NoteId as this note, and the note is not yet stored, so its old id
            // does not matter here.
            note.NoteId = ConfigSys.GetGuid();
            note.NoteType = emNoteType.Folder;

            // Times are written in UTC; SetTimeToSys converts them back when notes are read.
            DateTime now = DateTimeSys.ToUtcTime(DateTime.Now);
            note.CreateTime = now;
            note.LastModify = now;
            note.LastEditTime = now;

            NoteDao dao = new NoteDao();
            // Places the new folder after its current last sibling: if the largest SortNumber
            // under the parent is 48, the folder gets 64.
            note.SortNumber = dao.GetChildMaxSortNumber(note.ParentId) + SORT_NUMBER_STEP;
            bool re = dao.AddNote(note);
            if (re)
            {
                // Cache is cleared before notifying, so a listener that calls GetFolderCache sees
                // a tree that includes the new folder.
                SetFolderCacheNull();
                NotifyListeners(new NoteHandleArgs(emNoteHandleType.FolderAdd, note));
            }
            return re;
        }

        /// <summary>
        /// 判断文件夹下是否有同名文件夹
        /// </summary>
        /// <param name="note"></param>
        /// <param name="parentFolderId"></param>
        /// <returns></returns>
        public bool HasSameNameFolder(Note note, string parentFolderId)
        {
            // Compares only with folders in the cache, so a parent id that is not a cached folder
            // (including a note) never reports a clash.
            Note parentFolder = GetFolderByIdFromCache(parentFolderId);
            if (parentFolder == null) { return false; }
            IList<Note> childFolderLs =  parentFolder.GetChilds();
            foreach (Note n in childFolderLs)
            {
                // The NoteId check lets a folder keep its own title when it is edited in place.
                if (n.NoteId != note.NoteId && n.Title == note.Title)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 修改文件夹的标题和父节点
        /// </summary>
        /// <param name="note"></param>
        /// <returns></returns>
        public int SetFolderTitleAndParent(Note note)
        {
            // Refuses, with -2, to move a folder under itself or one of its descendants, which
            // would make a cycle in the tree; otherwise the title is made unique, saved and 1 is
            // returned.
            if (IsSelfOrChild(note.NoteId, note.ParentId))
            {
                return -2;
            }
            while (HasSameNameFolder(note, note.ParentId))
            {
                note.Title = note.Title + "1";
            }
            NoteDao dao = new NoteDao();
            dao.SetTitleAndParent(note);
            SetFolderCacheNull();

            NotifyListeners(new NoteHandleArgs(emNoteHandleType.FolderEdit, note));
            return 1;
        }

        #endregion

        #region 笔记操作


        #region 笔记的添加 与关联

        /// <summary>
        /// 添加笔记
        /// </summary>
        /// <param name="note"></param>
        /// <returns></returns>
        public bool AddNote(Note note)
        {
            // Unlike AddFolder, the note keeps the SortNumber it arrived with and its title is not
            // checked for duplicates.
            note.NoteId = ConfigSys.GetGuid();
            note.NoteType = emNoteType.Note;

            SetTags(note);
            DateTime now = DateTimeSys.ToUtcTime(DateTime.Now);
            note.CreateTime = now;
            note.LastModify = now;
            note.LastEditTime = now;

            NoteDao dao = new NoteDao();
            bool re = dao.AddNote(note);
            if (re)
            {
                // noteChange records whether any count shown for folders or tags moved: tag counts
                // when the note has tags, and the folder count when the parent is a cached folder.
                bool noteChange = note.GetTagList().Count > 0;
                if (noteChange) { TagSys.SetTagCacheNoteSum(); }
                if (SetFolderChildSum(note.ParentId)) { noteChange = true; }
                // The stored times are UTC, while the object passed to listeners receives
                // DateTime.Now values so it carries local times.
                note.CreateTime = DateTime.Now;
                note.LastModify = DateTime.Now;
                note.LastEditTime = DateTime.Now;

                NotifyListeners(new NoteHandleArgs(emNoteHandleType.NoteAdd, note));
                // A second event is raised only when a folder or tag count changed, after the
                // NoteAdd event for the note itself.
                if (noteChange) { NotifyListeners(new NoteHandleArgs(emNoteHandleType.FolderOrTagNoteSumChange, null)); }
            }
            return re;
        }

        /// <summary>
        /// Writes the tag names into Tags as a comma-delimited string with commas at both ends,
        /// e.g. tags "a" and "b" give ",a,b,"; with no tags Tags is left as it was.
        /// </summary>
        private void SetTags(Note t)
        {
            IList<Tag> ls = t.GetTagList();
            if (ls == null || ls.Count < 1) { return; }
            StringBuilder sb = new StringBuilder(",");
            foreach (Tag obj in ls)
            {
                sb.Append(obj.Name).Append(",");
            }
            t.Tags = sb.ToString();
        }

        /// <summary>
        /// 设置父节点ID
        /// 依次排在新父节点下最大 SortNumber 之后
        /// </summary>
        /// <param name="ls"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public bool SetParent(IList<Note> ls, string parentId)
        {
            // A null parentId means the root. Notes in ls are given consecutive sort numbers after
            // the new parent's current maximum: with a maximum of 64 and three notes they get 80,
            // 96 and 112 in list order.
            if (ls == null || ls.Count < 0) { return true; }
            if (parentId == null) { parentId = Note.NOTE_ROOT_ID; }

            bool hasFolder = false;

            NoteDao dao = new NoteDao();
            double sortAdd =  dao.GetChildMaxSortNumber(parentId);
            foreach (Note n in ls)
            {
                sortAdd += SORT_NUMBER_STEP;
                n.SortNumber = sortAdd;
                if (n.NoteType == emNoteType.Folder) { hasFolder = true; }
            }

            // The DAO returns how many items it moved; one is enough to count as success.
            int re = new NoteDao().SetParent(ls, parentId);
            if (re > 0) //只要操作了一个，就表示操作成功
            {
                SetFolderCacheNull();
                // The folder cache is cleared even when only notes moved, because cached folders
                // hold child counts; the event type tells listeners whether folders were among the
                // moved items.
                NotifyListeners(new NoteHandleArgs(hasFolder ? emNoteHandleType.FolderOrTagNoteSumChange : emNoteHandleType.NoteOrTagNoteSumChange, null));
                return true;
            }
            return false;
        }

        #endregion

        #region 笔记的编辑

        /// <summary>
        /// 加密/解密
        /// </summary>
        /// <param name="note"></param>
        /// <param name="isEncrypt"></param>
        public static void SetEncrypt(Note note, bool isEncrypt)
        {
            // Nothing is done when the note is null or already in the requested state. The body is
            // read back from storage through GetBase, so the stored body is what gets encrypted or
            // decrypted, not the Body on the passed object.
            if (note == null) { return; }
            if (note.IsEncrypt == isEncrypt) { return; }
            Note n = GetBase(note.NoteId);
            n.Body = isEncrypt ? PubSecurity.SimpleEncryptStr(n.Body) : PubSecurity.SimpleDecryptStr(n.Body);
            NoteDao.SetEncrypt(n, isEncrypt);
            // No event is raised here; callers raise SetEncrypt through TouchSetEncryptEvent,
            // which lets a batch of changes send a single notification.
            if (n.NoteType == emNoteType.Folder)
            {
                SetFolderCacheNull();
            }
        }

        /// <summary>
        /// 通知加密状态已修改
        /// </summary>
        public void TouchSetEncryptEvent()
        {
            NotifyListeners(new NoteHandleArgs(emNoteHandleType.SetEncrypt, null));
        }

        /// <summary>
        /// 设置是否常用
        /// </summary>
        /// <param name="ls"></param>
        /// <param name="isOften"></param>
        /// <returns></returns>
        public bool SetIsOften(IList<Note> ls, bool isOften)
        {
            // The event is raised only when the DAO reports success; the same pattern is used by
            // SetLevel.
            bool re = new NoteDao().SetIsOften(ls, isOften);
            if (re)
            {
                NotifyListeners(new NoteHandleArgs(emNoteHandleType.SetOften, null));
            }
            return re;
        }

        /// <summary>
        /// 设置级别
        /// </summary>
        /// <param name="ls"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public bool SetLevel(IList<Note> ls, int level)
        {
            bool re = new NoteDao().SetLevel(ls, level);
            if (re)
            {
                NotifyListeners(new NoteHandleArgs(emNoteHandleType.SetLevel, null));
            }
            return re;
        }

        /// <summary>
        /// 设置标记
        /// </summary>
        /// <param name="n"></param>
        public void SetFlag(Note n)
        {
            // Writes the flag straight to storage; no event is raised and no cache is touched.
            new NoteDao().SetFlag(n.NoteId, n.GetFlag());
        }

        /// <summary>
        /// 合并笔记
        /// </summary>
        /// <param name="mergeNoteIds"></param>
        /// <param name="toNote"></param>
        /// <returns></returns>
        public bool MergeNote(string[] mergeNoteIds, Note toNote)
        {
            // The merged note is created first through AddNote, which gives it a new id and sends
            // its own NoteAdd events; the DAO merge runs only after that succeeds, then tag counts
            // and the folder cache are refreshed.
            bool re = AddNote(toNote);
            if (re)
            {
                new NoteDao().MergeNote(mergeNoteIds, toNote);
                TagSys.SetTagCacheNoteSum();
                SetFolderCacheNull();
                NotifyListeners(new NoteHandleArgs(emNoteHandleType.Merge, toNote));
            }
            return re;
        }

        /// <summary>
        /// 修改笔记 中 标签
        /// </summary>
        /// <param name="noteLs"></param>
        /// <param name="tagLs"></param>
        public void SetTag(IList<Note> noteLs, IList<Tag> tagLs)
        {
            // Builds one tags string for all notes, in the same ",a,b," form as SetTags; a null or
            // empty tagLs gives an empty string, which clears the tags of every listed note.
            if (noteLs == null) { return; }
            StringBuilder sb = new StringBuilder();
            if (tagLs != null && tagLs.Count > 0)
            {
                sb.Append(",");
                foreach (Tag tag in tagLs)
                {
                    sb.Append(tag.Name).Append(",");
                }
            }
            string tags = sb.ToString();

            {
                NoteDao dao = new NoteDao();
                // Each note receives the same string and the same tagLs list object; one DAO call
                // is made per note, then counts are refreshed and a single SetTag event is raised.
                foreach (Note n in noteLs)
                {
                    n.Tags = tags;
                    n.SetTagList(tagLs);
                    dao.SetTag(n);
                }
                TagSys.SetTagCacheNoteSum();
                NotifyListeners(new NoteHandleArgs(emNoteHandleType.SetTag, null));
            }
        }

        /// <summary>
        /// 笔记编辑――修改笔记
        /// </summary>
        /// <param name="newNote"></param>
        /// <param name="oldNote"></param>
        /// <returns></returns>
        public bool EditNote(Note newNote, Note oldNote)
        {
            // The id comes from oldNote, so newNote is written over the stored record of oldNote.
            newNote.NoteId = oldNote.NoteId;
            SetTags(newNote);
            newNote.LastModify = DateTimeSys.ToUtcTime(DateTime.Now);
            newNote.LastEditTime = DateTimeSys.ToUtcTime(DateTime.Now);
            // The tag change flag is passed to the DAO and decides whether tag counts are
            // recomputed afterwards.
            bool isTagChange = IsTagsChange(newNote.GetTagList(), oldNote.GetTagList());

            NoteDao dao = new NoteDao();
            bool re = dao.EditNote(newNote, isTagChange);
            if (re)
            {
                bool noteChange = isTagChange;
                if (isTagChange) { TagSys.SetTagCacheNoteSum(); }
                // When the note moved to another folder, both the old and the new folder have
                // their child counts updated.
                if (!newNote.ParentId.Equals(oldNote.ParentId))
                {
                    this.SetFolderChildSum(oldNote.ParentId);
                    this.SetFolderChildSum(newNote.ParentId);
                    noteChange = true;
                }
                // As in AddNote, the object passed to listeners receives DateTime.Now values after
                // the UTC values have been saved.
                newNote.LastModify = DateTime.Now;
                newNote.LastEditTime = DateTime.Now;

                NotifyListeners(new NoteHandleArgs(emNoteHandleType.NoteEdit, newNote));
                if (noteChange) { NotifyListeners(new NoteHandleArgs(emNoteHandleType.FolderOrTagNoteSumChange, null)); }
            }
            return re;
        }

        /// <summary>
        /// Treats null and empty lists as the same. Lists of different length differ; lists of
        /// equal length differ when some tag in t1 is not in t2, where membership depends on Tag's
        /// equality.
        /// </summary>
        private bool IsTagsChange(IList<Tag> t1, IList<Tag> t2)
        {
            if (t1 == null && t2 == null) { return false; }
            if (t1 == null) { return t2.Count > 0; }
            if (t2 == null) { return t1.Count > 0; }
            if (t1.Count != t2.Count) { return true; }
            return t1.Except(t2).Count() > 0;
        }
        #endregion

        #region 附件修改对笔记的影响

        //修改附件，将产生附件路径 
        //修改附件，将产生链接路径，如果链接相同，形成附件的引用计数
        //每当添加和减少附件，均需更改Attach，进而修改笔记表
        //修改AttachPath，需修改笔记表 Body

        /// <summary>
        /// 设置笔记的附件路径及链接路径
        /// </summary>
        /// <param name="noteId"></param>
        /// <param name="body"></param>
        public void SetAnnexPathAndBody(string noteId, string body)
        {
            // Passes the note id and new body straight to the DAO; no event is raised and no cache
            // is touched.
            new NoteDao().SetAnnexPathAndBody(noteId, body);
        }
        #endregion

        #region 笔记的查询
        /// <summary>
        /// 获取一个笔记
        /// </summary>
        /// <param name="noteId"></param>
        /// <returns></returns>
        public static Note GetBase(string noteId)
        {
            // Loads the stored note without its tag list; an empty id or a missing record gives
            // null.
            if (string.IsNullOrEmpty(noteId)) { return null; }
            Note n = NoteDao.Get(noteId);
            if (n == null) { return null; }
            NoteSys.SetTimeToSys(n);
            return n;
        }

        /// <summary>
        /// 获取一个笔记 （包含标签）
        /// </summary>
        /// <param name="noteId"></param>
        /// <returns></returns>
        public Note Get(string noteId)
        {
            if (string.IsNullOrEmpty(noteId)) { return null; }
            Note n = NoteDao.Get(noteId);
            if (n == null) { return null; }
            NoteSys.SetTimeToSys(n);
            // Same as GetBase, then attaches the note's tags from TagSys.
            n.SetTagList(new TagSys().GetByNote(noteId));
            return n;
        }

        #endregion
        #region 排序

        public void SetSortNumber(Note note)
        {
            if (note == null) { return; }
            // Saves the SortNumber already set on note; the folder cache is cleared only for
            // folders, since it holds only folders.
            new NoteDao().SetSortNumber(note);
            bool isFolder = note.NoteType == emNoteType.Folder;
            if (isFolder)
            {
                SetFolderCacheNull();
            }
            NotifyListeners(new NoteHandleArgs(isFolder ? emNoteHandleType.FolderSort : emNoteHandleType.NoteSort, note));
        }

        /// <summary>
        /// 将指定 Note 移到 另一个 Note 的某个方位
        /// </summary>
        /// <param name="note"></param>
        /// <param name="targetNote"></param>
        /// <param name="isLast"></param>
        /// <returns></returns>
        public int SetFolderSort(Note note, Note targetNote, bool isLast)
        {
            // Holds siblings that had to be renumbered when there was no gap to insert into; null
            // means only note itself is saved.
            IList<Note> conflictLs = null;
            if (isLast)
            {
                // With isLast the note goes just after the target: a target at 48 gives 64.
                note.SortNumber = targetNote.SortNumber + SORT_NUMBER_STEP;
            }
            else
            {
                // Siblings are read from the folder cache, so the target must be a folder whose
                // parent is a cached folder; otherwise -2 is returned.
                Note parent = GetFolderByIdFromCache(targetNote.ParentId);
                if (parent == null) { return -2; }
                IList<Note> ls = parent.GetChilds();
                int index = ls.IndexOf(targetNote);
                // When the target is the first sibling, or IndexOf does not find it and returns
                // -1, the note goes one step before the target: 48 gives 32.
                if (index < 1)
                {
                    note.SortNumber = targetNote.SortNumber - SORT_NUMBER_STEP;
                }
                else
                {
                    // Otherwise the note takes the midpoint between the target and the sibling
                    // before it: with 32 and 48 the note gets 40.
                    double frontSortNumber = ls[index - 1].SortNumber;
                    double backSortNumber = targetNote.SortNumber;
                    double interval = backSortNumber - frontSortNumber;
                    // When both neighbours have the same SortNumber there is no midpoint. The
                    // target and every sibling after it, except note, are renumbered upward from
                    // that value: with both at 48, they become 49, 50 and so on, and the note then
                    // gets 48 + 0.5 = 48.5.
                    if (interval == 0)
                    {
                        double beginSortNumber = backSortNumber;
                        conflictLs = new List<Note>();
                        for (int i = index; i < ls.Count; i++)
                        {
                            Note n = ls[i];
                            if (!n.Equals(note))
                            {
                                n.SortNumber = beginSortNumber+=1;
                                conflictLs.Add(n);
                            }
                        }
                        interval = 1;
                    }
                    note.SortNumber = frontSortNumber + (interval / 2);
                }
            }
            // The moved item takes the target's parent, so dropping before or after an item in
            // another folder also moves it there.
            note.ParentId = targetNote.ParentId;
            // The note and any renumbered siblings are saved together; the result is 1 on success
            // and -1 on failure.
            bool re = new NoteDao().SetSort(note, conflictLs);
            if (re)
            {
                SetFolderCacheNull();
                NotifyListeners(new NoteHandleArgs(emNoteHandleType.FolderSort, note));
            }
            return re ? 1 : -1;
        }

        /// <summary>
        /// 设置子节点顺序
        /// </summary>
        /// <param name="note"></param>
        /// <param name="targetNote"></param>
        /// <param name="isLast"></param>
        /// <returns></returns>
        public int SetNoteChildSort(Note note, Note targetNote, bool isLast)
        {
            // Refuses, with -4, a drop onto the item itself or onto one of its descendants.
            if (IsOwnOrChild(note, targetNote))
            {
                return -4;
            }
            // The parent before the move is kept so the child counts of both folders can be
            // updated if the note changes folder.
            string localParentId = note.ParentId;
            List<Note> conflictLs = null;
            if (isLast)
            {
                note.SortNumber = targetNote.SortNumber + SORT_NUMBER_STEP;
            }
            else
            {
                // Unlike SetFolderSort, siblings are read from storage, so notes as well as
                // folders are found; the placement steps are otherwise the same.
                IList<Note> ls = GetChilds(targetNote.ParentId);
                int index = ls.IndexOf(targetNote);


                if (index < 1)
                {
                    note.SortNumber = targetNote.SortNumber - SORT_NUMBER_STEP;
                }
                else
                {
                    double frontSortNumber = ls[index - 1].SortNumber;
                    double backSortNumber = targetNote.SortNumber;
                    double interval = backSortNumber - frontSortNumber;
                    if (interval == 0)//将紧凑的
                    {
                        double beginSortNumber = backSortNumber;
                        conflictLs = new List<Note>();
                        for (int i = index; i < ls.Count; i++)
                        {
                            Note n = ls[i];
                            if (!n.Equals(note))
                            {
                                n.SortNumber = beginSortNumber+=1;
                                conflictLs.Add(n);
                            }
                        }
                        interval = 1;
                    }
                    note.SortNumber = frontSortNumber + (interval / 2);
                }
            }
            note.ParentId = targetNote.ParentId;
            NoteDao dao = new NoteDao();
            bool re = dao.SetSort(note, conflictLs);
            if (re)
            {
                NotifyListeners(new NoteHandleArgs(emNoteHandleType.NoteSort, note));
                if (!localParentId.Equals(note.ParentId))
                {
                    // The |= keeps both calls running even when the first returns true; one count
                    // event is raised if either parent is a cached folder.
                    bool f = SetFolderChildSum(localParentId);
                    f |= SetFolderChildSum(note.ParentId);
                    if (f) { NotifyListeners(new NoteHandleArgs(emNoteHandleType.FolderOrTagNoteSumChange, null)); }
                }
            }
            return re ? 1 : -1;
        }

        /// <summary>
        /// 判断 noteId 为 parentId 的 自身或子孙节点
        /// </summary>
        /// <param name="noteId"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public bool IsSelfOrChild(string noteId, string parentId)
        {
            // An empty parentId, which stands for no parent, can never be a descendant; the same
            // id counts as itself, and deeper ancestry is checked by the DAO.
            if (string.IsNullOrEmpty(parentId)) { return false; }
            if (noteId == parentId) { return true; }
            return new NoteDao().IsSelfOrChild(noteId, parentId);
        }

        /// <summary>
        /// 判断是否为自身或子孙节点
        /// </summary>
        /// <param name="from"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        private bool IsOwnOrChild(Note from, Note target)
        {
            // Uses GetDescendants, which walks the whole subtree from storage, so the cost grows
            // with its size.
            if (from.Equals(target)) { return true; }
            IList<Note> ls = GetDescendants(from.NoteId);
            foreach (Note n in ls)
            {
                if (n.Equals(target)) { return true; }
            }
            return false;
        }

        /// <summary>
        /// 获取指定项和子孙
        /// </summary>
        /// <param name="ls"></param>
        /// <returns></returns>
        public static IList<Note> GetDescendantsAndOwn(IList<Note> ls)
        {
            // Each item in ls is followed by its descendants; items whose subtrees overlap appear
            // more than once, because nothing removes duplicates here.
            List<Note> re = new List<Note>();
            if (ls == null) { return re; }

            foreach (Note note in ls)
            {
                re.Add(note);
                re.AddRange(GetDescendants(note.NoteId));
            }
            return re;
        }

        /// <summary>
        /// 获取指定节点的子孙节点
        /// </summary>
        /// <param name="noteId"></param>
        /// <returns></returns>
        public static IList<Note> GetDescendants(string noteId)
        {
            // An empty id yields an empty list, so no query runs.
            if (string.IsNullOrEmpty(noteId)) { return new List<Note>(); }

            IList<Note> childLs = GetChilds(noteId);
            // A leaf returns its children list directly, which is empty.
            if (childLs.Count < 1) { return childLs; }
            List<Note> lastLs = new List<Note>();

            foreach (Note n in childLs)
            {
                IList<Note> ls = GetDescendants(n.NoteId);
                if (ls.Count > 0)
                {
                    lastLs.AddRange(ls);
                }
            }
            // Deeper descendants come before direct children in the result; Union also removes
            // entries that are equal by Note's equality.
            return lastLs.Union(childLs).ToList();
        }

        /// <summary>
        /// 将子树放入note中
        /// </summary>
        /// <param name="parent"></param>
        public static void GetDescendantsTree(Note parent)
        {
            if (parent == null) { return; }
            // Loads the whole subtree of parent from storage with one query per node, and attaches
            // each level with SetChilds.
            IList<Note> childLs = GetChilds(parent.NoteId);
            parent.SetChilds(childLs);
            if (childLs.Count < 1) { return; }
            foreach (Note n in childLs)
            {
                GetDescendantsTree(n);
            }
        }

        /// <summary>
        /// 获取指定父id的子节点总数（文件夹 + 笔记）
        /// </summary>
        /// <param name="noteId"></param>
        /// <returns></returns>
        public static int GetChildSum(string noteId)
        {
            return NoteDao.GetChildSum(noteId);
        }

        /// <summary>
        /// 获取指定父id的子节点总数（笔记或文件夹）
        /// </summary>
        /// <param name="noteId"></param>
        /// <returns></returns>
        public static int GetChildSum(string noteId, emNoteType noteType)
        {
            return NoteDao.GetChildSum(noteId, noteType);
        }

        /// <summary>
        /// 根据 parent 和 note ，获取 插入位置的 SortNumber
        /// </summary>
        /// <param name="note"></param>
        /// <param name="type"> 1-Begin 2-End </param>
        /// <returns></returns>
        public double GetSortNumber(Note parent, Note note, int type)
        {
            // A null parent means the root. An empty parent gives 100. Type 0 or a null note puts
            // the item after the last child: last 64 gives 80.
            IList<Note> ls = GetChilds(parent == null ? Note.NOTE_ROOT_ID : parent.NoteId);
            if (ls.Count < 1) { return 100; }
            if (type == 0 || note == null) { return ls[ls.Count - 1].SortNumber + SORT_NUMBER_STEP; }
            int index = GetNoteIndex(ls,note);
            // A note not found among the children also gives 100.
            if (index < 0) { return 100; }
            switch (type)
            {
                case 1:
                    // Type 1 puts the item before note: one step before when note is first,
                    // otherwise the midpoint with the previous sibling, e.g. 32 and 48 give 40.
                    if (index == 0) { return note.SortNumber - SORT_NUMBER_STEP; }
                    else
                    {
                        double frontNote = ls[index - 1].SortNumber;
                        return frontNote + (((note.SortNumber - frontNote) / 2));
                    }
                case 2:
                    // Type 2 puts the item after note: one step after when note is last, otherwise
                    // the midpoint with the next sibling, e.g. 48 and 64 give 56.
                    if (index == ls.Count - 1) { return note.SortNumber + SORT_NUMBER_STEP; }
                    else
                    {
                        double backNote = ls[index + 1].SortNumber;
                        return note.SortNumber + (((backNote - note.SortNumber) / 2));
                    }
                default:
                    return ls[ls.Count - 1].SortNumber + SORT_NUMBER_STEP;
            }
        }

        /// <summary>
        /// Position found with Note's Equals; -1 when the note is not in the list.
        /// </summary>
        private int GetNoteIndex(IList<Note> ls, Note note)
        {
            for (int i = 0; i < ls.Count; i++)
            {
                if (ls[i].Equals(note)) { return i; }
            }
            return -1;
        }

        #endregion

        #region 回收站与查询

        /// <summary>
        /// 将一个节点 和 所有子孙 转移到 回收站
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public bool ToRecycleIncludeChild(Note t)
        {
            // The note and all its descendants are marked deleted together, in one DAO call.
            IList<Note> ls = GetDescendants(t.NoteId);
            ls.Add(t);

            bool re = new NoteDao().SetIsDel(ls, true);
            if (re)
            {
                // Deleting a folder changes the tree, so the cache is cleared; deleting a note
                // only changes its parent's child count.
                bool isFolder = t.NoteType == emNoteType.Folder;
                if (isFolder)
                {
                    SetFolderCacheNull();
                }else{
                    this.SetFolderChildSum(t.ParentId);
                }
                TagSys.SetTagCacheNoteSum();
                NotifyListeners(new NoteHandleArgs(isFolder ? emNoteHandleType.FolderToRecycle : emNoteHandleType.NoteToRecycle, t));
            }
            return re;
        }

        /// <summary>
        /// 将一个链表中的节点 和 所有子孙 转移到 回收站
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool ToRecycleIncludeChild(IList<Note> list)
        {
            List<Note> ls = new List<Note>();
            bool hasFolder = false;
            bool parentChange = false;
            foreach (Note note in list)
            {
                if (!hasFolder && note.NoteType == emNoteType.Folder) { hasFolder = true; }
                // Once any item sits in a cached folder, that folder's count changes, so the cache
                // must be rebuilt.
                if (!parentChange) { parentChange = GetFolderByIdFromCache(note.ParentId) != null; }
                
                IList<Note> childLs = GetDescendants(note.NoteId);
                foreach (Note temp in childLs)
                {
                    // Contains stops an item from being added twice when the selection includes
                    // both a folder and something inside it.
                    if (!ls.Contains(temp)) { ls.Add(temp); }
                    if (!hasFolder && temp.NoteType == emNoteType.Folder) { hasFolder = true; }
                }
                if (!ls.Contains(note)) { ls.Add(note); }
            }

            bool re = new NoteDao().SetIsDel(ls, true);
            if (re)
            {
                if (hasFolder || parentChange)
                {
                    SetFolderCacheNull();
                }
                TagSys.SetTagCacheNoteSum();
                NotifyListeners(new NoteHandleArgs(hasFolder ? emNoteHandleType.FolderToRecycle : emNoteHandleType.NoteToRecycle, null));
            }
            return re;
        }

        /// <summary>
        /// 从回收站中 还原 包括回收站内的所有子孙笔记
        /// </summary>
        /// <param name="list"></param>
        public void RecoverFromRecycle(IList<Note> list)
        {
            // All recycled items are loaded once, and the ancestor and descendant searches below
            // run on this list in memory.
            IList<Note> allls = new NoteSys().GetRecycleAll();

            List<Note> parentFList = new List<Note>();
            List<Note> descendantsFList = new List<Note>();
            List<Note> lastFList = new List<Note>();
            foreach (Note note in list)
            {
                // Restoring an item also restores its recycled ancestors, so it does not end up
                // below a deleted folder, and its recycled descendants.
                GetAllParentInRecycle(note, parentFList, allls);
                GetAllDescendantsInRecycle(note, descendantsFList, allls);
                lastFList.AddRange(parentFList);
                lastFList.Add(note);
                lastFList.AddRange(descendantsFList);
            }


            // After restoring, the folder cache and tag counts are always refreshed, because
            // restored items may be folders or carry tags.
            bool re = new NoteDao().SetIsDel(lastFList, false);
            if (re)
            {
                SetFolderCacheNull();
                TagSys.SetTagCacheNoteSum();
                NotifyListeners(new NoteHandleArgs(emNoteHandleType.RestoreRecycle, null));
            }
        }

        /// <summary>
        /// 获取回收站内的所有子孙节点
        /// </summary>
        /// <param name="note"></param>
        /// <param name="returnLs"></param>
        /// <param name="allLs"></param>
        private void GetAllDescendantsInRecycle(Note note, List<Note> returnLs, IList<Note> allLs)
        {
            // Collects every recycled item whose parent is note, then recurses into each, so the
            // whole recycled subtree is gathered; items not in allLs break the chain.
            foreach (Note n in allLs)
            {
                if (n.ParentId == note.NoteId)
                {
                    returnLs.Add(n);
                    GetAllDescendantsInRecycle(n, returnLs, allLs);
                }
            }
        }

        /// <summary>
        /// 从回收站中 获取所有父id
        /// </summary>
        /// <param name="note"></param>
        /// <param name="returnLs"></param>
        /// <param name="allLs"></param>
        private void GetAllParentInRecycle(Note note, List<Note> returnLs, IList<Note> allLs)
        {
            // Climbs one parent at a time through allLs and stops at the first ancestor that is
            // not in the recycle bin.
            foreach (Note n in allLs)
            {
                if (n.NoteId == note.ParentId)
                {
                    returnLs.Add(n);
                    GetAllParentInRecycle(n, returnLs, allLs);
                    return;
                }
            }
        }


        /// <summary>
        /// 从回收站彻底删除 包括回收站内的所有子孙笔记
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool DelFromRecycle(IList<Note> list)
        {
            // Deleting an item permanently also deletes its recycled descendants.
            IList<Note> allls = new NoteSys().GetRecycleAll();

            List<Note> descendantsFList = new List<Note>();
            List<Note> lastFList = new List<Note>();
            foreach (Note note in list)
            {
                GetAllDescendantsInRecycle(note, descendantsFList, allls);
                lastFList.AddRange(descendantsFList);
                // The selected item is added only if it was not already collected as a descendant
                // of an earlier selection.
                if (!lastFList.Contains(note))
                {
                    lastFList.Add(note);
                }
            }


            bool re = new NoteDao().DelFromRecycle(lastFList);
            if (re)
            {
                NotifyListeners(new NoteHandleArgs(emNoteHandleType.Del, null));
            }
            return re;
        }

        /// <summary>
        /// 清空回收站
        /// </summary>
        public void ClearRecycle()
        {
            // The event is raised without checking the result of the DAO call.
            new NoteDao().ClearRecycle();
            NotifyListeners(new NoteHandleArgs(emNoteHandleType.ClearRecycle, null));
        }

        public IList<Note> GetRecycleAll()
        {
            IList<Note> ls = new NoteDao().GetRecycleAll();
            // Every query below converts the stored UTC times to software time before returning
            // its notes.
            return SetTimeToSys(ls);
        }

        public IList<Note> GetRecycleByTitleBody(string key)
        {
            IList<Note> ls = new NoteDao().GetRecycleByTitleBody(key);
            return SetTimeToSys(ls);
        }

        public IList<Note> GetRecycleByParent(string parentId)
        {
            IList<Note> ls = new NoteDao().GetRecycleByParent(parentId);
            return SetTimeToSys(ls);
        }

        public static IList<Note> GetChilds(string parentId)
        {
            // A null parent gives an empty list instead of querying.
            if (parentId == null) { return new List<Note>(); }
            IList<Note> ls = NoteDao.GetChilds(parentId);
            return SetTimeToSys(ls);
        }

        public IList<Note> GetAll()
        {
            IList<Note> ls = new NoteDao().GetAll();
            return SetTimeToSys(ls);
        }

        public IList<Note> GetByTag(string tagId)
        {
            IList<Note> ls = new NoteDao().GetByTag(tagId);
            return SetTimeToSys(ls);
        }

        public IList<Note> GetLately(int sum)
        {
            IList<Note> ls = new NoteDao().GetLately(sum);
            return SetTimeToSys(ls);
        }

        public IList<Note> GetOftenList()
        {
            IList<Note> ls = new NoteDao().GetOftenList();
            return SetTimeToSys(ls);
        }

        public IList<Note> GetBySearchTitleRemark(string key)
        {
            // A key made only of whitespace gives an empty list without querying; the same holds
            // for the two search methods below.
            if (string.IsNullOrEmpty(key.Trim())) { return new List<Note>(); }
            IList<Note> ls = new NoteDao().GetBySearchTitleRemark(key);
            return SetTimeToSys(ls);
        }

        public IList<Note> GetBySearchTitle(string key)
        {
            if (string.IsNullOrEmpty(key.Trim())) { return new List<Note>(); }
            IList<Note> ls = new NoteDao().GetBySearchTitle(key);
            return SetTimeToSys(ls);
        }

        public IList<Note> GetByRemark(string key)
        {
            if (string.IsNullOrEmpty(key.Trim())) { return new List<Note>(); }
            IList<Note> ls = new NoteDao().GetByRemark(key);
            return SetTimeToSys(ls);
        }

        public IList<Note> GetByTimeField(DateTime start, DateTime end, bool isModify)
        {
            // The range is converted to UTC because stored times are UTC; isModify is passed to
            // the DAO unchanged.
            IList<Note> ls = new NoteDao().GetByTimeField(DateTimeSys.ToUtcTime(start), DateTimeSys.ToUtcTime(end), isModify);
            return SetTimeToSys(ls);
        }

        private static IList<Note> SetTimeToSys(IList<Note> ls)
        {
            // Converts each note in place and returns the same list, so callers can wrap a query
            // in one expression.
            if (ls == null) { return null; }
            foreach (Note n in ls)
            {
                SetTimeToSys(n);
            }
            return ls;
        }

        private static void SetTimeToSys(Note t)
        {
            if (t == null) { return; }
            // Converts the three stored time fields from UTC to the software's display time,
            // changing the object in place.
            t.CreateTime = DateTimeSys.UtcToSoftwareTime(t.CreateTime);
            t.LastEditTime = DateTimeSys.UtcToSoftwareTime(t.LastEditTime);
            t.LastModify = DateTimeSys.UtcToSoftwareTime(t.LastModify);
        }
        #endregion

        #region 通知监听

        //通知监听
        private static void NotifyListeners(NoteHandleArgs args)
        {
            // Invokes every subscriber synchronously on the calling thread; nothing is done when
            // there are no subscribers.
            if (HandleListener != null)
            {
                HandleListener(args);
            }
        }
        #endregion

        public static Dictionary<string, int> GetAllTagNoteSum()
        {
            return NoteDao.GetAllTagNoteSum();
        }

        #region 子节点Sum
        public static void SetChildsSum(IList<Note> ls, bool isDel)
        {
            // isDel is passed to the DAO unchanged; BuildFolderCache calls this with false for
            // each level of folders.
            NoteDao.SetChildsSum(ls, isDel);
        }
        #endregion

        /// <summary>
        /// 取得 指定 类型 的笔记总数
        /// </summary>
        /// <returns></returns>
        public int GetNoteCount(int type)
        {
            return new NoteDao().GetNoteCount(type);
        }

        /// <summary>
        /// 取得 回收站 的笔记总数
        /// </summary>
        /// <returns></returns>
        public int GetRecycleCount()
        {
            return new NoteDao().GetRecycleCount();
        }
        #endregion
    }
}
