using System.Linq;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Xunit;

namespace Selvetix.TreedNote.WinPc.Tests
{
    public class NoteSysTests
    {
        public NoteSysTests() { TestDb.Init(); }

        [Fact]
        public void FolderAndNoteAreAddedAndListed()
        {
            NoteSys sys = new NoteSys();
            Note folder = new Note { ParentId = Note.NOOT_ROOT_ID, Title = "工作" };
            Assert.True(sys.AddFolder(folder));
            Note note = new Note { ParentId = folder.NoteId, Title = "周报", Body = "<p>本周</p>" };
            Assert.True(sys.AddNote(note));

            Assert.Contains(NoteSys.GetChilds(folder.NoteId), n => n.Title == "周报");
            Assert.Equal(1, NoteSys.GetChildSum(folder.NoteId));
            Assert.NotNull(NoteSys.GetFolderByIdFromCache(folder.NoteId));
        }
    }
}
