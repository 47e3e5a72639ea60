// Missing own code of TorveRex.Bizlogic: how the signing windows (052's SmartSignCompleteLoading) store a
// signed node: the signed PDF as the node's PDF, marked signed; a signed technical file in TechPDFFile;
// or, where the trading system signs, the signature information it returned.
using System;
using System.IO;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>Stores the signed PDF as the node's PDF and marks the node signed. PdfOpenType is the viewer the PDF was signed in.</summary>
        public virtual void SaveSignedPDF(string RealName, string FileCatalog, string pdfPath, string PdfOpenType)
        {
            SavePDF(RealName, FileCatalog, pdfPath);
            ExecuteNonQuery("update TBFiles set IsQianZhang=1 where RealName=@RealName and FileCatalog=@FileCatalog and ZBDYTimes=0", new { RealName, FileCatalog });
        }

        /// <summary>Stores the signed technical file FileName (TechPDFFile.pdfFile). PdfOpenType is the viewer the PDF was signed in.</summary>
        public virtual void SaveSignedTechPDF(string FileName, string FileCatalog, string pdfPath, string PdfOpenType)
        {
            byte[] pdfFile = File.ReadAllBytes(pdfPath);
            if (ExecuteToInt("select count(*) from TechPDFFile where FileName=@FileName", new { FileName }) == 0)
            {
                ExecuteNonQuery("insert into TechPDFFile (ID,FileName,pdfFile) values (@ID,@FileName,@pdfFile)", new { ID = Guid.NewGuid().ToString(), FileName, pdfFile });
            }
            else
            {
                ExecuteNonQuery("update TechPDFFile set pdfFile=@pdfFile where FileName=@FileName", new { FileName, pdfFile });
            }
        }

        /// <summary>Keeps the signature information the trading system returned for the node (TBFiles.SignatureType) and marks the node signed.</summary>
        public virtual void SaveSignatureInfo(string RealName, string FileCatalog, string SignatureInfo)
        {
            ExecuteNonQuery("update TBFiles set SignatureType=@SignatureInfo,IsQianZhang=1 where RealName=@RealName and FileCatalog=@FileCatalog and ZBDYTimes=0", new { SignatureInfo, RealName, FileCatalog });
        }
    }
}
