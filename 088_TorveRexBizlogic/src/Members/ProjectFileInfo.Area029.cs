// Written for TorveRex.Bizlogic: ProjectFileInfo and BasicDB members that 029's (新疆) ProjectFileInfo
// calls when it creates and opens a project, written from that caller: where a tender file comes from, the
// steps its OpenProject hooks into, the technical PDFs of a chapter, and the weakened-edition step type.
using System.Data.Common;
using System.IO;
using Alvorio.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Helper;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>Where a file stored with the project comes from.</summary>
        public enum FileSource
        {
            /// <summary>A file of the tender package (made by the tendering tool).</summary>
            翻模软件
        }

        /// <summary>InsertFiles of a tender package file (TBFiles keeps no source column; the row is the tender's, ZBGuid).</summary>
        public virtual void InsertFiles(string FileName, string RealName, string path, string FileType, string FileLX, string FileCatalog, Database db, DbConnection conn, string ZBGuid, FileSource fileSource, string SignatureType = "")
        {
            InsertFiles(FileName, RealName, path, FileType, FileLX, FileCatalog, db, conn, ZBGuid, 0, SignatureType);
        }

        /// <summary>Tender bid-rejection type code (kbinfotype) as the tool's code (XFType). The sources give
        /// no table between the two, so the code is kept as it is.</summary>
        protected virtual string ZBToTBY_FBType(string kbInfoType)
        {
            return kbInfoType;
        }

        /// <summary>Whether the tender's CA type (ProjectInfor.ZBFileCAType) can be worked with here: none named (the
        /// program's own is used, as the bid's signing does), the program's (BasicDB.Bid_CAType) or the phone
        /// certificate's (TBContext.IsEMPCAType); false refuses the opening.</summary>
        protected virtual bool CheckZBFileCAType()
        {
            string caType = CurrentProject.ZBFileCAType;
            return string.IsNullOrEmpty(caType) || caType == context.BasicDB.Bid_CAType.ToString() || context.IsEMPCAType(caType);
        }

        /// <summary>Takes the opened project database as a file under templatePath. The project database
        /// here is always worked on in its file (ProjectDB opens the file), so there is nothing to switch.</summary>
        protected virtual void SwitchDBToFileMode(DB db, string templatePath)
        {
        }

        /// <summary>Reads the further bills of a tender with several (InsertMutipleQDFiles stores them); the areas
        /// with several bills hold where they are; none here.</summary>
        protected virtual void InitMutipleQDInfo()
        {
        }

        /// <summary>Waits for the material library's download started in the background; nothing in this
        /// build starts one, so there is nothing to wait for.</summary>
        protected virtual void AwaitAsyncInitNetZiLiao()
        {
        }

        /// <summary>The weakened edition holds the opening back as it does the creation (step type RanSleepType).</summary>
        protected virtual void WeakenOpenProject()
        {
            if (context.BasicDB.ExistsWeakenedFunctionType(WeakenedFunctionConfigBLL.RanSleepType))
            {
                OptimizationHelper.RanSleepByConfig(GetType().Name, "打开工程", null, context);
            }
        }

        /// <summary>Deletes the technical part's PDF FileName: its TechPDFFile row and the copy GetTechPDFFile wrote.</summary>
        public virtual void DeleteTechPDF(string FileName)
        {
            ExecuteNonQuery("delete from TechPDFFile where FileName=@FileName", new { FileName });
            string name = Path.GetFileName(FileName ?? "");
            if (name.Length > 0)
            {
                FileOpi.Delete(Path.Combine(context.TemplateTmpPath + "Tech", name.EndsWith(".pdf", System.StringComparison.OrdinalIgnoreCase) ? name : name + ".pdf"));
            }
        }
    }

    public partial class BasicDB
    {
        /// <summary>The region's short code (DQBasicInfo column DQString), e.g. "ly", whose bid-rejection codes are converted.</summary>
        public string DQString { get; set; } = "";
    }
}

namespace TorveRex.Bizlogic.Helper
{
    /// <summary>The function types (BasicDB.WeakenedFunctionType) of the weakened edition's steps.</summary>
    public static class WeakenedFunctionConfigBLL
    {
        /// <summary>Project creation and opening are held back a random while (019's and 061's creation use "9").</summary>
        public const string RanSleepType = "9";
    }
}
