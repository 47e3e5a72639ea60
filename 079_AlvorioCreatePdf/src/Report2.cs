using DataBaseInterFace;
using DataBaseInterFace.Model;
using System.Collections.Generic;

namespace Alvorio.CreatePdf
{
    class Report2
    {
        /// <summary>
        /// 唯一码
        /// </summary>
        public string ReportGuid { get; set; }
        /// <summary>
        /// 报表数据
        /// </summary>
        public List<DataConfig> ListData;
        /// <summary>
        /// 标题
        /// </summary>
        public ReportBt reportBt { get; set; }
        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }
        /// <summary>
        /// 是否导出
        /// </summary>
        public bool IsAdd { get; set; }
        /// <summary>
        /// 报表类型
        /// </summary>
        public int ReportType { get; set; }
        /// <summary>
        /// 章节
        /// </summary>
        public string ReportChapter { get; set; }
        
        public string IsPrintItemSource { get; set; }
        
        public string Jsfs { get; set; }

        public string Fliter { get; set; }
        
        public string ReportChapterData { get; set; }

        // Read by StartCreatePdf_Config (a Lb 2 unit's chapter needs an entry printed per unit); nothing in the repo sets it.
        public bool IsByDanWeiGongCheng { get; set; }

        public Report2()
        {
            // ListData is created here, so it is non-null unless reassigned.
            ListData = new List<DataConfig>();
        }
    }
}
