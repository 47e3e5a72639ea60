// Own code written for the build: what the new-unit window (AddDw) reads and saves, written from it (no part holds
// it; another version's budget-file layer). The budget settings (regions, pricing methods, professions, fee items,
// templates) are read from Config\BudgetSettings.json beside the program when it is there (file name chosen), else
// the lists are empty. The new files (预算, 决算, 估价, 标底, 招标, 投标, 结算, 单位) are kept by BaseDbDefines.Mga for the
// run, a name at most once per kind. The main window of this version has no page for these files, so
// AppViewModel's Open* steps have nothing to open.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;
using Newtonsoft.Json;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    /// <summary>The stage a new file is made in, by the status list's position (values chosen in that order; position 7
    /// and above make a unit file).</summary>
    public enum EnumCzzt
    {
        预算状态 = 0,
        决算状态 = 1,
        估价状态 = 2,
        标底状态 = 3,
        招标状态 = 4,
        结算状态 = 5,
        投标状态 = 6,
    }

    /// <summary>The pricing method the new file's fee items are listed for (values chosen).</summary>
    public enum EnumJJFF
    {
        规费法 = 0,
        电价法 = 1,
        模板法 = 2,
    }

    public class DiquList
    {
        public string ID { get; set; }
        /// <summary>The region code (province codes are multiples of 10000).</summary>
        public string Id { get; set; }
        public string Mc { get; set; }
        public string Type1 { get; set; }
        public override string ToString() { return Mc; }
    }

    public class DwList
    {
        public string ID { get; set; }
        public string Mc { get; set; }
        public override string ToString() { return Mc; }
    }

    /// <summary>A profession (project category) row; listed as the unit list's categories.</summary>
    public class ZyList : DwList
    {
        public string IsOk { get; set; }
    }

    /// <summary>A fee item of a region, with whether each pricing method uses it ("1").</summary>
    public class Jjff
    {
        public string Fld { get; set; }
        public string Mc { get; set; }
        public string Method1 { get; set; }
        public string Mthod2 { get; set; }
        public string Method3 { get; set; }
        public override string ToString() { return Mc; }
    }

    /// <summary>A template (模板) of the budget files.</summary>
    public class Mbmc
    {
        public int Id { get; set; }
        public string Mc { get; set; }
    }

    public class BudgetSettings
    {
        public List<DiquList> DiquList { get; set; } = new List<DiquList>();
        public List<DeList> DeList { get; set; } = new List<DeList>();
        public List<ZyList> dwList { get; set; } = new List<ZyList>();
        public List<Jjff> Jjff { get; set; } = new List<Jjff>();
        public List<Mbmc> Mbmc { get; set; } = new List<Mbmc>();
    }

    public static class HdBudgetSettings
    {
        public static BudgetSettings _budgetSettings = Load();

        static BudgetSettings Load()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "BudgetSettings.json");
            return File.Exists(path) ? JsonConvert.DeserializeObject<BudgetSettings>(File.ReadAllText(path)) ?? new BudgetSettings() : new BudgetSettings();
        }
    }

    /// <summary>A new budget file: its name, category, region, pricing method, stage and template.</summary>
    public class BudgetFileRow
    {
        public string ID { get; set; }
        public string Mc { get; set; }
        public string Gclx { get; set; }
        public string Sf { get; set; }
        public string Jsfs { get; set; }
        public int Czzt { get; set; }
        /// <summary>The template's id, or "" when none is chosen.</summary>
        public object Jsmb { get; set; }
        /// <summary>The bid form (tender stages).</summary>
        public string Etbfs { get; set; }
        public string CreateMan { get; set; }
        public string Modify { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ModifyDate { get; set; }
        public int IsDelete { get; set; }
    }

    public class ys : BudgetFileRow { }
    public class jsws : BudgetFileRow { }
    public class gjws : BudgetFileRow { }
    public class bdws : BudgetFileRow { }
    public class zbws : BudgetFileRow { }
    public class tbws : BudgetFileRow { }
    public class dwws : BudgetFileRow { }

    /// <summary>The budget files and settings.</summary>
    public class BudgetFileStore
    {
        readonly Dictionary<string, List<BudgetFileRow>> files = new Dictionary<string, List<BudgetFileRow>>();

        public IEnumerable<Jjff> GetQCfys() { return HdBudgetSettings._budgetSettings.Jjff; }

        public IEnumerable<Mbmc> GetMbmcs() { return HdBudgetSettings._budgetSettings.Mbmc; }

        /// <summary>Keeps the file under its kind; 名称重复 when a file of that kind has the name.</summary>
        int Add(string kind, BudgetFileRow row)
        {
            List<BudgetFileRow> list;
            if (!files.TryGetValue(kind, out list))
                files.Add(kind, list = new List<BudgetFileRow>());
            if (list.Any(r => r.IsDelete == 0 && r.Mc == row.Mc))
                return Error.名称重复;
            list.Add(row);
            return Error.成功;
        }

        public int AddYswj(ys row) { return Add("预算", row); }
        public int AddJsws(jsws row) { return Add("决算", row); }
        public int AddJses(jsws row) { return Add("结算", row); }
        public int AddGjws(gjws row) { return Add("估价", row); }
        public int AddBdws(bdws row) { return Add("标底", row); }
        public int AddZbws(zbws row) { return Add("招标", row); }
        public int AddTbws(tbws row) { return Add("投标", row); }
        public int AddDwws(dwws row) { return Add("单位", row); }
    }

    public static class BaseDbDefines
    {
        public static BudgetFileStore Mga { get; } = new BudgetFileStore();
    }

    public class BillDTO
    {
        public string Title { get; set; }
    }

    /// <summary>Opens a new file in the main window; this version's main window has no page for them.</summary>
    public static class AppViewModel
    {
        public static void OpenYs(BillDTO bill, int page) { }
        public static void OpenJses(BillDTO bill, int page) { }
        public static void OpenJss(BillDTO bill, int page) { }
        public static void OpenGjs(BillDTO bill, int page) { }
        public static void OpenBds(BillDTO bill, int page) { }
        public static void OpenZbs(BillDTO bill, int page) { }
        public static void OpenTbs(BillDTO bill, int page) { }
        public static void OpenDws(BillDTO bill, int page) { }
    }

    public static class EppControls
    {
        public static class MessageBoxes
        {
            public static bool ShowMsgQuestion(string text)
            {
                return MessageBox.Show(text, "提示", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
            }

            public static void ShowMsgWarning(string text)
            {
                MessageBox.Show(text, "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
