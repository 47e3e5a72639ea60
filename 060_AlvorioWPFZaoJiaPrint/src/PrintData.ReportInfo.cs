/*
 * Carries the header, amount and sign-off values that one printed report shows, as a plain object
 * nested inside PrintData.ReportData. Callers create it, fill the properties they need and hand it
 * on. Nothing here reads, formats, checks or fills these values, and only IsEconomizePaper has
 * logic. The properties form groups by prefix: project names and amounts, then Main, Control,
 * Table and Calc blocks of names, stamps and dates. No state is shared between instances, and the
 * properties can be set in any order.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using C1.WPF.FlexGrid;
using Stimulsoft.Report;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Threading;

using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Print
{
    public partial class PrintData : IPrintData
    {
        public partial class ReportData
        {
            #region 三级模型
            /// <summary>
            /// Public nested class, so outside code names it as PrintData.ReportData.ReportInfo.
            /// Every property except IsEconomizePaper is an auto-property with no validation, so
            /// each value read back is exactly what the last caller stored.
            /// </summary>
            public class ReportInfo
            {
                /// <summary>
                /// Sets nothing, so string properties start as null, decimal properties as 0m and
                /// IsEconomizePaper as true. A report built from an untouched instance therefore
                /// gets null texts and zero amounts, not empty strings.
                /// </summary>
                public ReportInfo()
                {
                }
                /// <summary>
                /// 项目名称
                /// </summary>
                public string ProjectName
                {
                    get;
                    set;
                }

                /// <summary>
                /// 单项工程名称
                /// </summary>
                public string SubProjectName
                {
                    get;
                    set;
                }

                /// <summary>
                /// 单位工程名称
                /// </summary>
                public string UnitProjectName
                {
                    get;
                    set;
                }

                /// <summary>
                /// 软件信息
                /// </summary>
                public string SoftInfo
                {
                    get;
                    set;
                }
                /// <summary>
                /// 造价书名
                /// </summary>
                public string Summary
                {
                    get;
                    set;
                }
                /// <summary>
                /// 造价大写说明
                /// </summary>
                public string Zzj_Ucase
                {
                    get;
                    set;
                }
                /// <summary>
                /// Separate from TotalAmount, and neither is computed from the other. For example,
                /// setting ProjectAmount to 1200.50m leaves TotalAmount at 0m unless the caller
                /// sets it too.
                /// </summary>
                public decimal ProjectAmount
                {
                    get;
                    set;
                }
                /// <summary>
                /// 造价金额
                /// </summary>
                public decimal TotalAmount
                {
                    // Decimal keeps the exact value with no rounding, so any rounding for display
                    // is left to whoever reads it. Zzj_Ucase is not derived from this value, so a
                    // caller that changes the amount must update that text as well.
                    get;
                    set;
                }

                /// <summary>
                /// Free text with no link to any amount property, so this class never checks that a
                /// unit matches a value.
                /// </summary>
                public string UnitOfMeasure
                {
                    get;
                    set;
                }

                /// <summary>
                /// Stored as a string, not a bool or enum, so any text is accepted and this class
                /// gives no meaning to particular values.
                /// </summary>
                public string CheckStatus
                {
                    get;
                    set;
                }

                /// <summary>
                /// Taken as given, so duplicate or empty codes across instances are neither
                /// detected nor rejected here.
                /// </summary>
                public string ProjectCode
                {
                    get;
                    set;
                }

                public string StructureType
                {
                    get;
                    set;
                }

                /// <summary>
                /// May hold any length of text, and no trimming or line handling happens in this
                /// class.
                /// </summary>
                public string ChangeContent
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制书名
                /// </summary>
                public string MainSummary
                {
                    // The Main block starts here. It has nine properties: a title, two names, two
                    // stamps, two more names and two dates.
                    get;
                    set;
                }
                /// <summary>
                /// 编制人
                /// </summary>
                public string MainPreparer
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制审批
                /// </summary>
                public string MainReviewer
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制人证件
                /// </summary>
                public string MainPreparerStamp
                {
                    // The stamp properties are plain strings. Whatever form a stamp takes, such as
                    // a path or an encoded image, must be agreed between the code that fills them
                    // and the code that prints them.
                    get;
                    set;
                }
                /// <summary>
                /// 编制审批证件
                /// </summary>
                public string MainReviewerStamp
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制:编制人
                /// </summary>
                public string MainChecker
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制:复核人
                /// </summary>
                public string MainApprover
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制:编制人日期
                /// </summary>
                public string MainCheckDate
                {
                    // The date properties are strings, not DateTime, so no date parsing or culture
                    // conversion happens here. A value such as "2024-13-45" is stored unchanged.
                    get;
                    set;
                }
                /// <summary>
                /// 编制:复核人日期
                /// </summary>
                public string MainApproveDate
                {
                    get;
                    set;
                }

                /// <summary>
                /// Starts the Control block, which repeats the nine-property layout of the Main
                /// block. A report that reads Control values gets nothing from values set in the
                /// Main block, because no property copies between blocks.
                /// </summary>
                public string ControlSummary
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制人
                /// </summary>
                public string ControlPreparer
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制审批
                /// </summary>
                public string ControlReviewer
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制人证件
                /// </summary>
                public string ControlPreparerStamp
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制审批证件
                /// </summary>
                public string ControlReviewerStamp
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制:编制人
                /// </summary>
                public string ControlChecker
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制:复核人
                /// </summary>
                public string ControlApprover
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制:编制人日期
                /// </summary>
                public string ControlCheckDate
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制:复核人日期
                /// </summary>
                public string ControlApproveDate
                {
                    get;
                    set;
                }
                /// <summary>
                ///  投标书名
                /// </summary>
                public string TableSummary
                {
                    // Starts the Table block. It has seven properties: one title, two names, one
                    // stamp, one checker and two dates.
                    get;
                    set;
                }
                /// <summary>
                /// 投标人
                /// </summary>
                public string TablePreparer
                {
                    get;
                    set;
                }
                /// <summary>
                /// 投标人
                /// </summary>
                public string TableReviewerName
                {
                    // Both this property and TablePreparer carry the same descriptive comment, so
                    // only the property name tells them apart. A template must bind to the exact
                    // name it means.
                    get;
                    set;
                }
                /// <summary>
                /// 投标人证件
                /// </summary>
                public string TableReviewerStamp
                {
                    get;
                    set;
                }
                /// <summary>
                /// 投标:编制人
                /// </summary>
                public string TableChecker
                {
                    get;
                    set;
                }
                /// <summary>
                /// 投标:编制人日期
                /// </summary>
                public string TableCheckDate
                {
                    get;
                    set;
                }
                /// <summary>
                /// 投标:复核人日期
                /// </summary>
                public string TableApproveDate
                {
                    get;
                    set;
                }

                /// <summary>
                /// 结算:投标总价
                /// </summary>
                public string CalcBudget
                {
                    // A string, while CalcTotal is a decimal, so this value can hold preformatted
                    // text. No conversion ties it to CalcTotal.
                    get;
                    set;
                }

                /// <summary>
                /// 结算:投标总价 大写
                /// </summary>
                public string Js_Zbj_Ucase
                {
                    // Kept separately from CalcBudget and CalcTotal, so it stays unchanged when
                    // either of those is edited.
                    get;
                    set;
                }

                /// <summary>
                /// 结算:造价金额
                /// </summary>
                public decimal CalcTotal
                {
                    // Defaults to 0m. It is independent of both TotalAmount and ProjectAmount, so
                    // filling only the Calc block leaves those two at zero.
                    get;
                    set;
                }
                /// <summary>
                /// 结算:送审度:发包人
                /// </summary>
                public string CalcDrafter
                {
                    // The Calc block pairs each party name with its own stamp string. There are
                    // three pairs: drafter, auditor and reviewer.
                    get;
                    set;
                }
                /// <summary>
                /// 结算:送审度:发包人证件
                /// </summary>
                public string CalcDrafterStamp
                {
                    get;
                    set;
                }
                /// <summary>
                /// 结算:送审度:承包人
                /// </summary>
                public string CalcAuditor
                {
                    get;
                    set;
                }
                /// <summary>
                /// 结算:送审度:承包人证件
                /// </summary>
                public string CalcAuditorStamp
                {
                    get;
                    set;
                }
                /// <summary>
                /// 结算:审核度:咨询人
                /// </summary>
                public string CalcReviewer
                {
                    get;
                    set;
                }
                /// <summary>
                /// 结算:审核度:咨询人证件
                /// </summary>
                public string CalcReviewerStamp
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制:编制人
                /// </summary>
                public string CalcChecker
                {
                    // CalcChecker, CalcApprover and their two date strings follow the same
                    // name-and-date pattern as the Main and Control blocks, but they are stored on
                    // their own.
                    get;
                    set;
                }
                /// <summary>
                /// 编制:核定人
                /// </summary>
                public string CalcApprover
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制:编制人日期
                /// </summary>
                public string CalcCheckDate
                {
                    get;
                    set;
                }
                /// <summary>
                /// 编制:核定人日期
                /// </summary>
                public string CalcApproveDate
                {
                    get;
                    set;
                }

                /// <summary>
                /// Get-only, so code that tries to assign it does not compile, and a binding that
                /// writes to it cannot change it.
                /// </summary>
                public bool IsEconomizePaper
                {
                    get
                    {
                        // Returns a constant, so every instance reports true whatever the other
                        // properties hold.
                        return true;
                    }
                }
            }
            #endregion
        }
    }
}
