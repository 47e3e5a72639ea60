/*
 * Decides, from the current project's template code and the DQInfo region string in a shared
 * TBContext, whether a project counts as new and whether it lacks a QD form. isNew runs a fixed
 * sequence of checks in which later matches override earlier ones. isBSCheck is the negation of
 * ishaveQD, which scans the TBFileForm table.
 */
using TorveRex.Bizlogic.@global;
using System.Data;

namespace TorveRex.UI.RaldaRio
{
    public class IsNeedBSCheck
    {
        /// <summary>
        /// The context is held by reference, and every check reads it at call time, so replacing it
        /// through the setter changes later results.
        /// </summary>
        private TBContext m_TBContext;
        public IsNeedBSCheck(TBContext context)
        {
            this.m_TBContext = context;
        }
        public TBContext TBContext
        {
            get
            {
                return this.m_TBContext;
            }
            set
            {
                this.m_TBContext = value;
            }
        }

        public bool isNew()
        {
            bool isNew = true;

            // These three template codes return true before any region rule runs, so no region
            // match below can turn them false.
            var isbase = TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZSGYSZBFB(WFB)" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZSGHSZBFB(WFB)" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZZGYSFB(WFB)";
            if (isbase)
            {
                return true;
            }
            // DQInfo is lower-cased on each test and must not be null; these region tests are
            // substring matches, except dqtaicang below, which must match exactly.
            if (TBContext.DQInfo.ToLower().Contains("raldario"))
            {
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZZGYS" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZFWSZFB(JSGC)" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZFWSZFB"|| TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZYSZBWJ" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZJLZBZGYS" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZJLZBWJ(ZGYS)")
                {
                    isNew = false;
                }
            }
            if (TBContext.DQInfo.ToLower().Contains("dqchangshu"))
            {
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSZGYSWJ(WFB)" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSYSZBWJ(WFB)" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSFWSZFB" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSJJX" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSJL_ZS" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSJLYSZB" ||
                    TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSJL")
                {
                    isNew = false;
                }
            }

            // Only "dqtaicang" or "dqtaicang2" match here; for example "dqtaicang3" is not matched
            // by this test.
            if (TBContext.DQInfo.ToLower() == "dqtaicang" || TBContext.DQInfo.ToLower() == "dqtaicang2")
            {
                isNew = false;
            }

            if (TBContext.DQInfo.ToLower().Contains("dqwujiang"))
            {
                isNew = false;
            }

            if (TBContext.DQInfo.ToLower().Contains("dqkunshan"))
            {
                isNew = false;
            }

            if (TBContext.DQInfo.ToLower().Contains("dqshengze"))
            {
                isNew = false;
            }

            // This must stay after the dqwujiang test: "dqwujiang3" also contains "dqwujiang", so
            // that test first sets false and this one restores true.
            if (TBContext.DQInfo.ToLower().Contains("dqwujiang3"))
            {
                isNew = true;
            }
            return isNew;
        }

        public bool isBSCheck()
        {
            // Returns true exactly when no TBFileForm row has DisplayType "3".
            return ishaveQD() ? false : true;
        }

        public bool ishaveQD()
        {
            bool ishaveQD = false;
            // Loads every row of TBFileForm and stops at the first row whose DisplayType text is
            // "3"; an empty table gives false.
            DataView dataView = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFileForm", null);
            foreach (DataRowView dataRowView in dataView)
            {
                if (dataRowView["DisplayType"].ToString() == "3")
                {
                    ishaveQD = true;
                    break;
                }
            }
            return ishaveQD;
        }
    }
}
