// Stand-in for the inventory tag service (urn:inventoryservice, /sdk/dataservice) of the management server:
// tag categories, tags in them, and the tags attached to objects of the vim25 inventory (an object carries at
// most one tag of a category that is not multiple-cardinality). What the calls create stays for later calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using InventoryServiceApi;
using VimSpsApi;

namespace Vim25Server
{
    public class DataserviceEndpoint : SoapEndpoint
    {
        private readonly Func<string, bool> _objectExists;
        private readonly Dictionary<string, InventoryServiceCategoryInfo> _categories = new Dictionary<string, InventoryServiceCategoryInfo>();
        private readonly Dictionary<string, InventoryServiceTagInfo> _tags = new Dictionary<string, InventoryServiceTagInfo>();
        private readonly Dictionary<string, List<string>> _attached = new Dictionary<string, List<string>>();
        private int _next = 1;

        public DataserviceEndpoint(Func<string, bool> objectExists) : base("urn:inventoryservice", typeof(DataserviceService))
        {
            _objectExists = objectExists;
        }

        public string[] TagsOf(string obj)
        {
            List<string> tags;
            return _attached.TryGetValue(obj, out tags) ? tags.Select(t => _tags[t].name).ToArray() : new string[0];
        }

        public override object Invoke(string name, XmlElement op)
        {
            ManagedObjectReference _this = Arg<ManagedObjectReference>(op, "_this");
            switch (name)
            {
                case "CreateInventoryServiceCategory":
                    InventoryServiceCategoryInfo category = Arg<InventoryServiceCategoryInfo>(op, "info");
                    if (category == null || string.IsNullOrEmpty(category.name))
                    {
                        throw Invalid("info.name", null);
                    }
                    if (_categories.Values.Any(c => c.name == category.name))
                    {
                        throw Exists(category.name);
                    }
                    string categoryId = "urn:inventoryservice:InventoryServiceCategory:category-" + _next++;
                    _categories[categoryId] = category;
                    return new ManagedObjectReference { type = "InventoryServiceCategory", Value = categoryId };
                case "CreateInventoryServiceTag":
                    InventoryServiceTagInfo tag = Arg<InventoryServiceTagInfo>(op, "info");
                    if (tag == null || string.IsNullOrEmpty(tag.name))
                    {
                        throw Invalid("info.name", null);
                    }
                    Category(tag.category);
                    if (_tags.Values.Any(t => t.category.Value == tag.category.Value && t.name == tag.name))
                    {
                        throw Exists(tag.name);
                    }
                    string tagId = "urn:inventoryservice:InventoryServiceTag:tag-" + _next++;
                    _tags[tagId] = tag;
                    return new ManagedObjectReference { type = "InventoryServiceTag", Value = tagId };
                case "DeleteInventoryServiceCategory":
                    Category(_this);
                    foreach (string id in _tags.Where(t => t.Value.category.Value == _this.Value).Select(t => t.Key).ToList())
                    {
                        DeleteTag(id);
                    }
                    _categories.Remove(_this.Value);
                    return null;
                case "DeleteInventoryServiceTag":
                    Tag(_this);
                    DeleteTag(_this.Value);
                    return null;
                case "EnumerateInventoryServiceTags":
                    bool ofCategory = _this != null && _this.type == "InventoryServiceCategory";
                    if (ofCategory)
                    {
                        Category(_this);
                    }
                    return _tags.Where(t => !ofCategory || t.Value.category.Value == _this.Value)
                        .Select(t => new ManagedObjectReference { type = "InventoryServiceTag", Value = t.Key }).ToArray();
                case "EnumerateInventoryServiceCategories":
                    return _categories.Keys.Select(c => new ManagedObjectReference { type = "InventoryServiceCategory", Value = c }).ToArray();
                case "AttachInventoryServiceTagsToObject":
                    string target = Object(Text(op, "object"));
                    List<string> attached = _attached.ContainsKey(target) ? new List<string>(_attached[target]) : new List<string>();
                    foreach (ManagedObjectReference attach in Args<ManagedObjectReference>(op, "tag"))
                    {
                        InventoryServiceTagInfo info = Tag(attach);
                        if (attached.Contains(attach.Value))
                        {
                            continue;
                        }
                        if (!_categories[info.category.Value].multipleCardinality && attached.Any(t => _tags[t].category.Value == info.category.Value))
                        {
                            throw Invalid("tag", "category " + _categories[info.category.Value].name + " allows one tag per object");
                        }
                        attached.Add(attach.Value);
                    }
                    _attached[target] = attached;
                    Console.WriteLine(target + " tags: " + string.Join(", ", TagsOf(target)));
                    return null;
                case "DetachInventoryServiceTagsFromObject":
                    string from = Object(Text(op, "object"));
                    foreach (ManagedObjectReference detach in Args<ManagedObjectReference>(op, "tag"))
                    {
                        Tag(detach);
                        if (_attached.ContainsKey(from))
                        {
                            _attached[from].Remove(detach.Value);
                        }
                    }
                    Console.WriteLine(from + " tags: " + string.Join(", ", TagsOf(from)));
                    return null;
                default:
                    throw new ServiceFault("Method " + name + " is not served.", new NotSupported());
            }
        }

        private InventoryServiceCategoryInfo Category(ManagedObjectReference category)
        {
            if (category == null || !_categories.ContainsKey(category.Value))
            {
                throw NotFound(category);
            }
            return _categories[category.Value];
        }

        private InventoryServiceTagInfo Tag(ManagedObjectReference tag)
        {
            if (tag == null || !_tags.ContainsKey(tag.Value))
            {
                throw NotFound(tag);
            }
            return _tags[tag.Value];
        }

        private string Object(string obj)
        {
            if (obj == null || !_objectExists(obj))
            {
                throw NotFound(new ManagedObjectReference { Value = obj });
            }
            return obj;
        }

        private void DeleteTag(string id)
        {
            _tags.Remove(id);
            foreach (List<string> tags in _attached.Values)
            {
                tags.Remove(id);
            }
        }
    }
}
