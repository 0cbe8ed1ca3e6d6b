/*
 * Tests the tag service against a freshly prepared test database. One test tags two notes in a
 * folder, checks the cached note count, the tags found for a note and the notes found for the tag,
 * then clears the tags again. The other checks the codes AddTag returns.
 */
using System.Collections.Generic;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Xunit;

namespace Selvetix.TreedNote.WinPc.Tests
{
    public class TagSysTests
    {
        /// <summary>
        /// xUnit creates a new instance for each fact, so TestDb.Init runs before every test.
        /// </summary>
        public TagSysTests() { TestDb.Init(); }

        [Fact]
        public void TagIsSetOnNotesAndCounted()
        {
            TagSys tagSys = new TagSys();
            Tag tag = new Tag { Name = "重要", TagType = emTagType.Tag };
            Assert.Equal(1, tagSys.AddTag(tag));

            NoteSys noteSys = new NoteSys();
            Note folder = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "标签夹" };
            noteSys.AddFolder(folder);
            Note a = new Note { ParentId = folder.NoteId, Title = "甲" };
            Note b = new Note { ParentId = folder.NoteId, Title = "乙" };
            noteSys.AddNote(a);
            noteSys.AddNote(b);

            noteSys.SetTag(new List<Note> { a, b }, new List<Tag> { tag });

            // NoteSum is read through the static cache, so SetTag must update that cache as well
            // as the stored links.
            Assert.Equal(2, TagSys.GetByTagIdFromCache(tag.TagId).NoteSum);
            Assert.Contains(tagSys.GetByNote(a.NoteId), t => t.TagId == tag.TagId);
            Assert.Equal(2, noteSys.GetByTag(tag.TagId).Count);

            // An empty tag list removes the tag from both notes, so the count falls from 2 to 0.
            noteSys.SetTag(new List<Note> { a, b }, new List<Tag>());
            Assert.Equal(0, TagSys.GetByTagIdFromCache(tag.TagId).NoteSum);
        }

        [Fact]
        public void SameNameTagUnderOneParentIsRefused()
        {
            TagSys tagSys = new TagSys();
            Assert.Equal(1, tagSys.AddTag(new Tag { Name = "旅行" }));
            // A second tag with the same name and the same default parent returns -2.
            Assert.Equal(-2, tagSys.AddTag(new Tag { Name = "旅行" }));
            // A ParentId that no stored tag has returns -4.
            Assert.Equal(-4, tagSys.AddTag(new Tag { Name = "孤儿", ParentId = "no-such-tag" }));
        }
    }
}
