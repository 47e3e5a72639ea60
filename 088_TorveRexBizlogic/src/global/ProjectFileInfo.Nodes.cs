// Written for TorveRex.Bizlogic: ProjectFileInfo members the node forms of the area parts
// call around a node's files (written from those callers): the project's watermark laid under a made
// PDF, the Word file of a technical node, a node's completion mark (FirstPDFFile, which 061's
// ZDYZiLiaoInfo writes "1" into) and the chosen member credentials saved back into their table.
using System.Data;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>
        /// The PDF with the project's watermark picture (waterPath) laid under every page, as a new file
        /// beside it; the PDF itself when there is no picture or isWater is false.
        /// </summary>
        public virtual string MergeWithWater(string pdfPath, string waterPath, TBContext TBContext, bool isWater = true)
        {
            if (!isWater || string.IsNullOrEmpty(waterPath) || !File.Exists(waterPath) || !File.Exists(pdfPath))
            {
                return pdfPath;
            }
            string target = pdfPath + ".water.pdf";
            PdfReader reader = new PdfReader(pdfPath);
            using (FileStream fs = new FileStream(target, FileMode.Create))
            {
                PdfStamper stamper = new PdfStamper(reader, fs);
                Image picture = Image.GetInstance(waterPath);
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    Rectangle size = reader.GetPageSizeWithRotation(i);
                    picture.SetAbsolutePosition((size.Width - picture.Width) / 2, (size.Height - picture.Height) / 2);
                    stamper.GetUnderContent(i).AddImage(picture);
                }
                stamper.Close();
            }
            reader.Close();
            return target;
        }

        /// <summary>Keeps the Word file of a technical node in the technical documents folder (target).</summary>
        public virtual void SaveTechDoc(string docPath, string target)
        {
            DirectoryOpi.Exists(Path.GetDirectoryName(Path.GetFullPath(target)), true);
            File.Copy(docPath, target, true);
        }

        /// <summary>Whether the node is finished: its PDF is made or its first PDF is marked.</summary>
        public virtual bool IsNodeComplete(string RealName, string FileCatalog, int ZBDYTimes = 0)
        {
            return ExecuteToInt("select count(*) from TBFiles where RealName=@RealName and FileCatalog=@FileCatalog and ZBDYTimes=@ZBDYTimes and (PDFFile is not null or FirstPDFFile is not null)",
                new { RealName, FileCatalog, ZBDYTimes }) > 0;
        }

        /// <summary>Whether the node's PDF has been made (its PDFFile is stored).</summary>
        public virtual bool PDFIsGen(string RealName, string FileCatalog)
        {
            return ExecuteToInt("select count(*) from TBFiles where RealName=@RealName and FileCatalog=@FileCatalog and PDFFile is not null", new { RealName, FileCatalog }) > 0;
        }

        /// <summary>Marks the node finished (its first PDF is marked "1"), for nodes whose form keeps its own data (032's frmZLFXBJB).</summary>
        public virtual void NodeCompleteMarked(string RealName, string FileCatalog)
        {
            ExecuteNonQuery("update TBFiles set FirstPDFFile='1' where RealName=@RealName and FileCatalog=@FileCatalog", new { RealName, FileCatalog });
        }

        /// <summary>Removes the node's completion mark.</summary>
        public virtual void ClearFirstPDFFile(string RealName, string FileCatalog)
        {
            ExecuteNonQuery("update TBFiles set FirstPDFFile=null where RealName=@RealName and FileCatalog=@FileCatalog", new { RealName, FileCatalog });
        }

        /// <summary>Saves the credential rows as chosen (dt) as the content of their project table.</summary>
        public virtual void SaveZhiShengSelectInfo(DataTable dt, string TableName)
        {
            ExecuteNonQuery("delete from " + TableName);
            GetProjectDB().InsertBatch(TableName, dt);
        }

        /// <summary>Empties the open project's working folders (unpacked project, node files, temporary files), e.g. once it is saved and closed.</summary>
        public virtual void TruncateTempPath(bool isCreate = true)
        {
            foreach (string dir in new[] { context.TemplatePath, context.TemplateSavaPath, context.TemplateTmpPath })
            {
                if (!string.IsNullOrEmpty(dir))
                {
                    DirectoryOpi.TruncateDirPath(dir, isCreate);
                }
            }
        }
    }
}
