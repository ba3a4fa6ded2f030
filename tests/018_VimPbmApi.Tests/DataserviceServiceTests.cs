using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web.Services.Protocols;
using InventoryServiceApi;
using VimSpsApi;
using Xunit;

namespace VimPbmApi.Tests
{
    [Collection("management server")]
    public class DataserviceServiceTests
    {
        private static readonly ManagedObjectReference Manager = new ManagedObjectReference { type = "InventoryServiceTagManager", Value = "TagManager" };
        private readonly ManagementServer _server;
        private readonly DataserviceService _tags;

        public DataserviceServiceTests(ManagementServer server)
        {
            _server = server;
            _tags = server.Tags();
        }

        private ManagedObjectReference Category(string name, bool multiple)
        {
            return _tags.CreateInventoryServiceCategory(Manager, new InventoryServiceCategoryInfo { name = name, multipleCardinality = multiple });
        }

        private ManagedObjectReference Tag(string name, ManagedObjectReference category)
        {
            return _tags.CreateInventoryServiceTag(Manager, new InventoryServiceTagInfo { name = name, category = category });
        }

        [Fact]
        public void CategoriesAndTagsAreCreatedOnceAndListedPerCategory()
        {
            ManagedObjectReference category = Category("Create-owner", true);
            ManagedObjectReference tag = Tag("alice", category);
            Tag("bob", Category("Create-team", true));

            Assert.Contains(_tags.EnumerateInventoryServiceCategories(Manager), c => c.Value == category.Value);
            Assert.Equal(new[] { tag.Value }, _tags.EnumerateInventoryServiceTags(category).Select(t => t.Value));
            SoapException twice = Assert.Throws<SoapException>(() => Tag("alice", category));
            Assert.Contains("AlreadyExists", twice.Detail.OuterXml);
            Assert.Throws<SoapException>(() => Tag("carol", new ManagedObjectReference { type = "InventoryServiceCategory", Value = "gone" }));
            Assert.Throws<SoapException>(() => _server.Tags(new CookieContainer()).EnumerateInventoryServiceCategories(Manager));
        }

        [Fact]
        public void DeletingACategoryDeletesItsTagsAndTheirAttachments()
        {
            ManagedObjectReference category = Category("Delete-zone", true);
            ManagedObjectReference tag = Tag("east", category);
            _tags.AttachInventoryServiceTagsToObject(Manager, "vm-101", new[] { tag });
            _tags.DeleteInventoryServiceCategory(category);

            Assert.DoesNotContain(_tags.EnumerateInventoryServiceTags(Manager) ?? new ManagedObjectReference[0], t => t.Value == tag.Value);
            Assert.DoesNotContain("east", ((Vim25Server.DataserviceEndpoint)_server.Server.Endpoint("/sdk/dataservice")).TagsOf("vm-101"));
            Assert.Throws<SoapException>(() => _tags.DeleteInventoryServiceTag(tag));
        }

        [Fact]
        public void SingleCardinalityCategoryAllowsOneTagPerObject()
        {
            ManagedObjectReference category = Category("Attach-env", false);
            ManagedObjectReference prod = Tag("prod", category);
            ManagedObjectReference test = Tag("test", category);
            _tags.AttachInventoryServiceTagsToObject(Manager, "vm-100", new[] { prod });
            SoapException e = Assert.Throws<SoapException>(() => _tags.AttachInventoryServiceTagsToObject(Manager, "vm-100", new[] { test }));
            Assert.Contains("one tag per object", e.Message);
            Vim25Server.DataserviceEndpoint endpoint = (Vim25Server.DataserviceEndpoint)_server.Server.Endpoint("/sdk/dataservice");
            Assert.Contains("prod", endpoint.TagsOf("vm-100"));

            _tags.DetachInventoryServiceTagsFromObject(Manager, "vm-100", new[] { prod });
            _tags.AttachInventoryServiceTagsToObject(Manager, "vm-100", new[] { test });
            Assert.Contains("test", endpoint.TagsOf("vm-100"));
            Assert.DoesNotContain("prod", endpoint.TagsOf("vm-100"));
            Assert.Throws<SoapException>(() => _tags.AttachInventoryServiceTagsToObject(Manager, "vm-999", new[] { test }));
        }

        [Fact]
        public void AsyncFormHandsTheResultToTheCompletedEvent()
        {
            ManagedObjectReference category = Category("Async-site", true);
            EnumerateInventoryServiceCategoriesCompletedEventArgs done = null;
            ManualResetEvent signal = new ManualResetEvent(false);
            _tags.EnumerateInventoryServiceCategoriesCompleted += (sender, e) => { done = e; signal.Set(); };
            _tags.EnumerateInventoryServiceCategoriesAsync(Manager);
            Assert.True(signal.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.Contains(done.Result, c => c.Value == category.Value);
        }
    }
}
