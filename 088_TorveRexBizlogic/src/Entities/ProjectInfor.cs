// Written for TorveRex.Bizlogic: the project record (table ProjectInfor of the project
// database), ProjectFileInfo.CurrentProject. Written from its callers; each property is the column
// of the same name (Alvorio.Data maps columns to properties by name).
namespace TorveRex.Bizlogic.Entities
{
    public class ProjectInfor
    {
        /// <summary>Table of the project database holding the record.</summary>
        public const string TableName = "ProjectInfor";

        public string ID { get; set; }
        /// <summary>Version of the project database's layout (the areas' CheckDBVersion upgrades from it).</summary>
        public string DBVersion { get; set; }
        /// <summary>Guid of the project, set when it is created.</summary>
        public string CreateGuid { get; set; }
        /// <summary>Creation time as text (yyyy-MM-dd HH:mm:ss).</summary>
        public string CreateDate { get; set; }
        /// <summary>Region (area) code of the tender.</summary>
        public string AreaName { get; set; }
        public string XiaQuCode { get; set; }
        public string PlatFormCode { get; set; }
        /// <summary>Tender template code and name.</summary>
        public string UseZBTempCode { get; set; }
        public string UseZBTempName { get; set; }
        /// <summary>Guid of the tender file the project was made from.</summary>
        public string UseZBFileGuid { get; set; }
        public string ZBFileCAType { get; set; }
        /// <summary>Project kind ("1" bill-of-quantities project, "2" ...).</summary>
        public string XMType { get; set; }
        /// <summary>"1" for a single-section tender.</summary>
        public string BiaoDuanType { get; set; }
        /// <summary>1 for a prequalification (资格预审) project.</summary>
        public int IsZGYS { get; set; }
        public string GCBH { get; set; }
        public string GCMC { get; set; }
        public string XiangMuBM { get; set; }
        public string XiangMuMC { get; set; }
        /// <summary>Builder (建设单位) and tender agent (招标代理).</summary>
        public string JSDW { get; set; }
        public string ZBDL { get; set; }
        /// <summary>Bidder unit.</summary>
        public string TBDW { get; set; }
        public string DanWeType { get; set; }
        public string WaterPath { get; set; }
        public string FetchHuiYuanInfoDate { get; set; }
        public string csywlx { get; set; }
    }
}
