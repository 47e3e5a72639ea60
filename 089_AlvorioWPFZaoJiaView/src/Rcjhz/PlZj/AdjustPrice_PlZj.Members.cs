// Own code written for the build: the members of the batch price adjustment's first step (AdjustPrice_PlZj)
// that its code-behind and its .xaml call and its file lacks; written from those callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;

namespace Alvorio.WPF.ZaoJia.View.Rcjhz.PlZj
{
    public partial class AdjustPrice_PlZj
    {
        /// <summary>Set while a category box's click is being recalculated (CheckBox_Click_1).</summary>
        public bool IsChkClick;

        /// <summary>The management-fee rate (%) of the equipment fee (设备费).</summary>
        public decimal EquGczjbGlf { get; set; }

        /// <summary>The last value of each edited field (ValidateFieldFirstEditOrValueChanged).</summary>
        private readonly Dictionary<string, object> _lastFieldValues = new Dictionary<string, object>();

        /// <summary>Every message is accepted without any handling, as the result step (Result_PlZj) does.</summary>
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            return true;
        }

        /// <summary>The setting named key of this adjustment (PlTzQdfs, PlTzUpdateType …) from the settings it was
        /// loaded with; "" when it has none.</summary>
        public string GetbaseInfo(string key)
        {
            string value;
            return _dicDataSource != null && _dicDataSource.TryGetValue(key, out value) ? value ?? "" : "";
        }

        /// <summary>A value the view asks the program for by name: GetToolTipState (whether the tips are shown: they
        /// are). Null for any other name.</summary>
        public object GetDataFromAR_RW(string name, object arg)
        {
            return name == "GetToolTipState" ? (object)true : null;
        }

        /// <summary>The value rounded to digits places, halves away from zero (as the view rounds line totals).</summary>
        public decimal M_Round(decimal value, int digits)
        {
            return value.Round(digits);
        }

        /// <summary>Whether the bill item's unit holds an equipment fee (设备费) row with a total.</summary>
        public bool CheckIfQdDanweiContainEquFee(List<Rcj_Plzj> rows)
        {
            return rows != null && rows.Any(t => t.Id != 0 && t.ResourceTypeContent == "设备费" && t.Hj != 0);
        }

        /// <summary>True on the field's first edit or when its value differs from the last one seen; the value is
        /// remembered.</summary>
        public bool ValidateFieldFirstEditOrValueChanged(string field, object value)
        {
            object last;
            bool changed = !_lastFieldValues.TryGetValue(field, out last) || !Equals(last, value);
            _lastFieldValues[field] = value;
            return changed;
        }

        /// <summary>Recalculates with the equipment fee held (the other path to Dispose).</summary>
        public void CsmChange()
        {
            Dispose();
        }

        /// <summary>After the composite unit price is adjusted, the quota work content quantity (定额工作内容含量)
        /// is handed to the enterprise work content quantity (企业工作内容含量).</summary>
        public void Sum(Rcj_Plzj rcj)
        {
            if (rcj != null)
                rcj.Source_Content_Gclgcl = rcj.AdjustAllia;
        }

        /// <summary>Shows the rows and ticks the categories chosen before (_selLbList).</summary>
        public void LoadViewContent()
        {
            fgRcj.ItemsSource = _dataSourceRcj;
            if (_selLbList == null) return;
            foreach (var chk in StkLbSx.Children.OfType<CheckBox>())
                chk.IsChecked = _selLbList.Contains(chk.Content as string);
        }

        /// <summary>Fills the option boxes once (value, label), each set to its first option. The selection
        /// handler is held off meanwhile.</summary>
        public void LoadDataToComboBox()
        {
            if (cmbZj.ItemsSource != null) return;
            bool loaded = _viewLoaded;
            _viewLoaded = false;
            var yesNo = new[] { "否", "是" };
            foreach (var cmb in new[] { cmb1, cmb2, cmb3, cmb5 })
                Fill(cmb, yesNo);
            // cmb4: which of composite unit price, management fee and profit, or total the fees are worked back from
            Fill(cmb4, new[] { "无", "综合单价", "综管利润", "总价" });
            // cmbZj: the modes its selection handler explains, 0 to 10
            Fill(cmbZj, new[] { "无", "市价", "进价", "市价材料转入", "扩大系数", "分类扩大系数", "市价插入定价转入", "市价插入", "比例系数", "企业市价插入", "比例材料计算" });
            _viewLoaded = loaded;
        }

        private static void Fill(ComboBox cmb, string[] labels)
        {
            cmb.DisplayMemberPath = "Value";
            cmb.SelectedValuePath = "Key";
            cmb.ItemsSource = labels.Select((l, i) => new KeyValuePair<int, string>(i, l)).ToList();
            cmb.SelectedIndex = 0;
        }

        /// <summary>Back: closes the adjustment without changing the estimate.</summary>
        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {
            ZaoJiaGlobalApp.GetServicce<IUIVisualizerService>()?.Close();
        }

        /// <summary>Next: shows the result step (Result_PlZj) with the adjusted rows in this step's place.</summary>
        private void BtnNext_Click(object sender, RoutedEventArgs e)
        {
            var result = new Result_PlZj();
            result.LoadData(_dataSourceRcj, _dicDataSource);
            var window = Window.GetWindow(this);
            if (window != null)
                window.Content = result;
        }

        /// <summary>The shift button of a cell (ShiftCellTemplate): nothing shows what it shifts.</summary>
        private void btnShift_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
