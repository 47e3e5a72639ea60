/*
 * Form for choosing how a bid deposit is paid, importing a proof-of-payment file as a PDF and
 * filling a key/value grid of payment details, all stored in the project's extra-info store.
 * ShowLoad builds the payment-type radio buttons from a per-region list in GetPaymentOrderOptions,
 * restores the saved choice, fills the grid and shows an existing PDF. Choosing a type can reveal
 * the import/grid panel and, for DQNanTongGGZY, a second row of source radios. OnPrepareClose
 * validates the choice, runs Save and then OnCheckState, which blocks closing while required
 * fields or files are missing. The config value T_ShenQingDZBH == "1" switches to a mode without
 * type radios, where the policy-number row and the PDF are what is required.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DSkin.Controls;
using TorveRex;
using TalreNex.Controls;
using TorveRex.UI.IxriRen.Properties;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using System.IO;
using CefSharp;
using CefSharp.WinForms;
using AlvorioWinLib.Common;
using System.Net.Http;
using Alvorio.CtlSkin;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Service;
using LinkLabel = System.Windows.Forms.LinkLabel;

namespace TorveRex.UI.IxriRen
{
    [TBUI("-210", true)]
    public partial class PaymentOrder_JS : TorveRex.BaseForm
    {
        /// <summary>
        /// One selectable entry in either radio row; the object is stored in the radio button's Tag
        /// and read back in the CheckedChanged handlers.
        /// </summary>
        public class RadioOption
        {
            /// <summary>
            /// Shown as the radio text and persisted as payOrderName; restoring a saved choice
            /// compares against this, not Value.
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// Persisted as payOrderType. Most entries repeat Name here, but DQTaiCangGGZYNEW uses
            /// "1" to "7".
            /// </summary>
            public string Value { get; set; }

            /// <summary>
            /// When true, choosing the option shows the import/grid panel, and OnCheckState demands
            /// the PDF and every required grid field.
            /// </summary>
            public bool IsNeedCert { get; set; } = false;

            /// <summary>
            /// Description is copied into lblhelp when a source option is chosen, and Url becomes
            /// lblhelp's Tag, which lblhelp_Click opens if it is non-empty.
            /// </summary>
            public string Description { get; set; }
            public string Url { get; set; }
            /// <summary>
            /// Marks the credit-promise option, which ShowRadioButton disables when the credit
            /// check fails and which GetPaymentOrderOptions can filter out.
            /// </summary>
            public bool IsCreditPromise { get; set; }
        }

        /// <summary>
        /// Built in ShowLoad as PaymentOrderPath + form Text + ".pdf"; import, delete and the
        /// checks all use this one path.
        /// </summary>
        protected string pdfSavePath = "";
        /// <summary>
        /// Used in the file filter, the import button text and the prompts, so a subclass can
        /// rename the imported document by changing it.
        /// </summary>
        protected string importFileName = "支付凭证";
        /// <summary>
        /// Stays true until ShowLoad finishes, and is set again around the rebuild in
        /// BtnRefresh_Click. While it is true, checking radios programmatically does not discard
        /// generated output or reset the interface flag.
        /// </summary>
        protected bool isLoading = true;
        /// <summary>
        /// Set by import, delete, or a grid value differing from the stored one; OnCheckState only
        /// deletes the backup folder when it is set.
        /// </summary>
        protected bool change;
        /// <summary>
        /// The payment type last checked in RadioPanel; null means nothing is chosen, which
        /// OnPrepareClose and OnCheckState reject outside the T_ShenQingDZBH mode.
        /// </summary>
        protected RadioOption choosedOption = null;
        /// <summary>
        /// The parameterless constructor keeps this default instance, and btnImport_Click routes
        /// its file dialog through it.
        /// </summary>
        protected ICommonable _common = new TorveRex.BaseForm();
        /// <summary>
        /// The source option checked in RadioPanel2; only DQNanTongGGZY fills it, and
        /// InitRadioTypeSource resets it to null when the saved value matches no current option.
        /// </summary>
        protected RadioOption sourceOption = null;
        private Service_BaoHan service_Baohan = new Service_BaoHan();
        /// <summary>
        /// Mirrors the stored payOrderUseInterface flag. When true, the 保单号 row was filled from the
        /// guarantee service and is kept read-only.
        /// </summary>
        protected bool isUseBHInterface = false;
        /// <summary>
        /// Takes the shared ICommonable used for the file dialog in btnImport_Click.
        /// </summary>
        public PaymentOrder_JS(ICommonable common)
        {
            InitializeComponent();
            _common = common;
        }

        public PaymentOrder_JS()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Builds the whole view for the current project. Field values that the handlers rely on,
        /// such as pdfSavePath and isLoading, are only correct after this has run.
        /// </summary>
        public override void ShowLoad()
        {
            if (DesignMode || IsOnGen)
            {
                return;
            }
            // The source row stays hidden until RadioButton_CheckedChanged shows it for a
            // DQNanTongGGZY type that needs a certificate.
            panelTop2.Visible = false;
            // In the T_ShenQingDZBH mode there is no type choice: the type row is hidden and the
            // import/grid panel stays visible. Otherwise the panel starts hidden and the chosen
            // option's IsNeedCert decides.
            if (AppSetting.ConfigGetValue("T_ShenQingDZBH") == "1")
            {
                panelTop.Visible = false;
            }
            else
            {
                panelMid.Visible = false;

                // For DQXuZhou7.0 projects of XMType "3", credit data is synced here only when no
                // 有无失信行为 record exists yet, before ShowRadioButton runs its credit check.
                if (TBContext.DQInfo == "DQXuZhou7.0")
                {
                    if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3" &&
                        TBContext.ProjectFileInfo.ExecuteToInt("Select Count(*) From ProjectInforEx Where KeyName=@KeyName",
                            new { KeyName = "有无失信行为" })==0)
                    {
                        new Action(() =>
                        {
                            JSExtensions.GetCreditInfo_WithOutCXK(TBContext);
                        }).RunAsync();
                    }
                } 
                // Restoring the saved radio raises RadioButton_CheckedChanged while isLoading is
                // true, which sets choosedOption. InitRadioTypeSource then needs that value to
                // build the source row.
                ShowRadioButton();
                InitRadioTypeSource();
            }

            // DQChangZhouXin hides the import buttons and the preview, and OnCheckState
            // correspondingly skips the PDF requirement for this region.
            if (TBContext.DQInfo == "DQChangZhouXin")
            {
                flowPanelTop.Visible = false;
                panelMidleft.Visible = false;
            }

            // Adds a red notice to the button bar for DQNanTongGGZY. It sits after the designer's
            // three buttons because it is added last.
            if (TBContext.DQInfo == "DQNanTongGGZY")
            {
                var lbl = new ContentLabel
                {
                    Name = "南通提示",
                    Text = "此处导入缴纳凭证开标解密环节不会展示出来，如需缴纳凭证请上传至投标所需其他材料中！",
                    AutoSize = true,
                    Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold),
                    Margin = new Padding(20, 11, 0, 0),
                    ForeColor=System.Drawing.Color.Red                    
                };
                flowPanelTop.Controls.Add(lbl);
            }

            // The grid is filled before the file check; SetPanelView then swaps the placeholder
            // and the viewer and decides whether the guarantee button is shown.
            InitGridData();
            pdfSavePath = TBContext.PaymentOrderPath + this.Text + ".pdf";
            var exists = File.Exists(pdfSavePath);
            SetPanelView(exists);
            if (exists)
            {
                fileShowCtl.ShowFile(pdfSavePath, false);
            }

            // From here on, radio changes count as user edits.
            isLoading = false;
        }

        /// <summary>
        /// Rebuilds the DQNanTongGGZY source row for the chosen certificate type and restores the
        /// saved source. It does nothing for other regions, for no choice, or for a type with
        /// IsNeedCert false.
        /// </summary>
        protected virtual void InitRadioTypeSource()
        {
            if (TBContext.DQInfo != "DQNanTongGGZY" || choosedOption == null || choosedOption.IsNeedCert == false)
            {
                return;
            }
            var sourceLabel = "";
            var bankLabel = "";
            // The chosen Value picks the wording. 银行保函 gives 3 sources (platform, paper,
            // electronic), 保险保单 gives 4 (also the tool source), and 担保 gives 3 (no platform
            // source).
            switch (choosedOption.Value)
            {
                case "银行保函":
                    sourceLabel = "保函";
                    bankLabel = "银行机构";
                    break;
                case "保险保单":
                    sourceLabel = "保单";
                    bankLabel = "保函机构";
                    break;
                case "担保":
                    sourceLabel = "担保";
                    bankLabel = "担保机构";
                    break;
            }

            lblSource.Text = sourceLabel + "来源：";

            List<RadioOption> radioSourceOptions = new List<RadioOption>();

            if (TBContext.DQInfo == "DQNanTongGGZY")
            {
                radioSourceOptions = new List<RadioOption>();

                if (sourceLabel != "担保")
                {
                    radioSourceOptions.Add(new RadioOption()
                    {
                        Name = "南通市公共资源金融服务平台" + sourceLabel,
                        Value = "南通市公共资源金融服务平台" + sourceLabel,
                        Description = "南通市公共资源金融服务平台" + sourceLabel + "：通过南通市公共资源交易平台申请的" + sourceLabel + "。（地址：http://ggzyjy.nantong.gov.cn/NTdzbhweb/supermarket/）",
                        Url = "http://ggzyjy.nantong.gov.cn/NTdzbhweb/supermarket/",
                    });
                }
                radioSourceOptions.Add(new RadioOption()
                {
                    Name = "线下纸质" + sourceLabel,
                    Value = "线下纸质" + sourceLabel,
                    Description = "线下纸质" + sourceLabel + "：线下由" + bankLabel + "开具的纸质" + sourceLabel + "文件。",
                });
                radioSourceOptions.Add(new RadioOption()
                {
                    Name = "线下电子" + sourceLabel,
                    Value = "线下电子" + sourceLabel,
                    Description = "线下电子" + sourceLabel + "：通过" + bankLabel + "自有的电子系统开具的电子" + sourceLabel + "文件。",
                });
                if (sourceLabel != "保函")
                {
                    radioSourceOptions.Add(new RadioOption()
                    {
                        Name = "工具" + sourceLabel,
                        Value = "工具" + sourceLabel,
                        Description = "工具" + sourceLabel + "：通过投标文件制作软件内提供的申请入口申请的" + sourceLabel + "文件。",
                    });
                }
            }

            // Clearing first lets this run repeatedly, since ShowLoad and every qualifying type
            // change call it. The help text and link are blanked until a source is checked.
            RadioPanel2.Controls.Clear();
            lblhelp.Text = "";
            lblhelp.Tag = "";
            var hasFind = false;
            foreach (var option in radioSourceOptions)
            {
                var radioButton = new DSkinRadioButton
                {
                    Name = "PaymentSource_" + option.Name,
                    Text = option.Name,
                    Tag = option,
                    Font = new System.Drawing.Font("微软雅黑", 16f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel),
                };
                // The handler is attached before Checked is set, so restoring a saved source below
                // fires it and fills sourceOption and lblhelp.
                radioButton.CheckedChanged += PaymentSource_CheckedChanged;

                // Compared by Name against the stored payOrderTypeSource. Save writes Value, which
                // equals Name for every source option built above.
                if (option.Name.Equals(TBContext.ProjectFileInfo.GetProjectInforEx("payOrderTypeSource")))
                {
                    radioButton.Checked = true;
                    hasFind = true;
                }
                RadioPanel2.Controls.Add(radioButton);
            }

            //如果没找到匹配项目的话，就重置
            if (!hasFind)
            {
                // A stale source, for example one saved under a different type, is dropped both in
                // memory and in storage. OnPrepareClose then requires a new pick.
                sourceOption = null;
                TBContext.ProjectFileInfo.SaveProjectExInfor("payOrderTypeSource", "");
            }
        }

        /// <summary>
        /// Records the checked source and shows its description and link. Only a user change, after
        /// loading, discards generated output through DeleteGenInfo.
        /// </summary>
        private void PaymentSource_CheckedChanged(object sender, EventArgs e)
        {
            var rdo = (DSkinRadioButton)sender;
            if (rdo.Checked)
            {
                sourceOption = (RadioOption)rdo.Tag;
                lblhelp.Text = sourceOption.Description;
                lblhelp.Tag = sourceOption.Url;
                if (!isLoading)
                {
                    TBContext.ProjectFileInfo.DeleteGenInfo();
                }
            }
        }

        /// <summary>
        /// Returns the payment types offered for a region code, falling back to the default list
        /// for unknown codes. With ShowCreditPromise false, entries marked IsCreditPromise are
        /// removed; DQYiXingX, DQTaiCangGGZYNEW and DQChangShuNew mark none, so nothing is removed
        /// for them.
        /// </summary>
        public static List<RadioOption> GetPaymentOrderOptions(string DQInfo, bool ShowCreditPromise = true)
        {
            List<RadioOption> radioOptions = new List<RadioOption>();
            switch (DQInfo)
            {
                case "DQZhenJiangJava":
                    radioOptions = new List<RadioOption>()
                    {
                        new RadioOption(){Name = "现金（电汇、支票、汇票、网银转账等）",Value = "现金（电汇、支票、汇票、网银转账等）",},
                        new RadioOption(){Name = "信用承诺",Value = "信用承诺",IsCreditPromise = true},
                        new RadioOption(){Name = "银行保函",Value = "银行保函",},
                        new RadioOption(){Name = "担保保函",Value = "担保保函",},
                        new RadioOption(){Name = "保险保单",Value = "保险保单",},
                        new RadioOption(){Name = "数字人民币",Value = "数字人民币",},
                        new RadioOption(){Name = "其他",Value = "其他",},
                        new RadioOption(){Name = "无需缴纳",Value = "无需缴纳",},
                    };
                    break;
                case "DQChangZhouXin":
                    radioOptions = new List<RadioOption>()
                    {
                        new RadioOption(){Name = "信用承诺替代投标保证金",Value = "信用承诺替代投标保证金",IsCreditPromise = true},
                        new RadioOption(){Name = "银行保函",Value = "银行保函",IsNeedCert=true},
                        new RadioOption(){Name = "担保机构保函",Value = "担保机构保函",IsNeedCert=true},
                        new RadioOption(){Name = "保险机构保单",Value = "保险机构保单",IsNeedCert=true},
                        new RadioOption(){Name = "现金（网银、电汇等）",Value = "现金（网银、电汇等）",},
                        new RadioOption(){Name = "信用分前50名企业免缴投标保证金",Value = "信用分前50名企业免缴投标保证金",},
                        new RadioOption(){Name = "政府投资项目免收投标保证金",Value = "政府投资项目免收投标保证金",},
                    };
                    break;
                case "DQNanTongGGZY":
                    radioOptions = new List<RadioOption>()
                    {
                        new RadioOption(){Name = "银行保函",Value = "银行保函",IsNeedCert=true},
                        new RadioOption(){Name = "保险保单",Value = "保险保单",IsNeedCert=true},
                        new RadioOption(){Name = "担保",Value = "担保",IsNeedCert=true},
                        new RadioOption(){Name = "电汇（转账）",Value = "电汇（转账）",},
                        new RadioOption(){Name = "汇票",Value = "汇票",},
                        new RadioOption(){Name = "现金",Value = "现金",},
                        new RadioOption(){Name = "支票",Value = "支票",},
                        new RadioOption(){Name = "信用减免",Value = "信用减免",},
                        new RadioOption(){Name = "无需保证金",Value = "无需保证金",},
                        new RadioOption(){Name = "信用承诺",Value = "信用承诺",IsCreditPromise = true},
                    };
                    break;
                case "DQHuaiAnGGZYNew":
                    radioOptions = new List<RadioOption>()
                    {
                        new RadioOption(){Name = "银行保函",Value = "银行保函",},
                        new RadioOption(){Name = "保险保单",Value = "保险保单",},
                        new RadioOption(){Name = "担保保函",Value = "担保保函",},
                        new RadioOption(){Name = "现金（电汇、支票、汇票、网银转账等）",Value = "现金（电汇、支票、汇票、网银转账等）",},
                        new RadioOption(){Name = "数字人民币",Value = "数字人民币",},
                        new RadioOption(){Name = "投标人信用承诺",Value = "投标人信用承诺",IsCreditPromise = true},
                        new RadioOption(){Name = "其他",Value = "其他",},
                        new RadioOption(){Name = "无需缴纳保证金",Value = "无需缴纳保证金",},
                    };
                    break;
                case "DQTaiZhouGZZY":
                    radioOptions = new List<RadioOption>()
                    {
                        new RadioOption(){Name = "银行保函",Value = "银行保函",IsNeedCert=true},
                        new RadioOption(){Name = "保险保单",Value = "保险保单",IsNeedCert=true},
                        new RadioOption(){Name = "担保保函",Value = "担保保函",IsNeedCert=true},
                        new RadioOption(){Name = "现金（电汇、支票、汇票、网银转账等）",Value = "现金（电汇、支票、汇票、网银转账等）",},
                        new RadioOption(){Name = "数字人民币",Value = "数字人民币",},
                        new RadioOption(){Name = "信用承诺",Value = "信用承诺",IsCreditPromise = true},
                        new RadioOption(){Name = "其他",Value = "其他",},
                        new RadioOption(){Name = "无需缴纳",Value = "无需缴纳",},
                    };
                    break;
                case "DQWuXiJGGZ":
                case "DQWXShuiLi":
                case "DQJiangYinNew":
                    radioOptions = new List<RadioOption>()
                    {
                        new RadioOption(){Name = "投标保证金",Value = "投标保证金",},
                        new RadioOption(){Name = "银行保函",Value = "银行保函",},
                        new RadioOption(){Name = "保险机构保单",Value = "保险机构保单",},
                        new RadioOption(){Name = "担保公司保函",Value = "担保公司保函",},
                        new RadioOption(){Name = "信用担保承诺",Value = "信用担保承诺",IsCreditPromise = true},
                        new RadioOption(){Name = "第三方信用报告",Value = "第三方信用报告",},
                    };
                    break;
                case "DQYiXingX":
                    radioOptions = new List<RadioOption>()
                    {
                        new RadioOption(){Name = "投标保证金",Value = "投标保证金",},
                        new RadioOption(){Name = "银行保函",Value = "银行保函",},
                        new RadioOption(){Name = "保险机构保单",Value = "保险机构保单",},
                        new RadioOption(){Name = "担保公司保函",Value = "担保公司保函",},
                        new RadioOption(){Name = "信用担保承诺",Value = "信用担保承诺",},
                    };
                    break;
                case "DQXuZhou7.0":
                    radioOptions = new List<RadioOption>()
                    {
                        new RadioOption(){Name = "银行电汇、网银转账",Value = "银行电汇、网银转账",},
                        new RadioOption(){Name = "银行保函",Value = "银行保函",},
                        new RadioOption(){Name = "信用承诺",Value = "信用承诺",IsCreditPromise = true},
                        new RadioOption(){ Name = "保险保单",Value = "保险保单",},
                        new RadioOption(){ Name = "担保保函",Value = "担保保函",},
                    };
                    break;
                case "DQYangZhouJava":
                    radioOptions = new List<RadioOption>()
                    {
                        new RadioOption(){Name = "现金（转账支票、电汇、网银转账等）",Value = "现金（转账支票、电汇、网银转账等）",},
                        new RadioOption(){Name = "银行保函",Value = "银行保函",},
                        new RadioOption(){Name = "担保保函",Value = "担保保函",},
                        new RadioOption(){Name = "保险保单",Value = "保险保单",},
                        new RadioOption(){Name = "信用承诺函",Value = "信用承诺函",IsCreditPromise = true},
                        new RadioOption(){ Name = "数字人民币",Value = "数字人民币",},
                        new RadioOption(){ Name = "其他（含项目无需缴纳保证金、缓缴、免缴等情形）",Value = "其他（含项目无需缴纳保证金、缓缴、免缴等情形）",},
                    };
                    break;
                case "DQTaiCangGGZYNEW":
                    radioOptions = new List<RadioOption>()
                    {
                        new RadioOption(){Name = "现金(转账支票、电汇、网银转账等)",Value = "1",},
                        new RadioOption(){Name = "银行保函",Value = "2",},
                        new RadioOption(){Name = "担保保函",Value = "3",},
                        new RadioOption(){Name = "保险保单",Value = "4",},
                        new RadioOption(){Name = "数字人民币",Value = "5",},
                        new RadioOption(){Name = "信用承诺",Value = "6",},
                        new RadioOption(){Name = "其他",Value = "7",},
                    };
                    break;
                case "DQChangShuNew":
                    radioOptions = new List<RadioOption>()
                    {
                        new RadioOption(){Name = "现金(转账支票、电汇、网银转账等)",Value = "现金(转账支票、电汇、网银转账等)"},
                        new RadioOption(){Name = "银行保函",Value = "银行保函"},
                        new RadioOption(){Name = "担保保函",Value = "担保保函"},
                        new RadioOption(){Name = "保险保单",Value = "保险保单"},
                        new RadioOption(){Name = "数字人民币",Value = "数字人民币"},
                        new RadioOption(){Name = "信用承诺",Value = "信用承诺"},
                        new RadioOption(){Name = "其他",Value = "其他"},
                    };
                    break;
                default:
                    radioOptions = new List<RadioOption>()
                    {
                        new RadioOption(){Name = "现金（电汇、支票、汇票、网银转账等）",Value = "现金（电汇、支票、汇票、网银转账等）",},
                        new RadioOption(){Name = "信用承诺",Value = "信用承诺",IsCreditPromise = true},
                        new RadioOption(){Name = "银行保函",Value = "银行保函",},
                        new RadioOption(){Name = "担保保函",Value = "担保保函",},
                        new RadioOption(){Name = "保险保单",Value = "保险保单",},
                        new RadioOption(){Name = "数字人民币",Value = "数字人民币",},
                        new RadioOption(){Name = "其他",Value = "其他",},
                        new RadioOption(){Name = "无需缴纳",Value = "无需缴纳",},
                    };
                    break;
            }
            // FindAll returns a new list, so the filtered and unfiltered results never share a
            // list instance.
            if (ShowCreditPromise)
            {
                return radioOptions;
            }
            else
            {
                return radioOptions.FindAll(r => r.IsCreditPromise == false);
            }
        }

        /// <summary>
        /// Rebuilds the type row, restores the saved choice, and adds a credit notice panel for
        /// regions that require a credit check. BtnRefresh_Click calls it again after a sync.
        /// </summary>
        public virtual void ShowRadioButton()
        {
            var CheckResult = true;
            var reason = "";
            // A failed check disables the credit-promise option below. The reason text is shown
            // later in the notice.
            CheckResult =JSExtensions.CheckALLCreditInfo(TBContext, out reason);

            var radioOptions = GetPaymentOrderOptions(TBContext.DQInfo);

            var Width = 0;
            RadioPanel.Controls.Clear();
            foreach (var option in radioOptions)
            {
                var radioButton = new DSkinRadioButton
                {
                    Name = "PaymentType_" + option.Name,
                    Text = option.Name,
                    Tag = option,
                    Font = new System.Drawing.Font("微软雅黑", 16f, System.Drawing.FontStyle.Regular,
                        System.Drawing.GraphicsUnit.Pixel),
                };
                radioButton.CheckedChanged += RadioButton_CheckedChanged;

                // A disabled credit-promise radio is never restored as checked, even when it was
                // the saved payOrderName. In that case choosedOption stays null and closing asks
                // for a new choice.
                if (option.IsCreditPromise && !CheckResult)
                {
                    radioButton.Checked = false;
                    radioButton.Enabled = false;
                }
                else
                {
                    radioButton.Checked = option.Name.Equals(TBContext.ProjectFileInfo.GetProjectInforEx("payOrderName"));
                }
                
                
                RadioPanel.Controls.Add(radioButton);
                
                // Each button adds its width plus 10 pixels. Once the sum reaches RadioPanel's
                // width, the row is made 76 pixels high so the buttons can wrap. For example, five
                // 200-pixel buttons reach 1050, which is past 879.
                Width += radioButton.Width + 10;
                if (RadioPanel.Width <= Width)
                {
                    panelTop.Height = 76;
                }
            }

            // Null when the region's list marks no credit-promise option; the notice text then
            // shows empty brackets.
            var promisName = radioOptions.Where(r => r.IsCreditPromise == true).Select(r => r.Name).FirstOrDefault();

            // The notice panel is recreated on every call. The old instance is removed first, so
            // repeated refreshes do not stack panels in mainPanel.
            if (JSExtensions.IsNeedCheckCredit_PaymentOrder(TBContext))
            {
                if(mainPanel.Controls.Contains(panelTip))
                    mainPanel.Controls.Remove(panelTip);
                panelTip = new DSkinPanel()
                {
                    BackColor = System.Drawing.Color.White,
                    Borders = { BottomColor = System.Drawing.Color.FromArgb(224, 224, 224), },
                    Dock = DockStyle.Top,
                    Padding = new Padding(140, 10, 10, 10),
                    Size = new System.Drawing.Size(1021, 90),
                };
                mainPanel.Controls.Add(panelTip);

                var lbl1 = new LinkLabel()
                {
                    Font = new System.Drawing.Font("微软雅黑", 16f, System.Drawing.FontStyle.Regular,
                        System.Drawing.GraphicsUnit.Pixel),
                    ForeColor = System.Drawing.Color.Red,
                    AutoSize = true,
                    Dock = DockStyle.Fill,
                    
                    
                };

                var bigstr = " 已与信用江苏对接，如存在失信行为，则【支付凭证类型】无法选择【" +promisName + "】。" +
                             "\r\n 详情可至[信用江苏]，省中心门户网站/主体库信用信息板块查看。如需修复请联系信息来源，再重新【同步诚信库】。" +
                             "\r\n 信用核查结果：" + reason ;
                lbl1.Text = bigstr;
                lbl1.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkClicked);
                lbl1.LinkColor = System.Drawing.Color.Blue;
                lbl1.VisitedLinkColor = System.Drawing.Color.Purple;
                lbl1.ActiveLinkColor = System.Drawing.Color.Red;
                // The link covers exactly the six characters of the bracketed name, brackets
                // included, starting where IndexOf finds it in the text.
                lbl1.Links.Add((bigstr).IndexOf("[信用江苏]"),6, "https://credit.zaltadex.gov.cn/credit/xygs/index.jhtml");
                
                panelTip.Controls.Add(lbl1);

                // The resync button is only offered for DQXuZhou7.0 projects of XMType "3", the
                // same case in which ShowLoad syncs automatically.
                if (TBContext.DQInfo == "DQXuZhou7.0")
                {
                    if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
                    {
                        var btnRefresh =new BlueButton()
                        {
                            Text = "重新同步",
                            Location = new System.Drawing.Point(25, 25),
                        };
                        btnRefresh.Click += BtnRefresh_Click;
                        panelTip.Controls.Add(btnRefresh);
                    }
                }
            }
        }

        /// <summary>
        /// Resyncs credit data, then rebuilds the type row so the credit-promise option is enabled
        /// or disabled according to the new result.
        /// </summary>
        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            new Action(() =>
            {
                JSExtensions.GetCreditInfo_WithOutCXK(TBContext);
            }).RunAsync();
            // RunAsync pumps messages until the sync on another thread has finished, so the list
            // is rebuilt from the synced credit data. Restoring the saved choice is no user change.
            isLoading = true;
            ShowRadioButton();
            isLoading = false;
            TBContext.ShowTopPopMessage("同步结束");
        }

        /// <summary>
        /// Created at runtime by ShowRadioButton. This is separate from the designer's panTip,
        /// which holds lblhelp.
        /// </summary>
        private DSkinPanel panelTip;
        
        
        /// <summary>
        /// Marks the link visited and opens its URL; links without string data are ignored.
        /// </summary>
        private void LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            e.Link.Visited = true;
            var url = e.Link.LinkData as string;
            if (!string.IsNullOrEmpty(url))
            {
                ComFunction.CallWebBrowserRun(url);
            }
        }


        /// <summary>
        /// Handles a type being checked. The import/grid panel follows IsNeedCert. A user change
        /// also clears the interface flag, so 保单号 no longer counts as service-filled, and discards
        /// generated output.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            var rdo = (DSkinRadioButton) sender;
            if (rdo.Checked)
            {
                choosedOption = (RadioOption) rdo.Tag;
                panelMid.Visible = choosedOption.IsNeedCert;
                if (!isLoading)
                {
                    TBContext.ProjectFileInfo.SaveProjectExInfor("payOrderUseInterface", "0");
                    isUseBHInterface = false;
                    TBContext.ProjectFileInfo.DeleteGenInfo();
                }

                // Only DQNanTongGGZY certificate types have a source row; choosing any other type
                // hides it. sourceOption keeps its old value until InitRadioTypeSource runs again.
                if (TBContext.DQInfo == "DQNanTongGGZY" && choosedOption.IsNeedCert)
                {
                    panelTop2.Visible = true;
                    InitRadioTypeSource();
                }
                else
                {
                    panelTop2.Visible = false;
                }
            }
        }

        /// <summary>
        /// Imports one file as the proof PDF. .doc, .docx and .png files are converted through a
        /// temporary copy, and .pdf is copied as it is. The result replaces pdfSavePath only after
        /// conversion succeeds.
        /// </summary>
        protected virtual void btnImport_Click(object sender, EventArgs e)
        {
            var fileDialog = new OpenFileDialogEx();

            fileDialog.Filter = importFileName + "|*.doc;*.docx;*.pdf;*.png;";

            // An empty FileName afterwards is treated as a cancelled dialog.
            fileDialog = _common.OpenFileDialogMock(fileDialog);
            if (fileDialog.FileName == "")
            {
                return;
            }

            ShowOpaqueLayer(mainPanel);
            TBContext.FireInitProcessBar("准备转PDF", 0, 100);
            TBContext.FireDoProcess("文件导入中，请耐心等待", 50m);
            var extension = Path.GetExtension(fileDialog.FileName).ToLower();
            var sourcePath = TBContext.TemplateTmpPath + this.Text + ".pdf";
            // Removing any earlier temporary PDF first means a failed step cannot leave an old
            // file at sourcePath that would then be copied as the new proof.
            FileOpi.Delete(sourcePath);
           
            {
                switch (extension)
                {
                    case ".doc":
                    case ".docx":
                    case ".png":
                        // A GUID name keeps the temporary copy from clashing with earlier imports.
                        // The converter reads this copy rather than the user's file.
                        var tempPath = TBContext.TemplateTmpPath + Guid.NewGuid() + extension;
                        TBContext.FileOpi.Copy(fileDialog.FileName, tempPath, true);
                        // A non-empty return ends the import before the saved PDF is touched. The
                        // progress bar and overlay are closed on this exit just as on the others.
                        if (!string.IsNullOrEmpty(new ZtbFileExternalProxy().ConvertFile2PDF(tempPath, sourcePath)))
                        {
                            TBContext.FireProcessEnd();
                            HideOpaqueLayer();
                            return;
                        }
                        break;
                    case ".pdf":
                        TBContext.FileOpi.Copy(fileDialog.FileName, sourcePath);
                        break;
                    // Extensions the filter does not offer, such as .jpg typed by hand, end up
                    // here.
                    default:
                        MsgBox.ShowWarning("导入文件格式不支持!");
                        TBContext.FireProcessEnd();
                        HideOpaqueLayer();
                        return;
                }
            }

            // Overwrites any earlier proof, then switches the view to the viewer and renames the
            // button.
            change = true;
            TBContext.FileOpi.Copy(sourcePath, pdfSavePath, true);
            fileShowCtl.ShowFile(pdfSavePath, false);
            SetPanelView(true);
            TBContext.FireProcessEnd();
            HideOpaqueLayer();
        }

        /// <summary>
        /// Deletes the proof PDF after confirmation; it only warns when there is no file to delete.
        /// </summary>
        protected virtual void btnDelete_Click(object sender, EventArgs e)
        {
            if (!File.Exists(pdfSavePath))
            {
                MsgBox.ShowInformation("请先导入" + importFileName + "！");
                return;
            }

            if (!MsgBox.ShowQuestionYesNo("是否删除已导入的" + importFileName + "？"))
            {
                return;
            }

            change = true;
            FileOpi.Delete(pdfSavePath);
            SetPanelView(false);
        }

        /// <summary>
        /// Commits the grid to the project's extra-info store, one entry per row key, and in normal
        /// mode also stores the chosen type and source. EndEdit first pushes any cell still being
        /// edited into the DataTable.
        /// </summary>
        protected virtual void Save()
        {
            dgvInfo.EndEdit();
            var dt = dgvInfo.DataSource as DataTable;
            string keyWords = "";
            foreach (DataRow row in dt.Rows)
            {
                // Collects an empty 保单号 row into keyWords. Each hit is prepended with a trailing
                // "，", so the message reads "请填写保单号，否则…".
                if (row["key"].ToString() == "保单号" && row["value"].ToString() == "")
                {
                    keyWords = row["key"].ToString() + "，" + keyWords;
                }

                // Any row whose value differs from the stored one sets change. Every row is then
                // saved whether or not it changed.
                if (!TBContext.ProjectFileInfo.GetProjectInforEx(row["key"].ToString()).Equals(row["value"]))
                {
                    change = true;
                }
                TBContext.ProjectFileInfo.SaveProjectExInfor(row["key"].ToString(), row["value"].ToString());
            }
            // In the T_ShenQingDZBH mode a missing policy number only produces a message here.
            // OnPrepareClose still goes on to OnCheckState, which rejects it.
            if (AppSetting.ConfigGetValue("T_ShenQingDZBH") == "1")
            {
                if (!string.IsNullOrEmpty(keyWords))
                {
                    MsgBox.ShowInformation("请填写" + keyWords + "否则您将无法生成投标文件！");
                    return;
                }
            }
            else
            {
                if (choosedOption != null)
                {
                    TBContext.ProjectFileInfo.SaveProjectExInfor("payOrderName", choosedOption.Name);
                    TBContext.ProjectFileInfo.SaveProjectExInfor("payOrderType", choosedOption.Value);
                    // Stored as "1" or "0" so other code can read the certificate requirement
                    // without this list.
                    TBContext.ProjectFileInfo.SaveProjectExInfor("payOrderIsNeedCert",
                        choosedOption.IsNeedCert ? "1" : "0");
                }

                if (sourceOption != null)
                {
                    TBContext.ProjectFileInfo.SaveProjectExInfor("payOrderTypeSource", sourceOption.Value);
                }
            }
        }

        /// <summary>
        /// Builds the key/value grid from the region's key list. 标段编号 and 标段名称 come from the
        /// current project and are always read-only; every other key is read from the extra-info
        /// store.
        /// </summary>
        protected virtual void InitGridData()
        {
            var dt = new DataTable();
            dt.Columns.Add(new DataColumn("key", typeof(string)));
            dt.Columns.Add(new DataColumn("value", typeof(string)));
            foreach (var pair in GlobalVariable.PaymentOrderKey(TBContext.DQInfo))
            {
                var row = dt.NewRow();
                row["key"] = pair.Key;
                if (pair.Key == "标段编号")
                {
                    row["value"] = TBContext.ProjectFileInfo.CurrentProject.GCBH;
                }
                else if (pair.Key == "标段名称")
                {
                    row["value"] = TBContext.ProjectFileInfo.CurrentProject.GCMC;
                }
                else
                {
                    row["value"] = TBContext.ProjectFileInfo.GetProjectInforEx(pair.Key);
                }

                dt.Rows.Add(row);
            }

            dgvInfo.DataSource = dt;

            // Subscribed after the data is bound, so the initial fill does not run the zero-width
            // check.
            dgvInfo.CellValueChanged += DgvInfo_CellValueChanged;

            isUseBHInterface = "1" == TBContext.ProjectFileInfo.GetProjectInforEx("payOrderUseInterface");

            for (int i = 0; i < dgvInfo.Rows.Count; i++)
            {
                // Index 1 is the value column; every value cell gets the tinted background,
                // including read-only ones.
                dgvInfo.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);

                // 保单号 is locked only when it was filled by the guarantee service, which is read
                // back from payOrderUseInterface.
                if ("标段编号".Equals(dgvInfo.Rows[i].Cells[0].Value) || "标段名称".Equals(dgvInfo.Rows[i].Cells[0].Value) ||
                    ("保单号".Equals(dgvInfo.Rows[i].Cells[0].Value) && isUseBHInterface))
                {
                    dgvInfo.Rows[i].ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Strips zero-width characters from an edited cell and tells the user. Writing the cleaned
        /// text back raises this event once more for the same cell.
        /// </summary>
        private void DgvInfo_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var strValue = Convert.ToString(dgvInfo.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            if (TorveRex.Bizlogic.lorvenia.ComFunction.RemoveZeroWidthCharacters(ref strValue))
            {
                dgvInfo.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = strValue;
                MsgBox.ShowInformation("您输入的数据[" + strValue + "]存在特殊字符，已帮您自动去除特殊字符，请仔细核对修改后的数据是否正确！");
            }

        }

        /// <summary>
        /// Closing requires a type, and for a DQNanTongGGZY certificate type also a source. The
        /// grid is then saved before OnCheckState validates the stored values, so the check sees
        /// the latest edits.
        /// </summary>
        public override bool OnPrepareClose()

        {
            if (AppSetting.ConfigGetValue("T_ShenQingDZBH") != "1")
            {
                if (choosedOption == null)
                {
                    MsgBox.ShowInformation("请选择【支付凭证类型】！");
                    return false;
                }
                if (TBContext.DQInfo == "DQNanTongGGZY" && choosedOption.IsNeedCert && sourceOption == null)
                {
                    // The prompt reuses the source label, such as "保函来源：", with its trailing
                    // full-width colon trimmed.
                    MsgBox.ShowInformation("请选择【" + lblSource.Text.TrimEnd('：') + "】！");
                    return false;
                }
            }

            Save();
            if (!OnCheckState())
            {
                return false;
            }
            return base.OnPrepareClose();
        }

        /// <summary>
        /// Decides whether the node's data is complete. On failure it shows a message, and in
        /// normal mode also stores that message under PayTypeOnCheckState; an empty value is stored
        /// once every certificate check passes.
        /// </summary>
        public override bool OnCheckState()
        {
            // After any change, for one specific ProjectName, the backup folder named after the
            // cleaned GCBH under the startup path is deleted recursively.
            if (change && BasicDB.Instance.ProjectName == "平安投保通")
            {
                ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCMC);
                var path = ComFunction.ReplaceFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);
                if (Directory.Exists(TBContext.GetApplicationStartupPath() + "\\标书备份\\" + path))
                {
                    Directory.Delete(TBContext.GetApplicationStartupPath() + "\\标书备份\\" + path, true);
                }
            }

            // The T_ShenQingDZBH mode needs only a stored 保单号 and the imported PDF; none of the
            // type checks below apply.
            if (AppSetting.ConfigGetValue("T_ShenQingDZBH") == "1")
            {
                if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.GetProjectInforEx("保单号")))
                {
                    MsgBox.ShowError("经检测您未填写【保单号】，请返回【保证金缴纳说明】进行填写！");
                    return false;
                }
    
                if (!File.Exists(pdfSavePath))
                {
                    MsgBox.ShowInformation("您还未导入支付凭证，请返回【保证金缴纳说明】节点进行导入！");
                    return false;
                }
                return true;
            }

            if (choosedOption == null)
            {
                MsgBox.ShowInformation("请返回【保证金缴纳说明】节点选择【支付凭证类型】！");
                return false;
            }

            // Only certificate types require the PDF and the grid fields; every other type passes
            // once chosen.
            if (choosedOption.IsNeedCert)
            {
                if (!File.Exists(pdfSavePath) && TBContext.DQInfo != "DQChangZhouXin")
                {
                    MsgBox.ShowInformation("如果您使用" + choosedOption.Name + "缴纳保证金，请返回【保证金缴纳说明】节点导入缴纳凭证！");
                    TBContext.ProjectFileInfo.SaveProjectExInfor("PayTypeOnCheckState","如果您使用" + choosedOption.Name + "缴纳保证金，请返回【保证金缴纳说明】导入缴纳凭证！");
                    return false;
                }

                foreach (var pair in GlobalVariable.PaymentOrderKey(TBContext.DQInfo))
                {
                    // Keys marked "（非必填）" are optional and skip every check.
                    if (!pair.Key.Contains("（非必填）"))
                    {
                        var val = TBContext.ProjectFileInfo.GetProjectInforEx(pair.Key);
                        if (string.IsNullOrEmpty(val))
                        {
                            MsgBox.ShowInformation("如果您使用" + choosedOption.Name + "缴纳保证金，请返回【保证金缴纳说明】节点补全要素信息字段【" + pair.Key + "】！");
                            TBContext.ProjectFileInfo.SaveProjectExInfor("PayTypeOnCheckState","如果您使用" + choosedOption.Name + "缴纳保证金，请返回【保证金缴纳说明】补全缴纳要素信息字段【" + pair.Key + "】！");
                            return false;
                        }
                        // Values of 500 characters or more are rejected, so 499 is the longest
                        // accepted.
                        if (val.Length >= 500)
                        {
                            MsgBox.ShowInformation("【保证金缴纳说明】节点字段【" + pair.Key + "】长度超长，请返回修改！");
                            TBContext.ProjectFileInfo.SaveProjectExInfor("PayTypeOnCheckState","【保证金缴纳说明】节点字段【" + pair.Key + "】长度超长，请返回修改！");
                            return false;
                        }
                        if (pair.Key.Contains("/元") || pair.Key.Contains("/天"))
                        {
                            // Allows a non-negative decimal without leading zeros: "0", "12" and
                            // "12.50" pass, while "012", "1.", "-3" and "1,000" fail.
                            Regex reg = new Regex(@"^([1-9][0-9]*|0)(\.[0-9]+)?$"); //用正则表达式
                            if (!reg.IsMatch(val))
                            {
                                MsgBox.ShowInformation("【" + pair.Key + "】字段必须为数字类型,请返回【保证金缴纳说明】节点修改！");
                                TBContext.ProjectFileInfo.SaveProjectExInfor("PayTypeOnCheckState","【" + pair.Key + "】字段必须为数字类型,请返回【保证金缴纳说明】修改！");
                                return false;
                            }
                        }
                    }
                }

                TBContext.ProjectFileInfo.SaveProjectExInfor("PayTypeOnCheckState","");
            }

            return true;
        }

        /// <summary>
        /// Closes the shown file before disposing the viewer and its host.
        /// </summary>
        public override void ControlDispose()
        {
            fileShowCtl.CloseFile();
            fileShowCtl.Dispose();
            controlHost.Dispose();
        }

        /// <summary>
        /// Shows either the "no file" placeholder or the viewer and sets the import button text.
        /// The guarantee button is hidden unless the T_ShenQingDZBH mode is on and all seven
        /// service settings are non-empty. Nothing here shows it again once hidden.
        /// </summary>
        protected virtual void SetPanelView(bool ShowFile)
        {
            pnlNoFile.Visible = !ShowFile;
            fileShowCtl.Visible = ShowFile;
            btnImport.Text = ShowFile ? "重新导入" : "导入" + importFileName;
            var productCode = AppSetting.ConfigGetValue("ProductCode");
            var bhurl = AppSetting.ConfigGetValue("NT_BHUrl");
            var bhAppkey = AppSetting.ConfigGetValue("BHAppKey");
            var bhAppSerect = AppSetting.ConfigGetValue("BHAppSecret");
            var ywAppkey = AppSetting.ConfigGetValue("YWAppKey");
            var ywAppSerect = AppSetting.ConfigGetValue("YWAppSecret");
            var ywUrl = AppSetting.ConfigGetValue("NT_YWUrl");
            if (string.IsNullOrEmpty(productCode) || string.IsNullOrEmpty(bhurl) || string.IsNullOrEmpty(bhAppkey) ||
                string.IsNullOrEmpty(bhAppSerect) || string.IsNullOrEmpty(ywAppkey) || string.IsNullOrEmpty(ywAppSerect) ||
                string.IsNullOrEmpty(ywUrl) || AppSetting.ConfigGetValue("T_ShenQingDZBH") != "1")
            {
                btnGetBaoHan.Visible = false;
            }
        }

        /// <summary>
        /// Keeps the preview at half the panel width. Convert.ToInt32 rounds halves to even, so
        /// 1021 * 0.5 = 510.5 gives 510.
        /// </summary>
        private void panelMid_SizeChanged(object sender, EventArgs e)
        {
            panelMidleft.Width=Convert.ToInt32(panelMid.Width * 0.5);
        }

        /// <summary>
        /// Fetches guarantee data for the signing certificate's serial number and project code, and
        /// copies non-empty fields into the matching grid rows. The values are only stored when
        /// Save runs.
        /// </summary>
        public virtual void BtnGetBaoHan_Click(object sender, EventArgs e)
        {
            var errorMsg = "";
            // The product code comes from config in the T_ShenQingDZBH mode and from BasicDB
            // otherwise.
            var productCode = AppSetting.ConfigGetValue("T_ShenQingDZBH")=="1"?AppSetting.ConfigGetValue("ProductCode"): TBContext.BasicDB.BH_ProductCode;
            var sn = TBContext.CAContext.GetCertSN();
            var gcbh = TBContext.ProjectFileInfo.CurrentProject.GCBH;
            var UseZBTempCode = TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;
            // A failed push is only logged when it carries a message, and the lookup still runs.
            // errorMsg may then already hold that message when the lookup starts.
            if (!service_Baohan.pushDanWeiInfobySN(productCode, sn, ref errorMsg) && !string.IsNullOrEmpty(errorMsg))
            {
                Log.Error("pushDanWeiInfobySN:" + errorMsg);
            }

            BaoHanInfo baohan = service_Baohan.getBaoHanResultbySN(productCode, sn, gcbh, UseZBTempCode, ref errorMsg);
            if (baohan is null)
            {
                MsgBox.ShowWarning("未获取到保函要素信息，请确认是否已通过投标工具申请保函！\r\n错误信息:"+ errorMsg);
                Log.Error("getBaoHanResultbySN:" + errorMsg);
                return;
            }
            var dt = dgvInfo.DataSource as DataTable;
            var dicKeys = GlobalVariable.BaoHanResultKey(TBContext.DQInfo);
            // Serializing the result and reading it back as a string dictionary allows fields to
            // be looked up by the names that BaoHanResultKey maps grid keys to.
            var dataDic = JSONHelper.DeserializeObject<Dictionary<string, string>>(JSONHelper.JsonSerializer(baohan));
            foreach (DataRow row in dt.Rows)
            {
                if (dicKeys.ContainsKey(row["key"].ToString()))
                {
                    var keyName = GlobalVariable.BaoHanResultKey(TBContext.DQInfo)[row["key"].ToString()];         //将现有行键名进行转换为数据接口中返回的格式，再进行值的获取
                    var returnVal = dataDic[keyName];
                    // Empty service values leave the user's existing entry in place.
                    if (!string.IsNullOrEmpty(returnVal))
                    {
                        row["value"] = returnVal;
                    }

                }
            }

            dgvInfo.DataSource = dt;
            isUseBHInterface = true;

            // Persisting the flag lets InitGridData lock 保单号 again on the next load, until a user
            // type change resets it to "0".
            TBContext.ProjectFileInfo.SaveProjectExInfor("payOrderUseInterface", "1");
            for (int i = 0; i < dgvInfo.Rows.Count; i++)
            {
                if ("保单号".Equals(dgvInfo.Rows[i].Cells[0].Value))
                {
                    dgvInfo.Rows[i].ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Opens the selected source's URL. Sources without a Url leave Tag null or empty, so
        /// clicking does nothing.
        /// </summary>
        private void lblhelp_Click(object sender, EventArgs e)
        {
            if (lblhelp.Tag != null && !string.IsNullOrEmpty(lblhelp.Tag.ToString()))
            {
                ComFunction.CallWebBrowserRun(lblhelp.Tag.ToString());
            }
        }
    }
}
