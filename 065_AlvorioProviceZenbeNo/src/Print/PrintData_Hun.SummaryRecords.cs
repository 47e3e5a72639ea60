/*
 * Extends the nested ReportInfo type of PrintData_Hun.ReportData with summary text fields. Every
 * member is an auto-implemented string property with a public getter and setter, so the type holds
 * state but runs no logic of its own. Each value stays null until a caller assigns it. No property
 * checks, trims or links to any other, so readers must cope with null and with values set in any
 * order.
 */
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.FYF;
using Alvorio.WPF.ZaoJia.Model.ZSZB;
using Alvorio.WPF.ZaoJia.Print;

namespace Alvorio.Provice.ZenbeNo.Print
{
    public partial class PrintData_Hun : PrintData
    {
        public partial class ReportData
        {
            public partial class ReportInfo
            {
                /// <summary>
                /// Counts in this block, such as the certificate record count, are typed as string
                /// rather than as a number. A caller must format them before assigning, for example
                /// 3 becomes "3", and a reader must parse them back. Nothing here rejects text that
                /// is not a number.
                /// </summary>
                public string SummaryHealthSupervisionCombined { get; set; }
                public string SummaryInspectionType { get; set; }
                public string SummaryCertificateRecord { get; set; }
                public string SummaryCertificateRecordCount { get; set; }

                public string ZczbZsGc { get; set; }
                /// <summary>
                /// The Outside and Inside type and action properties are four separate values.
                /// Setting one leaves the others unchanged, so each must be filled on its own.
                /// </summary>
                public string SummaryDocumentRecordOutsideType { get; set; }
                public string SummaryDocumentRecordOutsideAction { get; set; }
                public string SummaryDocumentRecordInsideType { get; set; }
                public string SummaryDocumentRecordInsideAction { get; set; }
                public string SummaryHazardNoticeRecord { get; set; }
                public string SummaryGoodsInspectionRecord { get; set; }
                public string SummaryMeatInspectionRecord { get; set; }
                public string SummaryFoodRecord { get; set; }
                /// <summary>
                /// Like the base food record summary, the input fee is stored as text. Formatting
                /// and parsing of the amount are left to whoever writes and reads it.
                /// </summary>
                public string SummaryFoodRecordInputFee { get; set; }
                public string SummaryFeedRecord { get; set; }
                public string SummaryFeedRecordFoodPart { get; set; }
                public string SummaryFeedRecordFoodPartNotice { get; set; }
                public string SummaryFeedRecordDrink { get; set; }
                public string SummaryFeedRecordDrinkNotice { get; set; }
                public string SummaryVeterinaryDrugRecord { get; set; }
                public string SummaryVeterinaryDrugRecordOutside { get; set; }
                public string SummaryVeterinaryDrugRecordOutsideNotice { get; set; }
                public string SummaryVeterinaryDrugRecordFoodPart { get; set; }
                public string SummaryVeterinaryDrugRecordFoodPartNotice { get; set; }

                /// <summary>
                /// From here on the properties are again independent strings with no default value,
                /// so an unset one reads as null rather than as an empty string.
                /// </summary>
                public string SummaryOtherSettlementRecord { get; set; }
                public string SummaryLaborRecord { get; set; }
                public string SummaryInsideRecord { get; set; }
                public string SummaryOutsideRecord { get; set; }
                public string SummaryPhotoRecord { get; set; }
                public string SummaryNameRecord { get; set; }
                public string SummaryOtherDocumentRecord { get; set; }
                public string SummaryFoodSafetyRecord { get; set; }
                public string SummaryFoodSafetyRecordProcessingCheck { get; set; }
                public string SummaryFoodSafetyRecordDistributionCheck { get; set; }
                /// <summary>
                /// Staff count and funds hold numeric data as text and follow the same
                /// format-then-parse rule as the counts above.
                /// </summary>
                public string SummaryFoodSafetyRecordStaffCount { get; set; }
                public string SummaryFoodSafetyRecordFunds { get; set; }
                public string SummaryFoodSafetyRecordSampleNote { get; set; }
                public string SummaryCanteenRecord { get; set; }
                public string SummaryCanteenRecordSampleNote { get; set; }
                public string SummaryDailyRecord { get; set; }
                /// <summary>
                /// None of the five suffixed inspection fields derives its value from this base
                /// summary or from each other. Setting the grade does not fill the category or
                /// judgment.
                /// </summary>
                public string SummaryCurrentEquipmentSafety { get; set; }
                public string SummaryCurrentEquipmentSafetyInspectionSummary { get; set; }
                public string SummaryCurrentEquipmentSafetyInspectionCategory { get; set; }
                public string SummaryCurrentEquipmentSafetyInspectionJudgment { get; set; }
                public string SummaryCurrentEquipmentSafetyInspectionGrade { get; set; }
                public string SummaryCurrentEquipmentSafetyInspectionSampleNote { get; set; }
                public string SummaryFireEquipmentSafetyRecord { get; set; }
                public string SummaryFireEquipmentSafetyRecordFireSource { get; set; }
                public string SummaryFireEquipmentSafetyRecordSampleNote { get; set; }
                public string SummaryTestRecord { get; set; }
                public string SummaryTestRecordRegulationCheck { get; set; }
                public string SummaryTestRecordReturnSample { get; set; }
                public string SummaryIntelligentEquipmentSafetyRecord { get; set; }
                public string SummaryIntelligentEquipmentSafetyRecordSurveyManagement { get; set; }
                public string SummaryIntelligentEquipmentSafetyRecordAccessSystem { get; set; }
                public string SummaryIntelligentEquipmentSafetyRecordGradeSystem { get; set; }
                public string SummaryIntelligentEquipmentSafetyRecordLevelSystem { get; set; }

                public string SummaryMapRecord { get; set; }

                public string SummaryOtherSafetyRecord { get; set; }

                /// <summary>
                /// The project administration summary can be overwritten by any caller at any time
                /// after construction. The last value assigned is the one that gets read.
                /// </summary>
                public string SummaryProjectAdministration { get; set; }
            }
        }
    }

}
