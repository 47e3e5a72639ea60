using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TorveRex;
using TorveRex.Bizlogic;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>
    /// 027-050: the splash's plug-in scan (001 frmScreen) takes the DLLs whose name starts with "Alvorio" from the
    /// program's folder, and registers each BaseForm or IRunner type under its [TBUI] keys, replacing the
    /// base UI's form where ReplaceBZB is set. Each area plug-in's output is such a DLL and its forms
    /// carry the keys of the home window's modules for its area.
    /// </summary>
    public class AreaPluginScanTests
    {
        [Theory]
        [InlineData("Alvorio.TorveRex.UI.SelriRex.dll", "-104")]
        [InlineData("Alvorio.TorveRex.UI.DQBiaoKai.dll", "-100,M_NewFile,-104,3,M_ExpZBFile")]
        [InlineData("Alvorio.TorveRex.UI.TelmeLin.dll", "M_GetHYInfo,M_NewFile,-100,-101")]
        [InlineData("Alvorio.TorveRex.UI.DQEvnoLin.dll", "-104,3,M_ExpDYFile")]
        [InlineData("Alvorio.TorveRex.UI.CYLETOR.dll", "M_NewFile,3")]
        [InlineData("Alvorio.TorveRex.UI.FenreVik.dll", "25,8,M_GetHYInfo,9,19,22,23")]
        [InlineData("Alvorio.TorveRex.UI.TellaFen.dll", "M_NewFile,-205,9,19,-104")]
        [InlineData("Alvorio.TorveRex.UI.MIREVEX.dll", "M_ExpQD,37,-104,M_GetHYInfo")]
        [InlineData("Alvorio.TorveRex.UI.DQQualeVioYKT.dll", "M_NewFile,22,10")]
        [InlineData("Alvorio.TorveRex.UI.IxroRio.dll", "Edit")]
        [InlineData("Alvorio.TorveRex.UI.RenvoNo.dll", "3,23")]
        [InlineData("Alvorio.TorveRex.UI.DQSytaVik.dll", "23,M_GetHYInfo")]
        [InlineData("Alvorio.TorveRex.UI.MiriRix.dll", "M_ViewDYFile,M_ExpQD,25,M_ExpZBFile,22,5,6,7,14,23,M_GetHYInfo")]
        [InlineData("Alvorio.TorveRex.UI.IxnoRel.dll", "3,M_NewFile,72")]
        [InlineData("Alvorio.TorveRex.UI.MibeZo.dll", "23,5,6,7,14,37,22,-101")]
        [InlineData("Alvorio.TorveRex.UI.DorneVik.dll", "M_ViewZBFile,M_ExpQD,22,4,17,18,9,5,M_GetHYInfo")]
        [InlineData("Alvorio.TorveRex.UI.DORRIRIA.dll", "22,M_Question,M_GetHYInfo,-104")]
        [InlineData("Alvorio.TorveRex.UI.EvnoVel.dll", "3,1")]
        [InlineData("Alvorio.TorveRex.UI.ObmeTor.dll", "-100,-104")]
        [InlineData("Alvorio.TorveRex.UI.AltaTo.dll", "-100,M_NewFile,3")]
        public void Area_plugin_is_scanned_and_registers_its_forms(string dll, string keys)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll);
            Assert.True(File.Exists(path));
            Assert.StartsWith("Alvorio", Path.GetFileName(path));

            var found = Assembly.LoadFrom(path).GetTypes()
                .Where(tp => ComFunction.IsBaseOfType(tp, typeof(BaseForm)) || ComFunction.IsBaseOfType(tp, typeof(IRunner)))
                .SelectMany(tp => tp.GetCustomAttributes(typeof(TBUIAttribute), true).Cast<TBUIAttribute>())
                .ToList();
            foreach (string key in keys.Split(','))
            {
                Assert.Contains(found, a => a.DisplayType == key && a.ReplaceBZB);
            }
        }
    }
}

namespace RegionalPlugins.Tests
{
    /// <summary>The program's context for the configured area (TBContext.CreateInstance: the area's own where the plug-in has one)
    /// gives the area plug-in's BiaoShuManage as its bid-file builder.</summary>
    public class AreaBuilderTests
    {
        [Theory]
        [InlineData("Alvorio.TorveRex.UI.RenvoNo.dll", "克州", "TorveRex.Bizlogic.克州.BiaoShuManage")]
        [InlineData("Alvorio.TorveRex.UI.DQSytaVik.dll", "alreto", "TorveRex.Bizlogic.alreto.BiaoShuManage")]
        [InlineData("Alvorio.TorveRex.UI.ObmeTor.dll", "solbelix", "TorveRex.Bizlogic.solbelix.BiaoShuManage")]
        public void Area_bid_builder_is_the_plugins_own(string dll, string area, string builder)
        {
            System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, dll));
            AreaConfig.AsInstance(AreaConfig.Read(area, "投标工具", "V1"), () =>
            {
                var ctx = TorveRex.Bizlogic.@global.TBContext.CreateInstance();
                Assert.Equal(builder, ctx.BiaoShuManage.GetType().FullName);
                Assert.Same(ctx, ctx.BiaoShuManage.TBContext);
            });
        }
    }
}
