using System.Collections.Generic;
using System.Data;
using Alvorio.Frame.Common;
using Xunit;

namespace FrameCommon.Tests
{
    public class CollectionOperateTests
    {
        public class Item
        {
            public string Mc { get; set; }
            public int? Sl { get; set; }
        }

        [Fact]
        public void ConvertTo_EntitiesWithANullableProperty_GivesATable()
        {
            DataTable table = CollectionOperate<Item>.ConvertTo(new List<Item> { new Item { Mc = "a", Sl = 2 }, new Item { Mc = "b" } });

            Assert.Equal(typeof(int), table.Columns["Sl"].DataType);
            Assert.Equal(2, table.Rows[0]["Sl"]);
            Assert.Equal(System.DBNull.Value, table.Rows[1]["Sl"]);
        }
    }
}
