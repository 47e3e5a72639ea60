/*
 * Binds result grids for the checks whose ItemFrom is "完井报价" when the control loads. Each visible
 * check entry names a table, and the matching DataGrid gets its ItemsSource from the shared
 * GlobalQingBiao.gDate results. GlobalQingBiao.gPro.IsNewQb picks between two parallel sets of
 * grids: the "New" grids read mostly from the DicQDDataErrors dictionary, and the "Old" grids read
 * from separate lists. The global settings and result data must be filled before Loaded fires,
 * because this code only reads them.
 */
using QBTool.Bizlogic.QingBiaoModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace QBTool.UserControls.QingBiaoResult
{
    /// <summary>
    /// QingBiaoResult_Wjxy.xaml 的交互逻辑
    /// </summary>
    public partial class QingBiaoResult_Wjxy : UserControl
    {
        public QingBiaoResult_Wjxy()
        {
            // Creates the named grids declared in XAML; UserControl_Loaded relies on them
            // existing.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化定制化错误信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The match on ItemFrom is exact and case-sensitive, and hidden entries are dropped,
            // so their grids keep no ItemsSource from this method.
            List<QingBiao_Set_DQCheckInfo> listWjxy = GlobalQingBiao.gSet.listDQCheckInfo.Where(s => s.ItemFrom == "完井报价" && s.IsVisibility).ToList();
            foreach (QingBiao_Set_DQCheckInfo checkitem in listWjxy)
            {
                // The flag is re-read for every entry, so all entries use the same grid set unless
                // it changes during the loop.
                if (GlobalQingBiao.gPro.IsNewQb)
                {
                    switch (checkitem.Table)
                    {
                        case "QingDanAccordCheck":
                            // The key must already exist in DicQDDataErrors, because the
                            // dictionary indexer throws KeyNotFoundException otherwise and stops
                            // the remaining bindings.
                            QingDanAccordCheckNewGrid.ItemsSource = GlobalQingBiao.gDate.DicQDDataErrors["DicWjxyQingDanAccordCheck"];
                            break;
                        case "QingDanItem":
                            // Unlike the other new-mode cases, this case and MeasuresXMCheck bind
                            // plain lists rather than dictionary entries.
                            QingDanItemNewGrid.ItemsSource = GlobalQingBiao.gDate.listQDTBQingDan;
                            break;
                        case "MeasureAccordCheck":
                            MeasureAccordCheckNewGrid.ItemsSource = GlobalQingBiao.gDate.DicQDDataErrors["DicWjxyMeasureAccordCheck"];
                            break;
                        case "MeasuresXMCheck":
                            MeasureItemNewGrid.ItemsSource = GlobalQingBiao.gDate.listQDCsXmQingDan;
                            break;
                        case "OtherAccordCheck":
                            OtherAccordCheckNewGrid.ItemsSource = GlobalQingBiao.gDate.DicQDDataErrors["DicWjxyOtherAccordCheck"];
                            break;
                        case "QuFeiCheck":
                            QuFeiCheckNewGrid.ItemsSource = GlobalQingBiao.gDate.DicQDDataErrors["DicWjxyQuFeiCheck"];
                            break;
                        case "MathErrors":
                            MathErrorsNewGrid.ItemsSource = GlobalQingBiao.gDate.DicQDDataErrors["DicWjxyMathErrors"];
                            break;
                    }
                }
                else
                {
                    // Table values not listed here are skipped silently. A repeated value rebinds
                    // the same grid to the same source.
                    switch (checkitem.Table)
                    {
                        case "QingDanAccordCheck":
                            QingDanAccordCheckOldGrid.ItemsSource = GlobalQingBiao.gDate.listQingDanAccordCheck;
                            break;
                        case "QingDanItem":
                            QingDanItemOldGrid.ItemsSource = GlobalQingBiao.gDate.listQingDanItem;
                            break;
                        case "MeasureAccordCheck":
                            MeasureAccordCheckOldGrid.ItemsSource = GlobalQingBiao.gDate.listMeasureAccordCheck;
                            break;
                        case "MeasuresXMCheck":
                            MeasureItemOldGrid.ItemsSource = GlobalQingBiao.gDate.listMeasuresXMCheck;
                            break;
                        case "OtherAccordCheck":
                            OtherAccordCheckOldGrid.ItemsSource = GlobalQingBiao.gDate.listOtherAccordCheck;
                            break;
                        case "QuFeiCheck":
                            QuFeiCheckOldGrid.ItemsSource = GlobalQingBiao.gDate.listQuFeiCheck;
                            break;
                        case "MathErrors":
                            MathErrorsOldGrid.ItemsSource = GlobalQingBiao.gDate.listMathErrors;
                            break;
                    }
                }


            }
        }
    }
}
