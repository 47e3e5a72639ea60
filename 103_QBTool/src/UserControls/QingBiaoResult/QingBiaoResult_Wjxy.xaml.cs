/*
 * Fills the file-check result grids of this WPF control when it loads, using data already held in
 * the global GlobalQingBiao state. The load handler keeps only check entries that are visible and
 * come from "文件核对", then binds one grid per entry according to the entry's Table name. Projects
 * flagged IsNewQb bind the "New" grids, mostly from error collections in DicQDDataErrors looked up
 * by key; other projects bind the "Old" grids from separate lists. The global data must be filled
 * before loading, since the grids are only bound here.
 */
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation;

namespace QBTool.UserControls.QingBiaoResult
{
    /// <summary>
    /// QingBiaoResult_Wjxy.xaml 的交互逻辑
    /// </summary>
    public partial class QingBiaoResult_Wjxy : UserControl
    {
        public QingBiaoResult_Wjxy()
        {
            InitializeComponent();
        }


        private void QingBiaoResult_Wjxy_Loaded(object sender, RoutedEventArgs e)
        {
            // An entry counts only if IsVisibility is true and ItemFrom matches the string
            // exactly, so a check item hidden in settings leaves its grid unbound.
            var list = GlobalQingBiao.gSet.showDQCheckInfo.Where(x => x.IsVisibility == true && x.ItemFrom == "文件核对").ToList();
            // With no matching entries, no grid gets an ItemsSource and every grid stays empty.
            if (list.Count > 0)
            {
                list.ForEach(dqInfo =>
                {
                    // The format flag is re-read for each entry, and each entry sets at most one
                    // grid; repeated Table values just rebind the same grid to the same source.
                    if (GlobalQingBiao.gPro.IsNewQb == true)
                    {
                        switch (dqInfo.Table)
                        {
                            case "QingBiao_Qd_Qdmx":
                                // Error rows for the bill detail come from the collection stored
                                // under the key "tb_qingdan".
                                QingDanAccordCheckNewGrid.ItemsSource = GlobalQingBiao.gDate.DicQDDataErrors["tb_qingdan"];
                                break;
                            case "QingBiao_TBProject_Qdmx":
                                // The bid project item list is bound as a whole rather than
                                // fetched by key.
                                QingDanItemNewGrid.ItemsSource = GlobalQingBiao.gDate.listQDTBQingDan;
                                break;
                            case "QingBiao_Qd_Repeat":
                                MeasureAccordCheckNewGrid.ItemsSource = GlobalQingBiao.gDate.DicQDDataErrors["tb_jfQingdan"];
                                break;
                            case "QingBiao_Qd_JFMx":
                                MeasureItemNewGrid.ItemsSource = GlobalQingBiao.gDate.listQDCsXmQingDan;
                                break;
                            case "QingBiao_Qd_Other":
                                OtherAccordCheckNewGrid.ItemsSource = GlobalQingBiao.gDate.DicQDDataErrors["tb_other"];

                                break;
                            case "QingBiao_Qd_Qufei":
                                QuFeiCheckNewGrid.ItemsSource = GlobalQingBiao.gDate.DicQDDataErrors["tb_qufei"];

                                break;
                            case "QingBiao_Qd_Math":
                                MathErrorsNewGrid.ItemsSource = GlobalQingBiao.gDate.DicQDDataErrors["tb_math"];
                                break;
                            // A Table name not listed here binds nothing.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Same Table names as above, but each maps to an "Old" grid and its own
                        // list in gDate.
                        switch (dqInfo.Table)
                        {
                            case "QingBiao_Qd_Qdmx":
                                QingDanAccordCheckOldGrid.ItemsSource = GlobalQingBiao.gDate.listQingDanAccordCheck;
                                break;
                            case "QingBiao_TBProject_Qdmx":
                                QingDanItemOldGrid.ItemsSource = GlobalQingBiao.gDate.listQingDanItem;
                                break;
                            case "QingBiao_Qd_Repeat":
                                MeasureAccordCheckOldGrid.ItemsSource = GlobalQingBiao.gDate.listMeasureAccordCheck;
                                break;
                            case "QingBiao_Qd_JFMx":
                                MeasureItemOldGrid.ItemsSource = GlobalQingBiao.gDate.listMeasuresXMCheck;

                                break;
                            case "QingBiao_Qd_Other":
                                OtherAccordCheckOldGrid.ItemsSource = GlobalQingBiao.gDate.listOtherAccordCheck;
                                break;
                            case "QingBiao_Qd_Qufei":
                                QuFeiCheckOldGrid.ItemsSource = GlobalQingBiao.gDate.listQuFeiCheck;
                                break;
                            case "QingBiao_Qd_Math":
                                MathErrorsOldGrid.ItemsSource = GlobalQingBiao.gDate.listMathErrors;

                                break;
                            // Unknown Table names are ignored here as well.
                            default:
                                break;
                        }
                    }

                });
            }
        }
    }
}
