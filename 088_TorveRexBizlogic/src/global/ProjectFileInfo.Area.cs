// Written for TorveRex.Bizlogic: the ProjectFileInfo members the area parts override (019, 021,
// 024, 025, 029-031, 061) and call for an area that has none of its own (018's frmViewZBFile imports a
// clarification through ImportDYFile). The fuller CreateProject of ProjectFileInfo.cs and ImportDYFile of
// ProjectFileInfo.2.cs are another version's (ProjectDB column constants, bid_tb_* tables) and stay out;
// these do the same work on the tables the built code reads (ProjectInfor, TBFiles, TBFileForm,
// ProjectInforEx), as the areas' own overrides do.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Alvorio.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>
        /// Creates the project file ProjectName from the tender file: a fresh copy of the template
        /// database gets the project record, the tender's documents (TBFiles, catalog -1), its node list
        /// (TBFileForm) and information keys, and is zipped (password AlvorioTB, as OpenProject reads it)
        /// to ProjectName.
        /// </summary>
        public virtual void CreateProject(string ProjectName, ZBFileInfo zbInfo)
        {
            context.FireDoProcess("新建工程", 20m);
            context.ProjectFilePathName = ProjectName;
            m_currentProject = new Entities.ProjectInfor();
            m_currentProject.XiangMuMC = zbInfo.XiangMuMC;
            m_currentProject.XiangMuBM = zbInfo.XiangMuBM;
            m_currentProject.GCBH = zbInfo.BiaoDuanBM;
            m_currentProject.GCMC = zbInfo.BiaoDuanMC;
            DirectoryOpi.TruncateDirPath(context.TemplatePath, true);
            ProjectFile = context.TemplatePath + TBContext.ProjectFolder;
            while (!File.Exists(ProjectFile))
            {
                context.CopyTemplateDB(ProjectFile);
                Thread.Sleep(100);
                Application.DoEvents();
            }
            Database db = GetDataBase();
            DbConnection cn = db.CreateConnection();
            try
            {
                cn.Open();
                CommonDataRow row = GetCommonDataRow("ProjectInfor", db, cn);
                row["XiangMuMC"] = zbInfo.XiangMuMC;
                row["XiangMuBM"] = zbInfo.XiangMuBM;
                row["GCBH"] = zbInfo.BiaoDuanBM;
                row["GCMC"] = zbInfo.BiaoDuanMC;
                row["JSDW"] = zbInfo.JianSheDW;
                row["ZBDL"] = zbInfo.ZhaoBiaoDL;
                row["AreaName"] = zbInfo.AreaName;
                row["XMType"] = zbInfo.ProjectType;
                row["BiaoDuanType"] = zbInfo.BiaoDuanType;
                row["UseZBTempCode"] = zbInfo.UseZBTempCode;
                row["UseZBTempName"] = zbInfo.UseZBTempName;
                row["BanBenHao"] = zbInfo.Version;
                row["UseZBFileGuid"] = zbInfo.ZBGuid;
                row["CreateDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
                row["CreateGuid"] = context.OpenModel == TBContext.OCType.QUICKMAKE ? context.CreateGuid : Guid.NewGuid().ToString();
                row.Insert();
                context.FireDoProcess("新建工程", 40m);
                InsertTenderFiles(zbInfo, db, cn, 0);
                context.FireDoProcess("新建工程", 60m);
                foreach (DataRowView node in zbInfo.GetTBFileTender())
                {
                    CommonDataRow form = GetCommonDataRow("TBFileForm", db, cn);
                    form["FileName"] = node["RealName"];
                    form["FileLx"] = node["FileLx"];
                    form["FileCatalog"] = node["FileCatalog"];
                    form["DisplayType"] = node["DisplayType"];
                    form["IsNeedQianZhang"] = node["IsNeedQianZhang"];
                    form.Insert();
                    if (node["BinFile"] is byte[] bts && bts.Length > 0)
                    {
                        InsertFiles(node["FileName"].ToString(), node["RealName"].ToString(), bts, "0", node["FileLx"].ToString(), node["FileCatalog"].ToString(), db, cn, zbInfo.ZBGuid, 0, "");
                    }
                }
            }
            finally
            {
                cn.Close();
            }
            foreach (DataRowView item in zbInfo.GetZBExInfo())
            {
                SaveProjectExInfor(item["Key"].ToString(), item["Value"].ToString());
            }
            context.FireDoProcess("新建工程", 80m);
            using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(ProjectName)) { Password = "AlvorioTB" })
            {
                zip.SetLevel(6);
                zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry(TBContext.ProjectFolder));
                byte[] bytes = File.ReadAllBytes(ProjectFile);
                zip.Write(bytes, 0, bytes.Length);
            }
            context.FireDoProcess("打开工程文件中，请稍候", 100m);
        }

        /// <summary>
        /// Takes a clarification file (答疑文件) into the project as round dyNum: the project record is
        /// updated from it, its documents are added under that round, and the nodes the comparison
        /// marked (tbFileChgInfo: FileCatalog, RealName, NeedChange) lose their made files.
        /// </summary>
        public virtual void ImportDYFile(ZBFileInfo dyFileInfo, int dyNum, DataTable tbFileChgInfo)
        {
            context.FireDoProcess("更新基本信息", 20m);
            ExecuteNonQuery("update ProjectInfor set XiangMuMC=@XiangMuMC,XiangMuBM=@XiangMuBM,GCMC=@GCMC,JSDW=@JSDW,ZBDL=@ZBDL,BanBenHao=@BanBenHao,UseZBFileGuid=@UseZBFileGuid",
                new { dyFileInfo.XiangMuMC, dyFileInfo.XiangMuBM, GCMC = dyFileInfo.BiaoDuanMC, JSDW = dyFileInfo.JianSheDW, ZBDL = dyFileInfo.ZhaoBiaoDL, BanBenHao = dyFileInfo.Version, UseZBFileGuid = dyFileInfo.ZBGuid });
            ExecuteNonQuery("delete from TBFiles where FileCatalog='-1' and ZBDYTimes=@dyNum", new { dyNum });
            InsertTenderFiles(dyFileInfo, null, null, dyNum);
            context.FireDoProcess("更新投标材料", 60m);
            if (tbFileChgInfo != null && tbFileChgInfo.Columns.Contains("NeedChange"))
            {
                foreach (DataRow row in tbFileChgInfo.Rows)
                {
                    if (row["NeedChange"].ToString() == "True")
                    {
                        DeleteFiles(row["RealName"].ToString(), row["FileCatalog"].ToString());
                    }
                }
            }
            foreach (DataRowView item in dyFileInfo.GetZBExInfo())
            {
                SaveProjectExInfor(item["Key"].ToString(), item["Value"].ToString());
            }
            context.FireDoProcess("更新完成", 100m);
        }

        /// <summary>The tender's documents, its PBZB.xml and bill (EcoMain.xml) as TBFiles rows of the round.</summary>
        void InsertTenderFiles(ZBFileInfo zbInfo, Database db, DbConnection cn, int times)
        {
            foreach (DataRowView item in zbInfo.GetZBFileTender())
            {
                InsertFiles(item["FileName"].ToString(), item["RealName"].ToString(), zbInfo.TmpPath + "/ZB/" + item["FileName"], item["FileType"].ToString(), item["FileLX"].ToString(), "-1", db, cn, zbInfo.ZBGuid, times, item["SignatureType"].ToString());
            }
            InsertFiles("PBZB.xml", "PBZB.xml", zbInfo.TmpPath + "/ZB/PBZB.xml", "199", "0", "-1", db, cn, zbInfo.ZBGuid, times, "");
            if (File.Exists(zbInfo.TmpPath + "/ZB/EcoMain.xml"))
            {
                InsertFiles("工程量清单.xml", "工程量清单.xml", zbInfo.TmpPath + "/ZB/EcoMain.xml", "99", "0", "-1", db, cn, zbInfo.ZBGuid, times, "");
            }
        }

        /// <summary>
        /// Value of attribute path[1] of the node path[0] in the bill XML xmlPath (loaded into doc once
        /// and reused by the later calls); "" when absent. id, key and type name the summary row the
        /// value is read for.
        /// </summary>
        public virtual string GetQDAttributeValueByPath(string xmlPath, string[] path, ref XmlDocument doc, string id, string key = "", string type = "")
        {
            if (doc == null)
            {
                if (string.IsNullOrEmpty(xmlPath) || !File.Exists(xmlPath))
                {
                    return "";
                }
                doc = new XmlDocument { XmlResolver = null };
                doc.Load(xmlPath);
            }
            if (path == null || path.Length < 2)
            {
                return "";
            }
            XmlNode node = doc.SelectSingleNode(path[0]);
            return node?.Attributes?[path[1]]?.Value ?? "";
        }

        /// <summary>The tender's PBZB.xml of clarification round ZBDYTimes (0 = the tender), written out ("" when absent).</summary>
        public virtual string GetPBZBFile(int ZBDYTimes = 0)
        {
            string fileName;
            return GetFilePathByFileType("199", out fileName, ZBDYTimes);
        }

        /// <summary>Starts the technical part anew (a new technical document is imported): the tree's files and their PDFs go.</summary>
        public virtual void RemakeTechManual()
        {
            ExecuteNonQuery("delete from TechPDFFile");
            ExecuteNonQuery("update TechTreeList set FileName=null, NodePage=0");
        }

        /// <summary>Removes a technical file: its PDF row and its kept Word file (TemplateTechDocPath + FileName.*).</summary>
        public virtual void DeleteTechDoc(string FileName)
        {
            if (string.IsNullOrEmpty(FileName))
            {
                return;
            }
            ExecuteNonQuery("delete from TechPDFFile where FileName=@FileName", new { FileName });
            if (Directory.Exists(context.TemplateTechDocPath))
            {
                foreach (string file in Directory.GetFiles(context.TemplateTechDocPath, FileName + ".*"))
                {
                    FileOpi.Delete(file);
                }
            }
        }

        /// <summary>Stores a PDF of the node as a file of type FileType (e.g. 103, the bill's cover) of the tender ZBGuid.</summary>
        public virtual void SavePDF(string RealName, string FileCatalog, string pdfPath, string FileType, string ZBGuid)
        {
            byte[] bytes = File.ReadAllBytes(pdfPath);
            object args = new { RealName, FileCatalog, FileType, FileGuid = ZBGuid ?? "", PDFFile = bytes, ID = Guid.NewGuid().ToString() };
            if (ExecuteToInt("select count(*) from TBFiles where RealName=@RealName and FileCatalog=@FileCatalog and FileType=@FileType and ZBDYTimes=0", args) == 0)
            {
                ExecuteNonQuery("insert into TBFiles (ID,FileName,RealName,FileCatalog,FileType,FileGuid,ZBDYTimes,PDFFile,IsQianZhang,IsPdfMarked) values (@ID,@RealName,@RealName,@FileCatalog,@FileType,@FileGuid,0,@PDFFile,0,0)", args);
            }
            else
            {
                ExecuteNonQuery("update TBFiles set PDFFile=@PDFFile,FileGuid=@FileGuid where RealName=@RealName and FileCatalog=@FileCatalog and FileType=@FileType and ZBDYTimes=0", args);
            }
        }

        /// <summary>"1" when the bid is made of two envelopes (technical and economic apart): the
        /// project's key IsSXF (the key is chosen: the sources read the flag, not where it is kept).</summary>
        public virtual string IXSXF
        {
            get { return GetProjectInforEx("IsSXF") == "1" ? "1" : "0"; }
        }

        /// <summary>All of the project's key/value rows (ProjectInforEx: KeyName, KeyValue, ExternVal).</summary>
        public virtual DataView GetProjectInforEx()
        {
            return ExecuteDataView("select * from ProjectInforEx");
        }

        /// <summary>Writes the technical file FileName (TechPDFFile.pdfFile) to target; false when the project has none.</summary>
        public virtual bool GetTechPDF(string FileName, string target)
        {
            DataView dv = ExecuteDataView("select pdfFile from TechPDFFile where FileName=@FileName", new { FileName });
            if (dv.Count == 0 || !(dv[0]["pdfFile"] is byte[] bytes))
            {
                return false;
            }
            DirectoryOpi.Exists(Path.GetDirectoryName(Path.GetFullPath(target)), true);
            File.WriteAllBytes(target, bytes);
            return true;
        }

        /// <summary>Lets the area show or hide entries of the main window's tool bar and menu for the open project.</summary>
        public virtual void InitalTopMemuToolBar(FlowLayoutPanel navToolLeft, MenuStrip ucMainMenu)
        {
        }
    }
}
