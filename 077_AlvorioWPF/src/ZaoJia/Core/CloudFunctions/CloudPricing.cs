// Own code written for the build: what 077's CloudInterface (the cloud pricing gateway) calls and no part holds,
// written from that caller: the bill summary's cloud fields, the bill entry made from a summary, its quota and price
// references, the cloud random number (NewCloudData, asked for by the CloudRandom dialog) and AlvorioOperate.GetInt.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    public partial class PriceListSummary
    {
        /// <summary>The item's three costs as quantity pricing copies them: labour (wzgcpj), machine, material.</summary>
        public decimal wzgcpj { get; set; }
        public decimal FeioLabAndMachPri { get; set; }
        public decimal FeioMatePri { get; set; }

        public string codelist { get; set; }
        public string qdh { get; set; }
        public string qdhmc { get; set; }
        public string gclmc { get; set; }
        public string xh { get; set; }
        public string kj_Code { get; set; }
        public string gldfxmmc { get; set; }
        public string kjwj_Guid { get; set; }
        public string Bdgczhys_Guid { get; set; }
        public List<string> listyjhslocation { get; set; }
        /// <summary>计算方式.</summary>
        public string Jsfs { get; set; }
    }

    public partial class CloudData_Zj_Qd
    {
        public CloudData_Zj_Qd()
        {
        }

        /// <summary>A bill entry for the summary: its code and name, the summary kept with its costs.</summary>
        public CloudData_Zj_Qd(PriceListSummary qd)
        {
            Qd = qd;
            BillCode = qd.qdh;
            BillName = qd.qdhmc;
        }

        /// <summary>The summary the entry was made from.</summary>
        public PriceListSummary Qd { get; set; }

        /// <summary>The quota and price references found for the entry.</summary>
        public List<CloudData_De> listcloudDelist_Ck { get; set; }
        public List<CloudData_Zj> listcloudZjlist_Ck { get; set; }

        /// <summary>The label shown for the entry (e.g. 分部工程合计).</summary>
        public string gclmcmc { get; set; }
    }

    /// <summary>A quota reference of a cloud bill entry.</summary>
    public class CloudData_De
    {
    }

    /// <summary>A price reference of a cloud bill entry.</summary>
    public class CloudData_Zj
    {
    }

    /// <summary>The random number the cloud gives a user, which lets pricing go on without a login.</summary>
    public static class NewCloudData
    {
        public static string CloudRandomNum { get; set; }
    }

    /// <summary>Asks for the cloud random number.</summary>
    public class CloudRandom : Window
    {
        public CloudRandom()
        {
            Title = "云随机数";
            Width = 300;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            var text = new TextBox { Margin = new Thickness(10) };
            var ok = new Button { Content = "确定", Width = 75, Margin = new Thickness(10), IsDefault = true, HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (s, e) => { NewCloudData.CloudRandomNum = text.Text.Trim(); DialogResult = true; };
            var panel = new StackPanel();
            panel.Children.Add(text);
            panel.Children.Add(ok);
            Content = panel;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Business
{
    public static class AlvorioOperate
    {
        /// <summary>The text as a whole number; 0 when it is none (or null).</summary>
        public static int GetInt(string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }
    }
}
