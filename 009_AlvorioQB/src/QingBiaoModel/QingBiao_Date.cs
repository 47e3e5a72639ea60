using Alvorio.ZTBIntelligentEvaluation.Entity;
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// The results of one bill check (GlobalQingBiao.gDate): the check tables read back from the
    /// result database, the price comparisons, and the intelligent-evaluation findings.
    /// </summary>
    public partial class QingBiao_Date
    {
        public QingBiao_Data_AnBiao AnBiaoInfo = new QingBiao_Data_AnBiao();
        public QingBiao_Data_TbTz_Qdxx gTbtz_Qdxx = new QingBiao_Data_TbTz_Qdxx();
        /// <summary>Area check errors by check name (dqJianChaGn, dqJianChaJs, dqJianChaQd, dqJianChaQdCs, dqJianChaXm).</summary>
        public Dictionary<string, List<QD_Data_Errors>> DicQDDataErrors = new Dictionary<string, List<QD_Data_Errors>>();
        public List<QD_TB_QingDan> listQDTBQingDan = new List<QD_TB_QingDan>();
        public List<QD_CsXm_QingDan> listQDCsXmQingDan = new List<QD_CsXm_QingDan>();

        public List<QingBiao_Date_QingDanAccordCheck> listQingDanAccordCheck = new List<QingBiao_Date_QingDanAccordCheck>();
        public List<QingBiao_Date_QingDanItem> listQingDanItem = new List<QingBiao_Date_QingDanItem>();
        public List<QingBiao_Date_MeasureAccordCheck> listMeasureAccordCheck = new List<QingBiao_Date_MeasureAccordCheck>();
        public List<QingBiao_Date_MeasuresXMCheck> listMeasuresXMCheck = new List<QingBiao_Date_MeasuresXMCheck>();
        public List<QingBiao_Date_OtherAccordCheck> listOtherAccordCheck = new List<QingBiao_Date_OtherAccordCheck>();
        public List<QingBiao_Date_QuFeiCheck> listQuFeiCheck = new List<QingBiao_Date_QuFeiCheck>();
        public List<QingBiao_Date_MathErrors> listMathErrors = new List<QingBiao_Date_MathErrors>();

        /// <summary>Control price, bid total and discount rate, as display text.</summary>
        public List<string> listKzjBj_TbZj = new List<string>();
        public List<string> listKzjBj_CsfHj = new List<string>();
        public List<QingBiao_Data_KzjBj_TbDj> listKzjBj_TbDj = new List<QingBiao_Data_KzjBj_TbDj>();
        public List<QingBiao_Data_KzjBj_RcjDj> listKzjBj_RcjDj = new List<QingBiao_Data_KzjBj_RcjDj>();
        public List<QingBiao_Data_KzjBj_CsfDj> listKzjBj_CsfDj = new List<QingBiao_Data_KzjBj_CsfDj>();

        public List<BidFeatureEntity> listBidFeature = new List<BidFeatureEntity>();
        public List<OriginalWarnEntity> listOriginalWarn = new List<OriginalWarnEntity>();
        public List<PFDEntity> listPFD = new List<PFDEntity>();
        public List<QualificationInfoEntity_Show> listQualificationInfo = new List<QualificationInfoEntity_Show>();
        public List<PMProjectEntity> listPMProject = new List<PMProjectEntity>();
        public List<BadBehaviorEntity> listBadBehavior = new List<BadBehaviorEntity>();
    }

    /// <summary>A row of the measure conformity check (BS_JC_MeasureAccordCheck).</summary>
    public class QingBiao_Date_MeasureAccordCheck
    {
        public string ErrorType { get; set; }
        public string XH { get; set; }
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        public string MeasureItemName { get; set; }
        public string ErrorContent { get; set; }
        public string RightContent { get; set; }
        public string ErrorDescription { get; set; }
    }

    /// <summary>A row of the measure item check (BS_JC_MeasuresXMCheck).</summary>
    public class QingBiao_Date_MeasuresXMCheck
    {
    }

    /// <summary>A row of the arithmetic error check (BS_JC_MathErrors).</summary>
    public class QingBiao_Date_MathErrors
    {
        public string DanWeiGCNo { get; set; }
        public string DanWeiGCName { get; set; }
        /// <summary>The price as given, and as calculated from quantity and unit price.</summary>
        public string TotalPrice { get; set; }
        public string CalTotalPrice { get; set; }
        public string ErrorDW { get; set; }
        /// <summary>The message shown for the error (081 lists it as the error type).</summary>
        public string TSXX { get; set; }
        public string Formula { get; set; }
    }
}
