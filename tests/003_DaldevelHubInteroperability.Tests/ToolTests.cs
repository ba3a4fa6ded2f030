using Daldevel.Hub.Interoperability.Tool;
using Xunit;

namespace Daldevel.Hub.Interoperability.Tests
{
    public class ToolTests
    {
        private static readonly object[] Records =
        {
            new { id = 1, name = "b,c", sub = new { x = 1, y = "z" }, items = new[] { new { k = "a" }, new { k = "b" } } },
            new { id = 2, name = "d", sub = new { x = 2, y = "w" }, items = new[] { new { k = "c" }, new { k = "d" } } },
        };

        [Fact]
        public void BuildResponse_WritesJsonByDefault()
        {
            Assert.Equal("[{\"id\":1,\"name\":\"b,c\",\"sub\":{\"x\":1,\"y\":\"z\"},\"items\":[{\"k\":\"a\"},{\"k\":\"b\"}]},{\"id\":2,\"name\":\"d\",\"sub\":{\"x\":2,\"y\":\"w\"},\"items\":[{\"k\":\"c\"},{\"k\":\"d\"}]}]", Tool.Tool.BuildResponse(Records, null));
        }

        [Fact]
        public void BuildResponse_FlattensRecordsIntoCsv()
        {
            var csv = Tool.Tool.BuildResponse(Records, "csv").Replace("\r\n", "\n");

            Assert.Equal("id,name,sub.x,sub.y,items0.k,items1.k\n1,\"b,c\",1,z,a,b\n2,d,2,w,c,d\n", csv);
        }

        [Fact]
        public void BuildResponse_OtherFormatGivesEmptyText()
        {
            Assert.Equal(string.Empty, Tool.Tool.BuildResponse(Records, "CSV"));
        }
    }
}
