/*
 * Shows the final step of the checking run: a success or problem-count message, followed by
 * identification values read from GlobalQingBiao.gDate. The constructor only stores the message
 * type, error count and parent QBMain; QBResult_Loaded uses them later to set button layout and
 * the message, then calls LoadTBTZ to fill the labels. Long values are shortened for display, and
 * the full value goes into each label's tooltip; btnCopyTBTZ_Click reads those tooltips when it
 * builds the clipboard text. The restart button clears global state and switches the parent back
 * to its first grid. The remaining buttons each open a QingBiaoResutl window selected by a key
 * string.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Alvorio.QB;
using Alvorio.QB.QingBiaoModel;
using QBTool.Common;

namespace QBTool.UserControls.QingBiaoStep
{
    /// <summary>
    /// QBResult.xaml 的交互逻辑
    /// </summary>
    public partial class QBResult : UserControl
    {
        /// <summary>
        /// Selects the result shown on load: 1 shows the OK image and success text, and 2 shows the
        /// error image with m_errCount. Any other value changes neither the image nor the text, and
        /// LoadTBTZ is not called.
        /// </summary>
        private int m_msgType = 0;
        /// <summary>
        /// Read only by the type 2 message.
        /// </summary>
        private int m_errCount = 0;
        /// <summary>
        /// Parent window whose step images and grids btnUpdateNow_Click toggles when the run
        /// restarts.
        /// </summary>
        public QBMain baseWin;

        /// <summary>
        /// 构造
        /// </summary>
        public QBResult(QBMain parent, int msgType, int errCnt)
        {
            // Only stores arguments here; nothing visible changes until QBResult_Loaded runs.
            InitializeComponent();

            m_msgType = msgType;
            m_errCount = errCnt;
            this.baseWin = parent;
        }        

        // 加载完成
        void QBResult_Loaded(object sender, RoutedEventArgs e)
        {
            // btnBphbj is shown only when both flags are true. Otherwise it is hidden, and the
            // other two buttons move left to Left 140 and Left 400 at Top 75 to close the gap.
            if (GlobalQingBiao.gPro.IsAdvanced && GlobalQingBiao.gPro.IsAllowBPHBj)
            {
                btnBphbj.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                btnBphbj.Visibility = System.Windows.Visibility.Hidden;

                btnCompareKZJ.Margin = new Thickness() { Left = 140, Top = 75, Right = 0, Bottom = 0 };
                btnZjb.Margin = new Thickness() { Left = 400, Top = 75, Right = 0, Bottom = 0 };
            }

            // Runs after the block above, so it wins. When IsKzj is false, both btnBphbj and
            // btnCompareKZJ are hidden, and btnZjb takes the Left 140 slot whatever the earlier
            // flags were.
            if (GlobalQingBiao.gPro.IsKzj == false)
            {
                btnBphbj.Visibility = System.Windows.Visibility.Hidden;
                btnCompareKZJ.Visibility = System.Windows.Visibility.Hidden;

                btnZjb.Margin = new Thickness() { Left = 140, Top = 75, Right = 0, Bottom = 0 };
            }

            if (m_msgType == 1)
            {
                imgResultOK.Visibility = System.Windows.Visibility.Visible;
                lblResultInfo.Content = @"恭喜你，清标成功啦！";

                LoadTBTZ();
            }
            else if (m_msgType == 2)
            {
                imgResultError.Visibility = System.Windows.Visibility.Visible;
                // For example, an m_errCount of 5 gives 共检查出5处可能的问题。
                lblResultInfo.Content = @"共检查出" + m_errCount + "处可能的问题。";

                LoadTBTZ();
            }
        }

        /// <summary>
        /// 加载唯一码
        /// </summary>
        private void LoadTBTZ()
        {
            //锁机码的加载；
            if (GlobalQingBiao.gDate.listBidFeature.Count > 0)
            {
                // Only the first entry of listBidFeature is used. A value longer than 38
                // characters shows its first 38 characters plus "...", so a 40-character GUID
                // loses 2 characters on screen. A null or empty value is assigned unchanged.
                lblJqm_BSCJBSLblText.Content =
                    !string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].CreateGuid) &&
                    GlobalQingBiao.gDate.listBidFeature[0].CreateGuid.Length > 38
                    ? GlobalQingBiao.gDate.listBidFeature[0].CreateGuid.Substring(0, 38) + @"..."
                    : GlobalQingBiao.gDate.listBidFeature[0].CreateGuid;

                lblJqm_JQTZMLblText.Content =
                    !string.IsNullOrEmpty(GlobalQingBiao.gDate.listBidFeature[0].TBMakeMacAddress) &&
                    GlobalQingBiao.gDate.listBidFeature[0].TBMakeMacAddress.Length > 38
                    ? GlobalQingBiao.gDate.listBidFeature[0].TBMakeMacAddress.Substring(0, 38) + @"..."
                    : GlobalQingBiao.gDate.listBidFeature[0].TBMakeMacAddress;

                // The tooltips keep the untruncated values, and btnCopyTBTZ_Click reads them so
                // the copied text is complete.
                lblJqm_BSCJBSLblText.ToolTip = GlobalQingBiao.gDate.listBidFeature[0].CreateGuid;
                lblJqm_JQTZMLblText.ToolTip = GlobalQingBiao.gDate.listBidFeature[0].TBMakeMacAddress;
            }

            //加密锁序列号加载
            var QDXX = GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage;
            // Removes duplicates by the pair (Qdjmssh, MachineMac) and keeps the first item of
            // each group in list order. Two items with the same serial but different MACs stay
            // separate. Only the local variable is replaced, not the list in gDate.
            QDXX = QDXX.GroupBy(p => new { p.Qdjmssh, p.MachineMac })
                      .Select(g => g.First()).ToList();
            // If no pairs remain, none of the lock-serial or MAC labels are touched.
            if (QDXX.Count > 0)
            {
                int dogCount = QDXX.Count;
                // Each distinct pair fills one row of labels, truncated at 25 characters rather
                // than 38, with the full value in the tooltip. There are three rows: the base
                // labels, then _Copy, then _Copy1.
                switch (dogCount)
                {
                    // One pair fills only the base row.
                    case 1:
                        lblJqm_QBJMSNOLblText.Content = !string.IsNullOrEmpty(QDXX[0].Qdjmssh) && QDXX[0].Qdjmssh.Length > 25
                            ? QDXX[0].Qdjmssh.Substring(0, 25) + @"..."
                            : QDXX[0].Qdjmssh;
                        lblJqm_QBMACLblText.Content =
                            !string.IsNullOrEmpty(QDXX[0].MachineMac) && QDXX[0].MachineMac.Length > 25
                                ? QDXX[0].MachineMac.Substring(0, 25) + @"..."
                                : QDXX[0].MachineMac;

                        lblJqm_QBJMSNOLblText.ToolTip = QDXX[0].Qdjmssh;
                        lblJqm_QBMACLblText.ToolTip = QDXX[0].MachineMac;

                        break;
                    // Two pairs fill the base row and the _Copy row; the _Copy1 labels are left as
                    // they were.
                    case 2:
                        lblJqm_QBJMSNOLblText.Content = !string.IsNullOrEmpty(QDXX[0].Qdjmssh) && QDXX[0].Qdjmssh.Length > 25
                            ? QDXX[0].Qdjmssh.Substring(0, 25) + @"..."
                            : QDXX[0].Qdjmssh;
                        lblJqm_QBMACLblText.Content =
                            !string.IsNullOrEmpty(QDXX[0].MachineMac) && QDXX[0].MachineMac.Length > 25
                                ? QDXX[0].MachineMac.Substring(0, 25) + @"..."
                                : QDXX[0].MachineMac;
                        lblJqm_QBJMSNOLblText.ToolTip = QDXX[0].Qdjmssh;
                        lblJqm_QBMACLblText.ToolTip = QDXX[0].MachineMac;

                        lblJqm_QBJMSNOLblText_Copy.Content = !string.IsNullOrEmpty(QDXX[1].Qdjmssh) && QDXX[1].Qdjmssh.Length > 25
                            ? QDXX[1].Qdjmssh.Substring(0, 25) + @"..."
                            : QDXX[1].Qdjmssh;
                        lblJqm_QBMACLblText_Copy.Content =
                            !string.IsNullOrEmpty(QDXX[1].MachineMac) && QDXX[1].MachineMac.Length > 25
                                ? QDXX[1].MachineMac.Substring(0, 25) + @"..."
                                : QDXX[1].MachineMac;
                        lblJqm_QBJMSNOLblText_Copy.ToolTip = QDXX[1].Qdjmssh;
                        lblJqm_QBMACLblText_Copy.ToolTip = QDXX[1].MachineMac;
                        break;
                    // Three pairs fill all three rows.
                    case 3:
                        lblJqm_QBJMSNOLblText.Content = !string.IsNullOrEmpty(QDXX[0].Qdjmssh) && QDXX[0].Qdjmssh.Length > 25
                            ? QDXX[0].Qdjmssh.Substring(0, 25) + @"..."
                            : QDXX[0].Qdjmssh;
                        lblJqm_QBMACLblText.Content =
                            !string.IsNullOrEmpty(QDXX[0].MachineMac) && QDXX[0].MachineMac.Length > 25
                                ? QDXX[0].MachineMac.Substring(0, 25) + @"..."
                                : QDXX[0].MachineMac;
                        lblJqm_QBJMSNOLblText.ToolTip = QDXX[0].Qdjmssh;
                        lblJqm_QBMACLblText.ToolTip = QDXX[0].MachineMac;

                        lblJqm_QBJMSNOLblText_Copy.Content = !string.IsNullOrEmpty(QDXX[1].Qdjmssh) && QDXX[1].Qdjmssh.Length > 25
                            ? QDXX[1].Qdjmssh.Substring(0, 25) + @"..."
                            : QDXX[1].Qdjmssh;
                        lblJqm_QBMACLblText_Copy.Content =
                            !string.IsNullOrEmpty(QDXX[1].MachineMac) && QDXX[1].MachineMac.Length > 25
                                ? QDXX[1].MachineMac.Substring(0, 25) + @"..."
                                : QDXX[1].MachineMac;
                        lblJqm_QBJMSNOLblText_Copy.ToolTip = QDXX[1].Qdjmssh;
                        lblJqm_QBMACLblText_Copy.ToolTip = QDXX[1].MachineMac;

                        lblJqm_QBJMSNOLblText_Copy1.Content = !string.IsNullOrEmpty(QDXX[2].Qdjmssh) && QDXX[2].Qdjmssh.Length > 25
                            ? QDXX[2].Qdjmssh.Substring(0, 25) + @"..."
                            : QDXX[2].Qdjmssh;
                        lblJqm_QBMACLblText_Copy1.Content =
                            !string.IsNullOrEmpty(QDXX[2].MachineMac) && QDXX[2].MachineMac.Length > 25
                                ? QDXX[2].MachineMac.Substring(0, 25) + @"..."
                                : QDXX[2].MachineMac;
                        lblJqm_QBJMSNOLblText_Copy1.ToolTip = QDXX[2].Qdjmssh;
                        lblJqm_QBMACLblText_Copy1.ToolTip = QDXX[2].MachineMac;
                        break;
                    // Four or more pairs fill the same three rows as case 3; pairs after the third
                    // are not written to any label here.
                    default:
                        lblJqm_QBJMSNOLblText.Content = !string.IsNullOrEmpty(QDXX[0].Qdjmssh) && QDXX[0].Qdjmssh.Length > 25
                            ? QDXX[0].Qdjmssh.Substring(0, 25) + @"..."
                            : QDXX[0].Qdjmssh;

                        lblJqm_QBMACLblText.Content =
                            !string.IsNullOrEmpty(QDXX[0].MachineMac) && QDXX[0].MachineMac.Length > 25
                                ? QDXX[0].MachineMac.Substring(0, 25) + @"..."
                                : QDXX[0].MachineMac;
                        lblJqm_QBJMSNOLblText.ToolTip = QDXX[0].Qdjmssh;
                        lblJqm_QBMACLblText.ToolTip = QDXX[0].MachineMac;

                        lblJqm_QBJMSNOLblText_Copy.Content = !string.IsNullOrEmpty(QDXX[1].Qdjmssh) && QDXX[1].Qdjmssh.Length > 25
                            ? QDXX[1].Qdjmssh.Substring(0, 25) + @"..."
                            : QDXX[1].Qdjmssh;
                        lblJqm_QBMACLblText_Copy.Content =
                            !string.IsNullOrEmpty(QDXX[1].MachineMac) && QDXX[1].MachineMac.Length > 25
                                ? QDXX[1].MachineMac.Substring(0, 25) + @"..."
                                : QDXX[1].MachineMac;
                        lblJqm_QBJMSNOLblText_Copy.ToolTip = QDXX[1].Qdjmssh;
                        lblJqm_QBMACLblText_Copy.ToolTip = QDXX[1].MachineMac;

                        lblJqm_QBJMSNOLblText_Copy1.Content = !string.IsNullOrEmpty(QDXX[2].Qdjmssh) && QDXX[2].Qdjmssh.Length > 25
                            ? QDXX[2].Qdjmssh.Substring(0, 25) + @"..."
                            : QDXX[2].Qdjmssh;
                        lblJqm_QBMACLblText_Copy1.Content =
                            !string.IsNullOrEmpty(QDXX[2].MachineMac) && QDXX[2].MachineMac.Length > 25
                                ? QDXX[2].MachineMac.Substring(0, 25) + @"..."
                                : QDXX[2].MachineMac;
                        lblJqm_QBJMSNOLblText_Copy1.ToolTip = QDXX[2].Qdjmssh;
                        lblJqm_QBMACLblText_Copy1.ToolTip = QDXX[2].MachineMac;

                        // Only in this case are the _Copy2 labels made visible, and no content is
                        // set on them. For example, five distinct pairs show three filled rows
                        // plus these two labels.
                        lblJqm_QBJMSNOLblText_Copy2.Visibility = System.Windows.Visibility.Visible;
                        lblJqm_QBMACLblText_Copy2.Visibility = System.Windows.Visibility.Visible;
                        break;
                }
            }
        }

        /// <summary>
        /// 一键复制投标唯一码
        /// </summary>
        private void btnCopyTBTZ_Click(object sender, RoutedEventArgs e)
        {
            // Convert.ToString returns an empty string for a null Content. Tooltips are null when
            // LoadTBTZ never set them, such as when listBidFeature is empty, and then the ?? falls
            // back to the label Content.
            string strJqm = Convert.ToString(lblJqm.Content);
            string strJQTZM = Convert.ToString(lblJqm_JQTZMLblText.ToolTip ?? lblJqm_JQTZMLblText.Content);
            string strWybm = Convert.ToString(lblWYBM.Content);
            string strCjbs = Convert.ToString(lblJqm_BSCJBSLblText.ToolTip ?? lblJqm_BSCJBSLblText.Content);

            // Each field ends with CRLF. The order is lblJqm, machine feature, lblWYBM, creation
            // GUID. The GUID and machine feature are read from the label tooltips, which hold the
            // full values, so text cut for display is copied whole.
            string strTbtz = strJqm + "\r\n" + strJQTZM + "\r\n" +
                strWybm + "\r\n" + strCjbs + "\r\n";

            // Uses the same deduplication as LoadTBTZ but lists every pair, not just three, and
            // with no truncation.
            var QDXX = GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage;
            QDXX = QDXX.GroupBy(p => new { p.Qdjmssh, p.MachineMac })
                      .Select(g => g.First()).ToList();

            // Each block starts with the label text plus 锁数量: and then has one line per pair. For
            // example, two pairs give a header line and two serial lines.
            string dogCount = Convert.ToString(lblDogNo.Content) + "锁数量:\r\n";
            string dogCountMac = Convert.ToString(lblMacAddress.Content) + "锁数量:\r\n";

            foreach (var item in QDXX)
            {
                dogCount += item.Qdjmssh + "\r\n";
                dogCountMac += item.MachineMac + "\r\n";
            }

            // The extra CRLF after each block leaves a blank line between the serial block and the
            // MAC block, and at the end.
            strTbtz += dogCount + "\r\n";
            strTbtz += dogCountMac + "\r\n";

            // The whole text goes to the clipboard in one call, and then a modal tip confirms it.
            Clipboard.SetDataObject(strTbtz);
            MessageTip messageTip = new MessageTip("投标唯一码", "复制成功", MessageTipModel.Ok, 1);
            messageTip.ShowDialog();
        }

        /// <summary>
        /// 重新开始清标
        /// </summary>        
        private void btnUpdateNow_Click(object sender, RoutedEventArgs e)
        {
            // Only an explicit true result continues; false or null leaves the result screen and
            // all data unchanged.
            var res =ConfirmTip.ShowConfirmTip("重新开始会丢失已加载工程量清单文件信息。", "确定重新开始清标吗？");

            if (res==true)
            {
                // Runs before the new ChooseArea is created, so that control starts from whatever
                // state InitQB leaves.
                GlobalQingBiao.InitQB();
                // Switches the parent's step indicator from step 4 back to step 1.
                baseWin.imgQBStep1.Visibility = Visibility.Visible;
                baseWin.imgQBStep4.Visibility = Visibility.Hidden;

                // Shows the area-selection grid and hides the result grid so that only one step is
                // visible.
                baseWin.grid_ChooseArea.Visibility = Visibility.Visible;
                baseWin.grid_QBResult.Visibility = Visibility.Hidden;

                //重新启动清标
                ChooseArea chooseAreaWin = new ChooseArea(baseWin);
                // The new ChooseArea gets the same parent window, so it can drive the following
                // steps in turn.
                baseWin.grid_ChooseArea.Children.Add(chooseAreaWin);
            }
        }

        /// <summary>
        /// 投标单位
        /// </summary>
        private void btnViewDetail_Click(object sender, RoutedEventArgs e)
        {
            // The "tbdw" key selects the view. Show is modeless, so this screen stays usable; the
            // window is owned by and centered on the main window, with no taskbar entry.
            QingBiaoResult.QingBiaoResutl win = new QingBiaoResult.QingBiaoResutl("tbdw");
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            win.Owner = Application.Current.MainWindow;
            win.ShowInTaskbar = false;
            win.Show();
        }

        /// <summary>
        /// 投标报价信息
        /// </summary>
        private void btnViewTBTZ_Click(object sender, RoutedEventArgs e)
        {
            // Same window setup as btnViewDetail_Click, with the "TbBjqd" key.
            QingBiaoResult.QingBiaoResutl win = new QingBiaoResult.QingBiaoResutl("TbBjqd");
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            win.Owner = Application.Current.MainWindow;
            win.ShowInTaskbar = false;
            win.Show();
        }

        /// <summary>
        /// 控制价
        /// </summary>
        private void btnCompareKZJ_Click(object sender, RoutedEventArgs e)
        {
            // Same setup with the "kzj" key; the button can be hidden on load when IsKzj is false.
            QingBiaoResult.QingBiaoResutl win = new QingBiaoResult.QingBiaoResutl("kzj");
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            win.Owner = Application.Current.MainWindow;
            win.ShowInTaskbar = false;
            win.Show();
        }

        /// <summary>
        /// 工程量清单
        /// </summary>
        private void btnZjb_Click(object sender, RoutedEventArgs e)
        {
            // Same setup with the "zjb" key.
            QingBiaoResult.QingBiaoResutl win = new QingBiaoResult.QingBiaoResutl("zjb");
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            win.Owner = Application.Current.MainWindow;
            win.ShowInTaskbar = false;
            win.Show();
        }

        /// <summary>
        /// 不平衡报价
        /// </summary>
        private void btnBphbj_Click(object sender, RoutedEventArgs e)
        {
            // Same setup with the "bphbj" key; the button is visible only when IsAdvanced,
            // IsAllowBPHBj and IsKzj all hold.
            QingBiaoResult.QingBiaoResutl win = new QingBiaoResult.QingBiaoResutl("bphbj");
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            win.Owner = Application.Current.MainWindow;
            win.ShowInTaskbar = false;
            win.Show();
        }
    }
}
