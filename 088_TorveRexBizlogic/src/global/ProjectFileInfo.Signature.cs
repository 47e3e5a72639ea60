// Written for TorveRex.Bizlogic: ProjectFileInfo's store of seals, which the signing forms call
// (023's SignfrmViewPDF; 052's and 061's SmartSignCompleteLoading). Written from those callers: a seal
// placed in the phone-authorised mode is kept as pending signature info (the table SignatureInfo of the
// project, made when first needed: the node's file guid, name, catalog, the info and whether it is the
// technical file) until the batch submit saves the signed PDFs; a signed PDF is kept as the node's PDF
// with IsQianZhang=1 and the viewer type it was signed in (SignatureType).
using System;
using System.Collections.Generic;
using System.Data;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        void EnsureSignatureInfoTable()
        {
            ExecuteNonQuery("create table if not exists SignatureInfo (FileGuid text, RealName text, FileCatalog text, SignatureInfo text, IsTech text)");
        }

        /// <summary>Keeps the pending signature info of a node (its file guid from TBFiles unless given).</summary>
        public virtual void SaveSignatureInfo(string RealName, string FileCatalog, string SignatureInfo, bool IsTech = false, string FileGuid = null)
        {
            EnsureSignatureInfoTable();
            if (string.IsNullOrEmpty(FileGuid))
            {
                FileGuid = ExecuteToString("select FileGuid from TBFiles where RealName=@RealName and FileCatalog=@FileCatalog and ZBDYTimes=0", new { RealName, FileCatalog });
                if (string.IsNullOrEmpty(FileGuid))
                {
                    FileGuid = Guid.NewGuid().ToString();
                    ExecuteNonQuery("update TBFiles set FileGuid=@FileGuid where RealName=@RealName and FileCatalog=@FileCatalog and ZBDYTimes=0", new { FileGuid, RealName, FileCatalog });
                }
            }
            ExecuteNonQuery("insert into SignatureInfo (FileGuid,RealName,FileCatalog,SignatureInfo,IsTech) values (@FileGuid,@RealName,@FileCatalog,@SignatureInfo,@IsTech)",
                new { FileGuid, RealName, FileCatalog, SignatureInfo, IsTech = IsTech.ToString() });
        }

        /// <summary>The pending signature infos of one node.</summary>
        public virtual List<string> GetSignatureInfo(string RealName, string FileCatalog, bool IsTech)
        {
            EnsureSignatureInfoTable();
            List<string> infos = new List<string>();
            foreach (DataRowView row in ExecuteDataView("select SignatureInfo from SignatureInfo where RealName=@RealName and FileCatalog=@FileCatalog and IsTech=@IsTech", new { RealName, FileCatalog, IsTech = IsTech.ToString() }))
            {
                infos.Add(Convert.ToString(row["SignatureInfo"]));
            }
            return infos;
        }

        /// <summary>All pending signature infos (columns FileGuid, RealName, FileCatalog, SignatureInfo, IsTech).</summary>
        public virtual DataView GetSignatureInfo()
        {
            EnsureSignatureInfoTable();
            return ExecuteDataView("select * from SignatureInfo");
        }

        /// <summary>Drops every pending signature info.</summary>
        public virtual void ClearSigntureInfo()
        {
            EnsureSignatureInfoTable();
            ExecuteNonQuery("delete from SignatureInfo");
        }

        /// <summary>Keeps the signed PDF as the node's PDF, marked signed in the viewer type PdfOpenType.</summary>
        public virtual void SaveSignedPDF(string RealName, string FileCatalog, string pdfPath, string PdfOpenType)
        {
            SavePDF(RealName, FileCatalog, pdfPath);
            ExecuteNonQuery("update TBFiles set IsQianZhang=1,SignatureType=@PdfOpenType where RealName=@RealName and FileCatalog=@FileCatalog and ZBDYTimes=0", new { PdfOpenType, RealName, FileCatalog });
        }

        /// <summary>Marks the node's PDF unsigned (the caller then keeps the PDF as it is now).</summary>
        public virtual void ClearSignedPDF(string RealName, string FileCatalog)
        {
            ExecuteNonQuery("update TBFiles set IsQianZhang=0,SignatureType='' where RealName=@RealName and FileCatalog=@FileCatalog and ZBDYTimes=0", new { RealName, FileCatalog });
        }

        /// <summary>Keeps the signed PDF of the node with file guid FileGuid (the batch submit) and drops its pending infos.</summary>
        public virtual void SaveSignaturePDF(string FileGuid, string pdfPath, string PdfOpenType, string IsTech)
        {
            DataView dv = ExecuteDataView("select RealName, FileCatalog from TBFiles where FileGuid=@FileGuid and ZBDYTimes=0", new { FileGuid });
            if (dv.Count == 0)
            {
                dv = ExecuteDataView("select RealName, FileCatalog from SignatureInfo where FileGuid=@FileGuid", new { FileGuid });
            }
            if (dv.Count > 0)
            {
                SaveSignedPDF(Convert.ToString(dv[0]["RealName"]), Convert.ToString(dv[0]["FileCatalog"]), pdfPath, PdfOpenType);
            }
            ExecuteNonQuery("delete from SignatureInfo where FileGuid=@FileGuid", new { FileGuid });
        }
    }
}
