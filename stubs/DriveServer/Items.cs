// The folders and files that one route family of the drive-service stand-in (DriveServer.cs) keeps
// in memory: ids, names, parents, the versions of each file, metadata, shared links, the trash.
namespace DriveServer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Security.Cryptography;

    internal sealed class Item
    {
        public readonly List<Version> Versions = new List<Version>();
        public readonly Dictionary<string, Dictionary<string, object>> Metadata = new Dictionary<string, Dictionary<string, object>>();

        public string Id;
        public string Name;
        public Item Parent;
        public bool Folder;
        public string Link;
        public bool Trashed;
        public bool CopyRestricted;
        public DateTime Created = DateTime.UtcNow;
        public DateTime Modified = DateTime.UtcNow;

        public byte[] Data
        {
            get { return this.Versions.Count == 0 ? new byte[0] : this.Versions[this.Versions.Count - 1].Data; }
        }

        public long Size
        {
            get { return this.Data.Length; }
        }

        public Version Current
        {
            get { return this.Versions[this.Versions.Count - 1]; }
        }

        /// <summary>The item's path from the root, "/a/b.txt" (the root is "").</summary>
        public string Path
        {
            get { return this.Parent == null ? "" : this.Parent.Path + "/" + this.Name; }
        }
    }

    internal sealed class Version
    {
        public string Id;
        public byte[] Data;
        public DateTime Modified = DateTime.UtcNow;

        public string Sha1
        {
            get
            {
                using (var sha = SHA1.Create())
                {
                    return BitConverter.ToString(sha.ComputeHash(this.Data)).Replace("-", "").ToLowerInvariant();
                }
            }
        }
    }

    internal sealed class Items
    {
        private readonly Dictionary<string, Item> byId = new Dictionary<string, Item>();
        private readonly string prefix;
        private int next = 1000;

        public Items(string rootId, string prefix)
        {
            this.prefix = prefix;
            this.Root = new Item { Id = rootId, Name = "", Folder = true };
            this.byId[rootId] = this.Root;
        }

        public Item Root { get; private set; }

        public string NewId()
        {
            return this.prefix + (this.next++).ToString(CultureInfo.InvariantCulture);
        }

        public Item Find(string id)
        {
            Item item;
            return id != null && this.byId.TryGetValue(id, out item) ? item : null;
        }

        public IEnumerable<Item> All
        {
            get { return this.byId.Values.Where(i => i != this.Root); }
        }

        public IEnumerable<Item> Children(Item folder, bool trashed = false)
        {
            return this.byId.Values.Where(i => i.Parent == folder && i.Trashed == trashed).OrderBy(i => i.Name, StringComparer.Ordinal);
        }

        public Item Child(Item folder, string name)
        {
            return this.Children(folder).FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The item at a path "/a/b" (the root for "" or "/"), or null.</summary>
        public Item ByPath(string path)
        {
            Item item = this.Root;
            foreach (string name in (path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                item = item == null ? null : this.Child(item, name);
            }

            return item;
        }

        public Item Add(Item parent, string name, bool folder)
        {
            var item = new Item { Id = this.NewId(), Name = name, Parent = parent, Folder = folder };
            this.byId[item.Id] = item;
            return item;
        }

        /// <summary>Stores data as a new file, or as a new version of the file of that name.</summary>
        public Item Write(Item parent, string name, byte[] data)
        {
            Item item = this.Child(parent, name) ?? this.Add(parent, name, false);
            item.Versions.Add(new Version { Id = this.NewId(), Data = data });
            item.Modified = DateTime.UtcNow;
            return item;
        }

        /// <summary>A copy of the item (with its content, for a folder everything in it) under another parent.</summary>
        public Item Copy(Item item, Item parent, string name)
        {
            Item copy = this.Add(parent, name ?? item.Name, item.Folder);
            if (!item.Folder)
            {
                copy.Versions.Add(new Version { Id = this.NewId(), Data = item.Data });
            }

            foreach (Item child in this.Children(item).ToList())
            {
                this.Copy(child, copy, null);
            }

            return copy;
        }

        public void Move(Item item, Item parent, string name)
        {
            item.Parent = parent ?? item.Parent;
            item.Name = string.IsNullOrEmpty(name) ? item.Name : name;
            item.Modified = DateTime.UtcNow;
        }

        /// <summary>Removes the item and everything in it.</summary>
        public void Delete(Item item)
        {
            foreach (Item child in this.byId.Values.Where(i => i.Parent == item).ToList())
            {
                this.Delete(child);
            }

            this.byId.Remove(item.Id);
        }
    }
}
