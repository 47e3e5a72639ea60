using System;
using System.Collections.Generic;
using System.IO;
using Alvorio.Provice.ZenbeNo.View.Ribbon.Ztb;
using Alvorio.Provice.ZenbeNo.ViewModel.Gcxx;
using Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;

namespace GalnoRiaApps.Tests
{
    /// <summary>
    /// The ZenbeNo province's project-information grid (ZaoJia_GC_Gcxx.SetValue/GetValue): a field written to the
    /// property sheet reads back by its category and code; a category the sheet lacks reads as null.
    /// The ZenbeNo province's data-file writer (CreateXml_Hun.SplitJjcxSolsatia): of a section's pricing lines, the
    /// formulas of those whose names stand inside the chosen line's name are taken, not the chosen line itself nor
    /// an unnamed one. The index settings (XmSetZszbViewModel_Hun) of a unit open with no project chosen. The tender
    /// update (UpdateZbViewModel_Hun.fgGc_DoubleClick) copies the picked template into the project a second time.
    /// </summary>
    public class R5065bTests
    {
        [Fact]
        public void The_formulas_of_the_lines_named_inside_the_chosen_one_are_taken()
        {
            var chosen = new CreateXml_Hun.EconomicRecord { Name = "安全文明施工费合计", Solsatia = "F1+F2" };
            var items = new List<CreateXml_Hun.EconomicRecord>
            {
                chosen,
                new CreateXml_Hun.EconomicRecord { Name = "安全文明施工费", Solsatia = "F1" },
                new CreateXml_Hun.EconomicRecord { Name = "规费", Solsatia = "F3" },
                new CreateXml_Hun.EconomicRecord { Name = "", Solsatia = "F4" },
            };

            List<string> taken = new CreateXml_Hun().SplitJjcxSolsatia(chosen, items);

            Assert.Equal(new[] { "F1" }, taken);
        }

        [Fact]
        public void A_field_written_to_the_sheet_reads_back_and_a_missing_category_reads_null()
        {
            var sheet = new Dictionary<string, List<_Property>>
            {
                { "工程信息", new List<_Property> { new _Property { Bm = "GcMc" }, new _Property { Bm = "Jzmj" } } },
            };
            var grid = new ZaoJia_GC_Gcxx();

            grid.SetValue(sheet, "工程信息", "Jzmj", "120.5");

            Assert.Equal("120.5", grid.GetValue(sheet, "工程信息", "Jzmj"));
            Assert.Null(grid.GetValue(sheet, "工程信息", "GcMc"));
            Assert.Null(grid.GetValue(sheet, "招标信息", "Jzmj"));
        }

        [Fact]
        public void The_same_template_picked_twice_is_copied_again()
        {
            // The paths are written with backslashes, which name single files here.
            var xm = new XmProject_Data();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string source = dir + "ztbs\\T\\T.xml", target = dir + "ZTB\\026" + xm.SJXM["项目主键"].Value + "\\E.xml";
            File.WriteAllText(source, "<a/>");
            var view = new EditView();
            object list = typeof(EditView).GetField("zbSel").GetValue(view); // a WPF ListBox, the stand-in's here
            list.GetType().GetProperty("SelectedItem").SetValue(list, new Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb.ZtbTree { Category = "T", Code = "E" });
            view_Root.Instance.lstView.Add(view);
            view_Root.Instance.Sel_Tab_Index = view_Root.Instance.lstView.Count - 1;
            try
            {
                var vm = new UpdateZbViewModel_Hun(xm);
                vm.fgGc_DoubleClick();
                File.WriteAllText(source, "<b/>");
                vm.fgGc_DoubleClick();

                Assert.Equal("<b/>", File.ReadAllText(target));
            }
            finally
            {
                view_Root.Instance.lstView.Remove(view);
                File.Delete(source);
                File.Delete(target);
            }
        }

        [Fact]
        public void The_index_settings_of_a_unit_open_without_a_project_and_offer_the_fee_columns()
        {
            var vm = new Alvorio.Provice.ZenbeNo.ViewModel.Zszb.XmSetZszbViewModel_Hun(false);

            Assert.Equal(8, vm.ListZhysShow.Count);
        }
    }
}
