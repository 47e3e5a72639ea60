/*
 * Overrides the base result control's handler for picking a check in the tree, and sends the
 * picked node's label to a display routine. The label is taken from the node itself when there are
 * no mouse event args, and from the event's original source otherwise. Each case reads the shared
 * TBContext.BSCheckProResult. If that check has content, the content or a dedicated view is shown;
 * if not, SetCorrectLblLocation gets the label.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using TorveRex.PlugIn;
using TorveRex.Pro.Business;
using TorveRex.Pro.Component;
using TorveRex.Pro.Entity;
using TorveRex.Pro.Utility;
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Pro.Entity.CheckResult;


namespace TorveRex.UI.lorvenia
{
    public class CtrQBResult : TorveRex.Pro.Component.CtrQBResult
    {
        protected override void ChangeChildResult(object sender, DuiMouseEventArgs e)
        {
            // A null e means the call came without a mouse event and sender must be the node. The
            // cast throws if sender is any other type.
            var text = e == null ? ((DSkinTreeViewNode) sender).Text : e.OriginalSource.Text;

            // Null or empty text leaves the display unchanged.
            if (!string.IsNullOrEmpty(text))
            {
                // Everything from the first "(" onward is cut off so that a label with a suffix
                // still matches a case. For "签章检查(3)", n is 4 and nodeText is "签章检查". With no "(",
                // the whole text is kept.
                int n = text.IndexOf("(") > -1 ? text.IndexOf("(") : text.Length;
                var nodeText = text.Substring(0, n);

                switch (nodeText)
                {
                    case "标书制作检查":
                        {
                            ShowSpecialUseCheckResult(nodeText);
                        }
                        break;

                    case "超链接有效性检查":
                        {

                            // The label is placed whether or not there is content. The content is
                            // set as well only when it is non-empty.
                            SetCorrectLblLocation(nodeText);
                            if (!string.IsNullOrEmpty(TBContext.BSCheckProResult.PDFLink.content))
                            {
                                SetResultContent(TBContext.BSCheckProResult.PDFLink.content);
                            }
                        }
                        break;
                    case "标书文件组成响应性检查":
                        {

                            SetCorrectLblLocation(nodeText);
                            if (!string.IsNullOrEmpty(TBContext.BSCheckProResult.TBFileForm.content))
                            {
                                SetResultContent(TBContext.BSCheckProResult.TBFileForm.content);
                            }
                        }
                        break;
                    case "签章检查":
                        {
                            // Price and name checks below follow the same pattern. Non-empty
                            // content opens the dedicated view, and empty content only places the
                            // label.
                            if (!string.IsNullOrEmpty(TBContext.BSCheckProResult.PDFSign.content))
                            {
                                ShowSignCheckResult();
                            }
                            else
                            {
                                SetCorrectLblLocation(nodeText);
                            }
                        }
                        break;
                    case "报价大小写一致性检查":
                        {
                            if (!string.IsNullOrEmpty(TBContext.BSCheckProResult.TBPriceCheck.content))
                            {
                                ShowTBPriceCheckResult();
                            }
                            else
                            {
                                SetCorrectLblLocation(nodeText);
                            }
                        }
                        break;
                    case "单位名称一致性检查":
                        {
                            if (!string.IsNullOrEmpty(TBContext.BSCheckProResult.TBNameCheck.content))
                            {
                                ShowTBNameCheckResult();
                            }
                            else
                            {
                                SetCorrectLblLocation(nodeText);
                            }
                        }
                        break;
                    case "清单报价文件一致性检查":
                        {
                            ShowQDTBFileCheckResult();
                        }
                        break;
                    case "项目经理在建检查":
                        {
                            // ContainsKey runs first so that the indexer never sees a missing key.
                            // Content is shown only when the entry exists and its result flag is
                            // false. A true flag or a missing key shows the label instead.
                            if (TBContext.BSCheckProResult.Result.ContainsKey("XMJLzaijian") && !TBContext.BSCheckProResult.Result["XMJLzaijian"].result)
                            {
                                string content = TBContext.BSCheckProResult.Result["XMJLzaijian"].content;
                                SetResultContent(content);
                            }
                            else
                            {
                                SetCorrectLblLocation(nodeText);
                            }
                        }
                        break;
                    default:
                        {
                            // Any label that matches no case, after the suffix is cut, also just
                            // places the label.
                            SetCorrectLblLocation(nodeText);
                        }
                        break;
                }
            }
        }


        #region #组件设计器生成的代码
        /// <summary>
        ///   设计器支持所需的方法 - 不要修改
        ///   使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pelQBResult.SuspendLayout();
            this.pelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BSJCTreeView)).BeginInit();
            this.ResultTabControl.SuspendLayout();
            this.WJJYTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WJJYGridList)).BeginInit();
            this.tabSpecialUse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCompanyName)).BeginInit();
            this.SuspendLayout();
            // 
            // pelQBResult
            // 
            this.pelQBResult.Borders.TopColor = System.Drawing.Color.FromArgb(224, 224, 224);
            // 
            // BSJCTreeView
            // 
            this.BSJCTreeView.Borders.RightColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.BSJCTreeView.Borders.TopColor = System.Drawing.Color.FromArgb(224, 224, 224);
            // 
            // CorrectTabPage
            // 
            this.CorrectTabPage.Location = new System.Drawing.Point(0, 11);
            this.CorrectTabPage.Size = new System.Drawing.Size(1062, 614);
            // 
            // WJJYGridList
            // 
            this.WJJYGridList.BackPageButton.AdaptImage = true;
            this.WJJYGridList.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.WJJYGridList.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.WJJYGridList.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.WJJYGridList.BackPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WJJYGridList.BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.WJJYGridList.BackPageButton.Location = new System.Drawing.Point(896, 4);
            this.WJJYGridList.BackPageButton.Name = "BtnBackPage";
            this.WJJYGridList.BackPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.WJJYGridList.BackPageButton.Radius = 0;
            this.WJJYGridList.BackPageButton.Size = new System.Drawing.Size(50, 24);
            this.WJJYGridList.BackPageButton.Text = "上一页";
            this.WJJYGridList.BackPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.WJJYGridList.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.WJJYGridList.Borders.AllColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.WJJYGridList.Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.WJJYGridList.Borders.LeftColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.WJJYGridList.Borders.RightColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.WJJYGridList.Borders.TopColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.WJJYGridList.FirstPageButton.AdaptImage = true;
            this.WJJYGridList.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.WJJYGridList.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.WJJYGridList.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.WJJYGridList.FirstPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WJJYGridList.FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.WJJYGridList.FirstPageButton.Location = new System.Drawing.Point(848, 4);
            this.WJJYGridList.FirstPageButton.Name = "BtnFistPage";
            this.WJJYGridList.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.WJJYGridList.FirstPageButton.Radius = 0;
            this.WJJYGridList.FirstPageButton.Size = new System.Drawing.Size(44, 24);
            this.WJJYGridList.FirstPageButton.Text = "首页";
            this.WJJYGridList.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.WJJYGridList.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.WJJYGridList.GoPageButton.AdaptImage = true;
            this.WJJYGridList.GoPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.WJJYGridList.GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
            this.WJJYGridList.GoPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.WJJYGridList.GoPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WJJYGridList.GoPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.WJJYGridList.GoPageButton.Location = new System.Drawing.Point(290, 4);
            this.WJJYGridList.GoPageButton.Name = "BtnGoPage";
            this.WJJYGridList.GoPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.WJJYGridList.GoPageButton.Radius = 0;
            this.WJJYGridList.GoPageButton.Size = new System.Drawing.Size(44, 24);
            this.WJJYGridList.GoPageButton.Text = "跳转";
            this.WJJYGridList.GoPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.WJJYGridList.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.WJJYGridList.HScrollBar.AutoSize = false;
            this.WJJYGridList.HScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.WJJYGridList.HScrollBar.Fillet = true;
            this.WJJYGridList.HScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WJJYGridList.HScrollBar.Location = new System.Drawing.Point(0, 56);
            this.WJJYGridList.HScrollBar.Name = "";
            this.WJJYGridList.HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.WJJYGridList.HScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.WJJYGridList.HScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.WJJYGridList.HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.WJJYGridList.HScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.WJJYGridList.HScrollBar.Size = new System.Drawing.Size(1052, 8);
            this.WJJYGridList.HScrollBar.Visible = false;
            this.WJJYGridList.LastPageButton.AdaptImage = true;
            this.WJJYGridList.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.WJJYGridList.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.WJJYGridList.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.WJJYGridList.LastPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WJJYGridList.LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.WJJYGridList.LastPageButton.Location = new System.Drawing.Point(1004, 4);
            this.WJJYGridList.LastPageButton.Name = "BtnLastPage";
            this.WJJYGridList.LastPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.WJJYGridList.LastPageButton.Radius = 0;
            this.WJJYGridList.LastPageButton.Size = new System.Drawing.Size(44, 24);
            this.WJJYGridList.LastPageButton.Text = "末页";
            this.WJJYGridList.LastPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.WJJYGridList.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.WJJYGridList.NextPageButton.AdaptImage = true;
            this.WJJYGridList.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.WJJYGridList.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.WJJYGridList.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.WJJYGridList.NextPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WJJYGridList.NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.WJJYGridList.NextPageButton.Location = new System.Drawing.Point(950, 4);
            this.WJJYGridList.NextPageButton.Name = "BtnNextPage";
            this.WJJYGridList.NextPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.WJJYGridList.NextPageButton.Radius = 0;
            this.WJJYGridList.NextPageButton.Size = new System.Drawing.Size(50, 24);
            this.WJJYGridList.NextPageButton.Text = "下一页";
            this.WJJYGridList.NextPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.WJJYGridList.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.WJJYGridList.VScrollBar.AutoSize = false;
            this.WJJYGridList.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.WJJYGridList.VScrollBar.BitmapCache = true;
            this.WJJYGridList.VScrollBar.Fillet = true;
            this.WJJYGridList.VScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WJJYGridList.VScrollBar.LargeChange = 1000;
            this.WJJYGridList.VScrollBar.Location = new System.Drawing.Point(1043, 1);
            this.WJJYGridList.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
            this.WJJYGridList.VScrollBar.Maximum = 10000;
            this.WJJYGridList.VScrollBar.Name = "";
            this.WJJYGridList.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.WJJYGridList.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.WJJYGridList.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.WJJYGridList.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.WJJYGridList.VScrollBar.ShowArrow = false;
            this.WJJYGridList.VScrollBar.Size = new System.Drawing.Size(8, 569);
            this.WJJYGridList.VScrollBar.SmallChange = 500;
            this.WJJYGridList.VScrollBar.Visible = false;
            // 
            // tabSpecialUse
            // 
            this.tabSpecialUse.Location = new System.Drawing.Point(0, 11);
            this.tabSpecialUse.Size = new System.Drawing.Size(1062, 614);
            // 
            // gridCompanyName
            // 
            this.gridCompanyName.BackPageButton.AdaptImage = true;
            this.gridCompanyName.BackPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridCompanyName.BackPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridCompanyName.BackPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridCompanyName.BackPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridCompanyName.BackPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridCompanyName.BackPageButton.Location = new System.Drawing.Point(896, 4);
            this.gridCompanyName.BackPageButton.Name = "BtnBackPage";
            this.gridCompanyName.BackPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridCompanyName.BackPageButton.Radius = 0;
            this.gridCompanyName.BackPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridCompanyName.BackPageButton.Text = "上一页";
            this.gridCompanyName.BackPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridCompanyName.BackPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridCompanyName.Borders.AllColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridCompanyName.Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridCompanyName.Borders.LeftColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridCompanyName.Borders.RightColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridCompanyName.Borders.TopColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.gridCompanyName.FirstPageButton.AdaptImage = true;
            this.gridCompanyName.FirstPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridCompanyName.FirstPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridCompanyName.FirstPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridCompanyName.FirstPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridCompanyName.FirstPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridCompanyName.FirstPageButton.Location = new System.Drawing.Point(848, 4);
            this.gridCompanyName.FirstPageButton.Name = "BtnFistPage";
            this.gridCompanyName.FirstPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridCompanyName.FirstPageButton.Radius = 0;
            this.gridCompanyName.FirstPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridCompanyName.FirstPageButton.Text = "首页";
            this.gridCompanyName.FirstPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridCompanyName.FirstPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridCompanyName.GoPageButton.AdaptImage = true;
            this.gridCompanyName.GoPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridCompanyName.GoPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(30, 0, 0, 0);
            this.gridCompanyName.GoPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridCompanyName.GoPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridCompanyName.GoPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridCompanyName.GoPageButton.Location = new System.Drawing.Point(290, 4);
            this.gridCompanyName.GoPageButton.Name = "BtnGoPage";
            this.gridCompanyName.GoPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridCompanyName.GoPageButton.Radius = 0;
            this.gridCompanyName.GoPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridCompanyName.GoPageButton.Text = "跳转";
            this.gridCompanyName.GoPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridCompanyName.GoPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridCompanyName.HScrollBar.AutoSize = false;
            this.gridCompanyName.HScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridCompanyName.HScrollBar.Fillet = true;
            this.gridCompanyName.HScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridCompanyName.HScrollBar.Location = new System.Drawing.Point(0, 56);
            this.gridCompanyName.HScrollBar.Name = "";
            this.gridCompanyName.HScrollBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.gridCompanyName.HScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridCompanyName.HScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridCompanyName.HScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridCompanyName.HScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridCompanyName.HScrollBar.Size = new System.Drawing.Size(1052, 8);
            this.gridCompanyName.HScrollBar.Visible = false;
            this.gridCompanyName.LastPageButton.AdaptImage = true;
            this.gridCompanyName.LastPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridCompanyName.LastPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridCompanyName.LastPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridCompanyName.LastPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridCompanyName.LastPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridCompanyName.LastPageButton.Location = new System.Drawing.Point(1004, 4);
            this.gridCompanyName.LastPageButton.Name = "BtnLastPage";
            this.gridCompanyName.LastPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridCompanyName.LastPageButton.Radius = 0;
            this.gridCompanyName.LastPageButton.Size = new System.Drawing.Size(44, 24);
            this.gridCompanyName.LastPageButton.Text = "末页";
            this.gridCompanyName.LastPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridCompanyName.LastPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridCompanyName.NextPageButton.AdaptImage = true;
            this.gridCompanyName.NextPageButton.BaseColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.gridCompanyName.NextPageButton.ButtonBorderColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridCompanyName.NextPageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gridCompanyName.NextPageButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridCompanyName.NextPageButton.HoverColor = System.Drawing.Color.FromArgb(219, 219, 219);
            this.gridCompanyName.NextPageButton.Location = new System.Drawing.Point(950, 4);
            this.gridCompanyName.NextPageButton.Name = "BtnNextPage";
            this.gridCompanyName.NextPageButton.PressColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.gridCompanyName.NextPageButton.Radius = 0;
            this.gridCompanyName.NextPageButton.Size = new System.Drawing.Size(50, 24);
            this.gridCompanyName.NextPageButton.Text = "下一页";
            this.gridCompanyName.NextPageButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridCompanyName.NextPageButton.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.gridCompanyName.Size = new System.Drawing.Size(1052, 530);
            this.gridCompanyName.VScrollBar.AutoSize = false;
            this.gridCompanyName.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.gridCompanyName.VScrollBar.BitmapCache = true;
            this.gridCompanyName.VScrollBar.Fillet = true;
            this.gridCompanyName.VScrollBar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridCompanyName.VScrollBar.LargeChange = 1000;
            this.gridCompanyName.VScrollBar.Location = new System.Drawing.Point(1043, 1);
            this.gridCompanyName.VScrollBar.Margin = new System.Windows.Forms.Padding(1);
            this.gridCompanyName.VScrollBar.Maximum = 10000;
            this.gridCompanyName.VScrollBar.Name = "";
            this.gridCompanyName.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridCompanyName.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridCompanyName.VScrollBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.gridCompanyName.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.gridCompanyName.VScrollBar.ShowArrow = false;
            this.gridCompanyName.VScrollBar.Size = new System.Drawing.Size(8, 485);
            this.gridCompanyName.VScrollBar.SmallChange = 500;
            this.gridCompanyName.VScrollBar.Visible = false;
            // 
            // btnIgnoreRisk
            // 
            this.btnIgnoreRisk.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnIgnoreRisk.DuiBackgroundRender.Radius = 4;
            this.btnIgnoreRisk.DuiBackgroundRender.RenderBorders = true;
            // 
            // CtrQBResult
            // 
            this.Name = "CtrQBResult";
            this.pelQBResult.ResumeLayout(false);
            this.pelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BSJCTreeView)).EndInit();
            this.ResultTabControl.ResumeLayout(false);
            this.WJJYTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WJJYGridList)).EndInit();
            this.tabSpecialUse.ResumeLayout(false);
            this.tabSpecialUse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCompanyName)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
