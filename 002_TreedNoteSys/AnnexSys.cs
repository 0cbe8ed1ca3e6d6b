/*
 * Wraps the annex data-access calls. New annexes get a fresh GUID and UTC timestamps, and sync
 * updates either insert or update by id. Single and per-note reads convert the stored UTC create
 * and modify times to software time before returning them, while the not-uploaded list comes back
 * in UTC.
 */
using Selvetix.TreedNote.WinPc.DBAccess;
using Selvetix.TreedNote.WinPc.Entity;
using System;
using System.Collections.Generic;

namespace Selvetix.TreedNote.WinPc.Sys
{
    public sealed class AnnexSys
    {
        /// <summary>
        /// Returns false for null. Otherwise any FileId the caller set is replaced by a new GUID,
        /// and both timestamps are set to the current time in UTC before the insert.
        /// </summary>
        public bool AddAnnex(Annex t)
        {
            if (t == null)
            {
                return false;
            }
            t.FileId = ConfigSys.GetGuid();
            t.FileLastModify = DateTimeSys.ToUtcTime(DateTime.Now);
            t.CreateTime = DateTimeSys.ToUtcTime(DateTime.Now);
            return (new AnnexDao()).AddAnnex(t);
        }

        /// <summary>
        /// Inserts the annex when no record has its FileId; otherwise updates only its modify time
        /// and upload flag. FileLastModify is passed as given, with no UTC conversion, unlike
        /// Update below.
        /// </summary>
        public bool UpdateSync(Annex a, bool isUpload)
        {
            if (Get(a.FileId) == null)
            {
                return (new AnnexDao()).AddAnnex(a);
            }
            return (new AnnexDao()).Update(a.FileId, a.FileLastModify, isUpload);
        }
        public bool Update(string fileId, DateTime modify, bool isUpload)
        {
            return (new AnnexDao()).Update(fileId, DateTimeSys.ToUtcTime(modify), isUpload);
        }
        public bool UpdateSyncFlag(string fileId, bool isUpload)
        {
            return (new AnnexDao()).UpdateSyncFlag(fileId, isUpload);
        }
        public void Del(string fileId)
        {
            (new AnnexDao()).Del(fileId);
        }
        /// <summary>
        /// The times in this list are left in UTC, as the name says.
        /// </summary>
        public IList<Annex> GetNoUploadFilesUtcTime()
        {
            return (new AnnexDao()).GetNoUploadFiles();
        }

        public Annex Get(string fileId)
        {
            Annex a = (new AnnexDao()).GetAnnex(fileId);
            if (a != null)
            {
                SetTimeToSys(a);
            }
            return a;
        }

        public Annex GetByName(string fileName)
        {
            Annex a = (new AnnexDao()).GetByName(fileName);
            if (a != null)
            {
                SetTimeToSys(a);
            }
            return a;
        }
        public Annex GetByNoteIdName(string noteId, string fileName)
        {
            Annex a = (new AnnexDao()).GetByNoteIdName(noteId, fileName);
            if (a != null)
            {
                SetTimeToSys(a);
            }
            return a;
        }

        public static IList<Annex> GetByNote(string noteId)
        {
            IList<Annex> ret = AnnexDao.GetByNote(noteId);
            foreach (Annex a in ret)
            {
                SetTimeToSys(a);
            }
            return ret;
        }

        public IList<string> GetAllName()
        {
            return (new AnnexDao()).GetAllName();
        }

        private static void SetTimeToSys(Annex t)
        {
            if (t == null)
            {
                return;
            }
            t.CreateTime = DateTimeSys.UtcToSoftwareTime(t.CreateTime);
            t.FileLastModify = DateTimeSys.UtcToSoftwareTime(t.FileLastModify);
        }

    }
}
