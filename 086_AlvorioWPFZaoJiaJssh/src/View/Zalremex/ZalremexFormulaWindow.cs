using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Jssh.View.Zalremex
{
    /// <summary>A formula part with a cost value beside its value (the fixed-point part D).</summary>
    public class FormulaTerm : ValueHolder
    {
        private string cwValue = "";
        public string CwValue
        {
            get { return cwValue; }
            set { cwValue = value; }
        }
    }

    /// <summary>
    /// Common base of ZalremexView's three formula dialogs (DingDianGongShi, ChouSuanWanChengShu, XiTongGongShi), written
    /// from the view's calls; they are built in code (no .xaml in the first commit).
    /// Nothing in the first commit shows the cost-score formula's text, so this format was chosen as the plainest the
    /// callers imply: parts separated by ';', each "name=value", the names D (fixed-point hours, "D=value|costValue"),
    /// W (completion) and S; a part that is absent stays null (the view null-checks jssjD/W/S). Its result is the sum
    /// of the parts; a value that is no number is looked up by name in the sheet's form data (Names), else counts 0.
    /// </summary>
    public class ZalremexFormulaWindow : Window
    {
        /// <summary>Raised when the user confirms; the dialog then closes.</summary>
        public event Action OkClick;

        /// <summary>The formula text the parts are read from (GetCbfFormData) and written to (SaveData).</summary>
        public TextBox FormM = new TextBox();
        protected readonly TextBox ValueBox = new TextBox();
        protected readonly TextBox CwBox = new TextBox();
        protected readonly StackPanel Panel = new StackPanel { Margin = new Thickness(8) };

        public FormulaTerm jssjD;
        public ValueHolder jssjW;
        public ValueHolder jssjS;

        public string strValue { get { return ValueBox.Text; } set { ValueBox.Text = value ?? ""; } }
        public string CwValue { get { return CwBox.Text; } set { CwBox.Text = value ?? ""; } }

        /// <summary>Values a formula part may name instead of a number (null: none).</summary>
        protected virtual IDictionary<string, string> Names { get { return null; } }

        public ZalremexFormulaWindow()
        {
            Width = 320;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            var ok = new Button { Content = "确定", Width = 80, Margin = new Thickness(0, 8, 0, 0), IsDefault = true };
            ok.Click += (s, e) => Confirm();
            Panel.Children.Add(ValueBox);
            Panel.Children.Add(CwBox);
            Panel.Children.Add(ok);
            Content = Panel;
        }

        protected virtual void Confirm()
        {
            OkClick?.Invoke();
            Close();
        }

        /// <summary>Reads the parts D, W and S out of FormM.Text (absent parts become null).</summary>
        public void GetCbfFormData()
        {
            jssjD = null; jssjW = null; jssjS = null;
            foreach (var part in (FormM.Text ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = part.IndexOf('=');
                if (eq < 0) continue;
                string name = part.Substring(0, eq).Trim().ToUpperInvariant();
                string value = part.Substring(eq + 1).Trim();
                if (name == "D")
                {
                    int bar = value.IndexOf('|');
                    jssjD = new FormulaTerm
                    {
                        Value = bar < 0 ? value : value.Substring(0, bar).Trim(),
                        CwValue = bar < 0 ? value : value.Substring(bar + 1).Trim()
                    };
                }
                else if (name == "W") jssjW = new ValueHolder { Value = value };
                else if (name == "S") jssjS = new ValueHolder { Value = value };
            }
        }

        /// <summary>Writes the present parts back into FormM.Text.</summary>
        public void SaveData()
        {
            var parts = new List<string>();
            if (jssjD != null) parts.Add("D=" + jssjD.Value + "|" + jssjD.CwValue);
            if (jssjW != null) parts.Add("W=" + jssjW.Value);
            if (jssjS != null) parts.Add("S=" + jssjS.Value);
            if (parts.Count > 0) FormM.Text = string.Join(";", parts);
        }

        /// <summary>
        /// fromParts: the dialog's values are taken from the parsed parts (D's value and cost value); else they are the
        /// formula's result (the parts' sum; the cost value sums D's cost value instead of its value).
        /// </summary>
        public virtual void SetFormData(bool fromParts)
        {
            if (fromParts)
            {
                if (jssjD != null)
                {
                    strValue = jssjD.Value;
                    CwValue = jssjD.CwValue;
                }
                return;
            }
            decimal rest = Num(jssjW) + Num(jssjS);
            strValue = (Num(jssjD) + rest).ToString("0.00", CultureInfo.InvariantCulture);
            CwValue = ((jssjD == null ? 0 : Num(jssjD.CwValue)) + rest).ToString("0.00", CultureInfo.InvariantCulture);
        }

        decimal Num(ValueHolder part)
        {
            return part == null ? 0 : Num(part.Value);
        }

        protected decimal Num(string text)
        {
            decimal d;
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                return d;
            string named;
            if (Names != null && text != null && Names.TryGetValue(text, out named)
                && decimal.TryParse(named, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                return d;
            return 0;
        }
    }

    /// <summary>定点工时: the fixed-point hours (strValue), their cost value (CwValue) and the completion (wValue).</summary>
    public class DingDianGongShi : ZalremexFormulaWindow
    {
        readonly TextBox wBox = new TextBox();
        public string wValue { get { return wBox.Text; } set { wBox.Text = value ?? ""; } }

        public DingDianGongShi()
        {
            Title = "定点工时";
            Panel.Children.Insert(2, wBox);
        }

        public override void SetFormData(bool fromParts)
        {
            base.SetFormData(fromParts);
            if (fromParts && jssjW != null) wValue = jssjW.Value;
        }
    }

    /// <summary>
    /// 抽算完成数: a completion count (strValue; "∞" stands for all), or with WcText retitled the cost-score formula.
    /// cwRes is "1" when the count is complete (∞ or at least 100, chosen), else "0".
    /// </summary>
    public class ChouSuanWanChengShu : ZalremexFormulaWindow
    {
        /// <summary>The sheet's form data (ZalremexViewModel.CbfFormData) a formula may name.</summary>
        public static Dictionary<string, string> KjtFormData;

        public TextBlock WcText = new TextBlock { Text = "完成数" };
        public string cwRes;

        protected override IDictionary<string, string> Names { get { return KjtFormData; } }

        public ChouSuanWanChengShu()
        {
            Title = "完成数";
            Panel.Children.Insert(0, WcText);
        }

        protected override void Confirm()
        {
            string v = (strValue ?? "").Trim();
            cwRes = v == "∞" || Num(v) >= 100 ? "1" : "0";
            base.Confirm();
        }
    }

    /// <summary>系统结构工时: the hours (strValue) and the cost value (CwValue), shown with two decimals.</summary>
    public class XiTongGongShi : ZalremexFormulaWindow
    {
        public XiTongGongShi()
        {
            Title = "系统公式";
        }

        /// <summary>Shows strValue and CwValue with two decimals where they are numbers.</summary>
        public void SetFormData()
        {
            decimal d;
            if (decimal.TryParse(strValue, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                strValue = d.ToString("0.00", CultureInfo.InvariantCulture);
            if (decimal.TryParse(CwValue, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                CwValue = d.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
