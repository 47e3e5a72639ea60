using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Xunit;

namespace GalnoRiaCore.Tests
{
    public class ZszbTests
    {
        [Fact]
        public void XmSetZszb_ShowXmDxZszb_KeepsOnlyTheImportedRowsOfTheUnitsPage()
        {
            var unit = new ZaoJia_Property();
            var ids = new PropertyGroup { Description = "主要id值", PropertyCollection = { new _Property { Name = "ZYID", Value = "U1" } } };
            var fees = new PropertyGroup { Name = "表达式6", PropertyCollection = { new _Property { ID = "F1", shjrexpr = "人工费,1.00", shwork = 1m } } };
            unit.DialogPage.TreeGroupCollection.Add(new TreeGroup { GroupCollection = { ids, fees } });
            // The imported file: settings of unit U1 for rows of majors M1 and M2 (M3 is not in it).
            GlobalStatusClass.GuoLvXml = XElement.Parse("<root><zszz>"
                + "<Fbfx ZYID='M1' ZhysZID='U1' DJSJ='人工费*1.1' NameSb='人工费' />"
                + "<Fbfx ZYID='M2' ZhysZID='U1' DJSJ='x' NameSb='材料费' /></zszz></root>");
            var vm = new XmSetZszbViewModel
            {
                FbfxByKey = new Dictionary<string, ObservableCollection<CostItem>>(),
                ListZhysShow = new ObservableCollection<FyShow> { new FyShow { ID = "F1" }, new FyShow { ID = "F9" } },
                ListDjZC = new ObservableCollection<ZaoJia_Xt_ZsConfigFbfx>
                {
                    new ZaoJia_Xt_ZsConfigFbfx { ZYID = "M1", C_ZID = "F1", DJSJ = "old" },
                    new ZaoJia_Xt_ZsConfigFbfx { ZYID = "M2", C_ZID = "F9" },
                    new ZaoJia_Xt_ZsConfigFbfx { ZYID = "M3", C_ZID = "F1" }
                }
            };

            vm.ShowXmDxZszb(unit);

            // A fee the unit's page lacks is no longer shown; a shown one takes the page's expression.
            Assert.Equal("F1", vm.ListZhysShow.Single().ID);
            Assert.Equal("人工费,1.00", vm.ListZhysShow[0].shjrexpr);
            // Kept: in the file and on the page, with the file's unit-price expression and name.
            ZaoJia_Xt_ZsConfigFbfx kept = vm.ListDjZC.Single();
            Assert.Equal("M1", kept.ZYID);
            Assert.Equal("人工费*1.1", kept.DJSJ);
            Assert.Equal("人工费", kept.NameSb);
        }
    }
}
