using System;
using System.IO;
using System.Reflection;
using TorveRex.Bizlogic.@global;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>019 (山西新点): the area context turns the dongle check off; the global context keeps it on.</summary>
    public class Part019Tests
    {
        [Fact]
        public void Shanxi_context_needs_no_dongle()
        {
            Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Alvorio.TorveRex.UI.DQBiaoKai.dll"));
            Type type = new TBContext().GetExtType("TorveRex.Bizlogic.山西新点.TBContext");
            Assert.NotNull(type);

            var area = (TBContext)Activator.CreateInstance(type);
            Assert.False(area.IsNeedDog());
            Assert.True(new TBContext().IsNeedDog());
        }
    }
}
