// Written for TorveRex.Bizlogic: the base of the areas' encrypted bid file step (026's
// 南平阳光招采.EpCreate overrides CreateTBFile and makes the file through CABaseCreate). Written from that
// caller: the request goes to the area's CA context as the areas' GenTouBiaoFile send it (technical part
// first where there are two envelopes).
using System.Collections.Generic;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Common
{
    public abstract class EpCreate
    {
        protected EpCreate(TBContext TBContext)
        {
            this.TBContext = TBContext;
        }

        public TBContext TBContext { get; private set; }

        /// <summary>Makes the encrypted bid file JMFile (and techJMFile for a two-envelope bid) from the plain ones.</summary>
        public abstract void CreateTBFile(string UnJMFile, string UnJMFile2, string JMFile, string techJMFile, string strZBRCerPath, string FileGLGuid, string techFileGLGuid, bool isShuangXinFeng);

        /// <summary>
        /// Hands the files to the CA context's CreateTBFile; answers its return code ("1" when every file
        /// was made). With two envelopes UnJMFile2/techJMFile/techFileGLGuid are the technical part.
        /// </summary>
        protected string CABaseCreate(string UnJMFile, string UnJMFile2, string JMFile, string techJMFile, string strZBRCerPath, string FileGLGuid, string techFileGLGuid,
            string strBDNo, string strBDName, string BanBenHao, string BanBenHaoMD5, bool isShuangXinFeng)
        {
            const string sep = "*_@_#";
            Dictionary<string, string> p = TBContext.CAContext.CAParamInstance();
            p["OrgFilePath"] = isShuangXinFeng ? UnJMFile2 + sep + UnJMFile : UnJMFile;
            p["TBFilePath"] = isShuangXinFeng ? techJMFile + sep + JMFile : JMFile;
            p["FileGLGuid"] = isShuangXinFeng ? techFileGLGuid + sep + FileGLGuid : FileGLGuid;
            p["CryptType"] = BasicDB.Instance.JiaMi.ToString();
            p["EncryMode"] = (TBContext.BasicDB.IsSMAlgorithm ? 3 : 1).ToString();
            p["EnvelopeAlgorithm"] = p["EncryMode"];
            p["Digest"] = TBContext.BasicDB.IsSMAlgorithm ? "3" : "";
            p["CertPath"] = strZBRCerPath;
            p["TBFileGuid"] = TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid;
            p["BiaoDuanNo"] = strBDNo;
            p["BiaoDuanName"] = strBDName;
            p["Version"] = TBContext.BasicDB.DataFileVersion.Replace("V", "");
            p["SoftVersion"] = BanBenHao;
            p["FileType"] = BanBenHaoMD5;
            return TBContext.CAContext.CreateTBFile(p).RtnCode;
        }
    }
}
