/*
 * Runs one evaluation session. The constructor wires a file importer and six analysis helpers to
 * one shared ZTBIntelEvalHelper. ExecValuation imports the tender file, the bid file and an
 * optional third file, then prunes old per-user temporary folders. Each Get method runs its helper
 * once and returns the stored list on every later call, so its results reflect the data present at
 * the first call of that method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.Util;

namespace Alvorio.ZTBIntelligentEvaluation.Model
{
    /// <summary>
    /// 招投标智能评标模型
    /// </summary>
    public class ZTBFileIntelEval
    {
        
        protected ZTBIntelEvalHelper m_ztbIntelEvalHelper;

        /// <summary>
        /// 招投标导入模型
        /// </summary>
        protected ZTBFileImport m_ztbFileImport;
        protected OriginalWarn orgWarn;
        protected BidFeature bidF;
        protected QualificationExpDate qeDate;
        protected ManagerConstruction pm;
        protected EnterpriseCredit ec;
        protected ScoreAndBid pfd;

        /// <summary>
        /// These lists cache the Get methods below, where null means not yet computed. Callers
        /// receive the cached list itself, so any change a caller makes to it shows up in later
        /// calls.
        /// </summary>
        private List<OriginalWarnEntity> orgWarns;

        private List<BidFeatureEntity> bidFs;

        private List<QualificationInfoEntity> qeDates;

        private List<PMProjectEntity> pmPrjs;

        private List<BadBehaviorEntity> badBehaviors;

        private List<PFDEntity> pfds;

        /// <summary>
        /// The import model is created first, then the analysis helpers, and all of them share the
        /// same helper instance.
        /// </summary>
        public ZTBFileIntelEval(ZTBIntelEvalHelper p_ztbIntelEvalHelper)
        {
            this.m_ztbIntelEvalHelper = p_ztbIntelEvalHelper;
            this.InitZTBImportModel(p_ztbIntelEvalHelper);
            orgWarn = new OriginalWarn(p_ztbIntelEvalHelper);
            bidF = new BidFeature(p_ztbIntelEvalHelper);
            qeDate = new QualificationExpDate(p_ztbIntelEvalHelper);
            pm = new ManagerConstruction(p_ztbIntelEvalHelper);
            ec = new EnterpriseCredit(p_ztbIntelEvalHelper);
            pfd = new ScoreAndBid(p_ztbIntelEvalHelper);
        }

        /// <summary>
        /// 初始化智能评标模型
        /// </summary>
        protected void InitZTBImportModel(ZTBIntelEvalHelper p_ztbIntelEvalHelper)
        {
            string XiaQuCode = ZTBIntelligentEvaluationGlobalCache.Instance.AreaCode;
            // m_ztbFileImport stays null when the area code is "DQAnHui", so ExecValuation needs
            // some other area code.
            if (XiaQuCode == null || XiaQuCode != "DQAnHui") 
            {
                m_ztbFileImport = new ZTBFileImport(p_ztbIntelEvalHelper);
            }
        }

        /// <summary>
        /// The tender file and bid file are imported first and unconditionally; the third file is
        /// imported only when it exists on disk.
        /// </summary>
        public void ExecValuation(string p_sZBFilePath, string p_sTBFilePath, string p_sBDFilePath)
        {
            m_ztbFileImport.ImportZBFile(p_sZBFilePath);
            m_ztbFileImport.ImportTBFile(p_sTBFilePath);
            if (File.Exists(p_sBDFilePath))
            {
                m_ztbFileImport.ImportBDFile(p_sBDFilePath);
            }

            try
            {
                // This is the per-user temporary folder under the startup path. GetDirectories
                // throws if the folder does not exist, and the catch passes that exception on.
                DirectoryInfo dirInfo = new DirectoryInfo(ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath + "Temp\\QB\\EMisTempFile\\" + ZTBIntelligentEvaluationGlobalCache.Instance.UserGuid);
                foreach (DirectoryInfo directory in dirInfo.GetDirectories())
                {
                    DateTime dir_CreationTime = directory.CreationTime;
                    TimeSpan span = DateTime.Now - dir_CreationTime;
                    // TimeSpan.Days counts whole days, so a folder aged 7 days and 23 hours has
                    // Days = 7 and is kept; deletion begins at 8 full days.
                    if (span.Days > 7)
                    {
                        // A recursive delete removes the folder together with all its files and
                        // subfolders.
                        directory.Delete(true);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the parameterless overload, which scans the tender body file of the current
        /// section.
        /// </summary>
        public List<OriginalWarnEntity> GetOriginalInfo()
        {
            if(orgWarns==null)
            {
                orgWarns = orgWarn.GetOriginalWarnInfo();
            }
            return orgWarns;
        }

        public List<BidFeatureEntity> GetBidFeatureInfo()
        {
            if(bidFs==null)
            {
                bidFs = bidF.GetBidFeatureInfo();
            }
            return bidFs;
        }

        public List<QualificationInfoEntity> GetZiZhiExpDate()
        {
            if(qeDates==null)
            {
                qeDates = qeDate.GetQualificationInfo();
            }
            return qeDates;
        }

        public List<PMProjectEntity> GetPMProjects()
        {
            if(pmPrjs==null)
            {
                pmPrjs = pm.GetPMProjectsInfo();
            }
            return pmPrjs;
        }

        public List<BadBehaviorEntity> GetCompanyBadBehavior()
        {
            if(badBehaviors==null)
            {
                badBehaviors = ec.GetBadBehaviorInfo();
            }
            return badBehaviors;
        }

        public List<PFDEntity> GetScoreAndBidInfo()
        {
            if(pfds==null)
            {
                pfds = pfd.GetScoreAndBidInfo();
            }
            return pfds;
        }
    }
}
