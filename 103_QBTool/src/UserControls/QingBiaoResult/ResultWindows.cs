// Own code written for the build: the tool's result and support windows and its check-point row, written from
// their callers (QBMain, QBResult, anbiaoCheckResult).
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;

namespace QBTool.UserControls.QingBiaoResult
{
    /// <summary>
    /// A detail list of the check results, by kind: tbdw (the bidder's header values), TbBjqd (the bid's bill items),
    /// kzj (unit prices against the control price), zjb (totals against the control price), bphbj (the
    /// calculation errors found).
    /// </summary>
    public class QingBiaoResutl : Window
    {
        public QingBiaoResutl(string kind)
        {
            Title = "清标结果";
            Width = 720;
            Height = 480;
            DataGrid grid = new DataGrid { IsReadOnly = true, AutoGenerateColumns = true };
            grid.ItemsSource = Rows(kind);
            Content = grid;
        }

        private static System.Collections.IEnumerable Rows(string kind)
        {
            QingBiao_Date d = GlobalQingBiao.gDate;
            switch (kind)
            {
                case "tbdw":
                    return new[] { d.gTbtz_Qdxx };
                case "TbBjqd":
                    return d.listQDTBQingDan;
                case "kzj":
                    return d.listKzjBj_TbDj;
                case "zjb":
                    return d.listKzjBj_TbZj.Select(t => new { 控制价对比 = t }).ToList();
                case "bphbj":
                default:
                    return d.listMathErrors;
            }
        }
    }

    /// <summary>The technical-support window (QBMain's 技术支持): the support addresses from the web settings.</summary>
    public class QingBiaoSupport : Window
    {
        public QingBiaoSupport()
        {
            Title = "技术支持";
            Width = 360;
            SizeToContent = SizeToContent.Height;
            StackPanel body = new StackPanel { Margin = new System.Windows.Thickness(16) };
            foreach (string key in new[] { "SupportPhone", "SupportQQ", "SupportUrl" })
            {
                string value = WebSetInfoHelper.GetUrl(key);
                if (!string.IsNullOrEmpty(value))
                    body.Children.Add(new TextBlock { Text = value, Margin = new System.Windows.Thickness(0, 2, 0, 2) });
            }
            Content = body;
        }
    }
}

namespace QBTool.UserControls.anbiaoUC
{
    /// <summary>
    /// One row of the format check list: the check's name and its requirement, with a mark that SetImage
    /// sets (0 not checked, 1 failed, 2 passed); picTag keeps the row's state (default, error, success).
    /// </summary>
    public class anbiaoCheckPoint : UserControl
    {
        private readonly Dictionary<string, string> requirements;
        private readonly TextBlock mark = new TextBlock { Width = 20 };
        private readonly TextBlock name = new TextBlock();

        public anbiaoCheckPoint(Dictionary<string, string> requirements)
        {
            this.requirements = requirements ?? new Dictionary<string, string>();
            picTag = "default";
            StackPanel row = new StackPanel { Orientation = Orientation.Horizontal };
            row.Children.Add(mark);
            row.Children.Add(name);
            Content = row;
        }

        public string CheckName { get; set; }
        public string CheckTag { get; set; }
        public string picTag { get; set; }

        public void Init()
        {
            Tag = CheckTag;
            name.Text = CheckName;
            string requirement;
            if (CheckTag != null && requirements.TryGetValue(CheckTag, out requirement))
                ToolTip = requirement;
            SetImage(0);
        }

        public void SetImage(int state)
        {
            mark.Text = state == 1 ? "×" : state == 2 ? "√" : "○";
            if (state == 2) picTag = "success";
        }
    }
}
