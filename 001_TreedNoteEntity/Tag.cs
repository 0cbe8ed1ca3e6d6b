/*
 * Represents a tag or class label that can nest under a parent tag, with the root id "0" as its
 * default parent. It has a lazily created child list and a stored note count. Equality and hashing
 * use TagId only, so two instances with the same id count as one tag.
 */
using System;
using System.Collections.Generic;

namespace Selvetix.TreedNote.WinPc.Entity
{
    public sealed class Tag : IEquatable<Tag>
    {
        public const String TAG_ROOT_ID = "0";

        private String tagId = "";
        private String parentId = TAG_ROOT_ID;
        private String name = "";
        private emTagType tagType = emTagType.Tag;
        private bool isOften = false;
        private double sortNumber = 100;
        private DateTime lastModify;
        private DateTime createTime;
        private int noteSum = 0;
        private String fullName = "";
        private List<Tag> childs;

        public String TagId
        {
            get => this.tagId;

            set => this.tagId = value;
        }

        public String ParentId
        {
            get => this.parentId;

            set => this.parentId = value;
        }

        public String Name
        {
            get => this.name;

            // Every dot in a name is stored as an underscore, so "v1.2" becomes "v1_2". A null
            // value throws, because Replace is called on it.
            set => this.name = value.Replace(".", "_");
        }

        public emTagType TagType
        {
            get => this.tagType;

            set => this.tagType = value;
        }

        public bool IsOften
        {
            get => this.isOften;

            set => this.isOften = value;
        }

        public double SortNumber
        {
            get => this.sortNumber;

            set => this.sortNumber = value;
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

        public int NoteSum
        {
            get => this.noteSum;

            set => this.noteSum = value;
        }

        /// <summary>
        /// Creates the list on the first call and then returns that same instance, so additions
        /// made through it are kept.
        /// </summary>
        public IList<Tag> GetChilds()
        {
            if (childs == null)
                childs = new List<Tag>();
            return childs;
        }

        public void SetChilds(List<Tag> tags)
        {
            childs = tags;
        }

        public String FullName
        {
            get => fullName;

            set => fullName = value;
        }

        /// <summary>
        /// Copies only the id, parent, name, type and sort number. IsOften, the timestamps,
        /// NoteSum, FullName and the children keep their defaults. Passing the name through the
        /// setter again changes nothing, since it has no dots left.
        /// </summary>
        public Tag Clone()
        {
            Tag tag = new Tag();

            tag.TagId = this.tagId;
            tag.ParentId = this.parentId;
            tag.Name = this.name;
            tag.TagType = this.tagType;
            tag.SortNumber = this.sortNumber;

            return tag;
        }


        public bool Equals(Tag other)
        {
            if (Object.ReferenceEquals(other, null))
                return false;

            if (Object.ReferenceEquals(this, other))
                return true;

            // Compares the ids ordinally and ignores every other field.
            return this.TagId.Equals(other.TagId);
        }

        public override int GetHashCode()
        {
            return this.TagId.GetHashCode();
        }
    }
}
