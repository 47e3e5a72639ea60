/*
 * Splits a bid file into economic and technical XML parts, runs an externally loaded assembly that
 * imports bill-of-quantities XML into an Access database, and stores listed bid documents as
 * attachment rows. The class keeps only a TBContext, which supplies the template and area paths
 * and receives progress events. SeparateBS either unzips a zip-headed file into a fixed folder
 * layout or streams an XML file into two new files. CallQDCheck and ImportBiaoShu each open their
 * own OLE DB connection to an .mdb file. ImportBiaoShu relies on UploadAttachFile,
 * RemoveAttachByFileName and GetPathInFolder.
 */
using System;
using System.Text;
using TorveRex.Bizlogic.@global;
using System.Windows.Forms;
using System.Data;
using System.Xml.XPath;
using System.Xml;
using System.Data.SqlClient;
using System.IO;
using TorveRex.Bizlogic;
using System.Data.OleDb;
using System.Data.Common;
using System.Windows.Forms.VisualStyles;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Reflection;
using System.Collections.Specialized;
using Alvorio.ZTB.Core;
using AlvorioWinLib.Common;

namespace TorveRex.Bizlogic.@global
{
    /// <summary>
    /// Stateless apart from TBContext, so one instance can run its methods in any order once the
    /// context is set.
    /// </summary>
    public class KaiBiaoManage
    {
        /// <summary>
        /// The context is used for template paths, Area and progress events; a null context makes
        /// those calls throw.
        /// </summary>
        public KaiBiaoManage(TBContext tbcontext)
        {
            this.TBContext = tbcontext;
        }
        public TBContext TBContext { get; set; }
        /// <summary>
        /// Every out path is set to "" first so the compiler sees each one assigned on both return
        /// paths. Which paths are filled depends on the file's first two bytes.
        /// </summary>
        public void SeparateBS(string TBFile, string TempPath, out string Eco_TbFilePath, out string Tech_TbFilePath, out string BiaoShuFilePath, out string TBInfoFilePath)
        {
            Eco_TbFilePath = "";
            Tech_TbFilePath = "";
            BiaoShuFilePath = "";
            TBInfoFilePath = "";
            // Only two bytes are read. A file shorter than that leaves the unread bytes at zero,
            // which sends it down the XML path.
            FileStream fs=File.OpenRead(TBFile);
            byte[] bb = new byte[2];
            fs.Read(bb,0,2);
            fs.Close();
            // When the two bytes match, the input is treated as a zip archive and unzipped into
            // TempPath. The outputs then point at fixed locations inside that folder, and the
            // technical and info paths both name TB.xml.
            if (bb[0]==0x50 && bb[1]==0x4b)
            {
               ComFunction.UnZipFile(TBFile, TempPath, "");
                Tech_TbFilePath = TempPath + "\\TB.xml";
                BiaoShuFilePath = TempPath + "\\BiaoShu";
                Eco_TbFilePath = TempPath + "\\JingJibiao\\Echo.xml";
                TBInfoFilePath = TempPath + "\\TB.xml";
                return;
            }
            // For a plain XML input, the input itself serves as the info file and two fresh files
            // are written beside the temp path.
            TBInfoFilePath = TBFile;
            Eco_TbFilePath = TempPath + "\\TB_Eco.xml";
            // Output files left by an earlier call are removed before the writers create them
            // again.
            if (File.Exists(Eco_TbFilePath))
            {
                File.Delete(Eco_TbFilePath);
            }
            Tech_TbFilePath = TempPath + "\\TB_Tech.xml";
            if (File.Exists(Tech_TbFilePath))
            {
                File.Delete(Tech_TbFilePath);
            }

            #region 拆分经济标和技术标
            XmlReaderSettings settings = new XmlReaderSettings();
            // Fragment conformance lets the reader accept input that is not a single well-formed
            // document.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;

            XmlReader XR = XmlReader.Create(TBFile, settings);
            XmlTextWriter eco_temp = new XmlTextWriter(Eco_TbFilePath, System.Text.Encoding.UTF8);
            XmlTextWriter tech_temp = new XmlTextWriter(Tech_TbFilePath, System.Text.Encoding.UTF8);
            // Only the three element names below are acted on. Every other node is skipped, along
            // with its text, unless it sits inside a copied subtree.
            while (XR.Read())
            {
                XmlNodeType nType = XR.NodeType;
  
                switch (nType)
                {
                    case XmlNodeType.Element:
                        switch (XR.Name)
                        {
                            // The attributes are copied into both outputs, and the XiangMuInfo
                            // start element is left open in each. It must come before BiaoShu and
                            // JingJiBiao, whose WriteEndElement calls close it.
                            case "XiangMuInfo":
                                string name = XR.Name;

                                NameValueCollection nvCollection = new NameValueCollection();
                                while (XR.MoveToNextAttribute())
                                {
                                    string attrName = XR.Name;
                                    string value = XR.Value;
                                    nvCollection.Add(attrName, value);
                                }


                                #region 重新插入属性
                                // The declaration is written raw because WriteStartDocument is
                                // never called on these writers.
                                eco_temp.WriteRaw("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                                tech_temp.WriteRaw("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                                eco_temp.WriteStartElement(name);
                                tech_temp.WriteStartElement(name);
                                foreach (string key in nvCollection)
                                {
                                    tech_temp.WriteAttributeString(key, nvCollection[key]);
                                    eco_temp.WriteAttributeString(key, nvCollection[key]);
                                }

                                #endregion

                                break;
                            case "BiaoShu":
                                // WriteNode copies the whole BiaoShu element with its attributes
                                // into the technical file. The following WriteEndElement then
                                // closes the open XiangMuInfo root.
                                tech_temp.WriteNode(XR.ReadSubtree(), true);
                                tech_temp.WriteEndElement();
                                break;
                            case "JingJiBiao":
                                eco_temp.WriteNode(XR.ReadSubtree(), true);
                                eco_temp.WriteEndElement();
                                break;
                        }
                        break;
                }
            }
            #endregion

            // Closing the writers flushes their buffered output, so the files are only complete
            // after these calls.
            XR.Close();
            eco_temp.Close();
            tech_temp.Close();

        }
        /// <summary>
        /// 验证清单投标
        /// </summary>
        public void CallQDCheck(string ZBQDXML, string TBQDXML, string TBXML)
        {
            // The database path is fixed under the template folder's tmp directory. The copy is
            // attempted on every call and any failure is ignored, so an existing file is still
            // used.
            string TBLog = this.TBContext.GetTemplatePath() + "\\tmp\\123.mdb";
            try
            {
                ImportCommon.CopyDB(TBLog);
            }
            catch { }
            // The importer assembly is looked up per Area. If it is missing, an error is shown and
            // nothing is imported.
            string strPath = Application.StartupPath + "\\" + this.TBContext.Area + "\\清单\\ElvaLio.dll";
            if (!System.IO.File.Exists(strPath))
            {
                MsgBox.ShowError("转换PDF处理程序不存在!");
                return;
            }
            this.TBContext.FireInitProcessBar("唱标", 0, 100, ProcessEventArgs.SowType.BarAndText);
            XmlDocument TBdoc = new XmlDocument();
            TBdoc.XmlResolver = null;
            TBdoc.Load(TBQDXML);
            XmlNode root=null;
            // With more than one top-level node (for example a declaration followed by the root),
            // the node at index 1 is taken; otherwise the only node is taken.
            if (TBdoc.ChildNodes.Count > 1)
            {
                 root = TBdoc.ChildNodes[1];
            }
            else
            {
                 root = TBdoc.ChildNodes[0];
            }
            // The root is moved under a new XiangMuInfo element, and the file is overwritten
            // before the importer reads it.
            TBdoc.RemoveChild(root);
            XmlNode newnode = TBdoc.CreateElement("XiangMuInfo");
            newnode.AppendChild(root);
            TBdoc.AppendChild(newnode);
            TBdoc.Save(TBQDXML);
            Assembly assembly = Assembly.LoadFile(strPath);
            Type type = assembly.GetType("QingDanImport.TBImport");
            object OQD = Activator.CreateInstance(type);
            EventInfo foo = type.GetEvent("importProcess");
            // The handler is found by name among non-public instance methods. Its (string, int,
            // string) signature must fit the event's delegate type, or CreateDelegate throws.
            MethodInfo mm = this.GetType().GetMethod("ImportProgressBar", BindingFlags.Instance | BindingFlags.NonPublic);
            Delegate del = Delegate.CreateDelegate(foo.EventHandlerType, this, mm);
            foo.AddEventHandler(OQD, del);

            this.TBContext.FireDoProcess("开始验证投标清单", 0);
            string connectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + TBLog + ";Persist Security Info=True";
            Database db = DatabaseFactory.CreateDatabase(connectionString, "System.Data.OleDb");
            DbConnection conn = db.CreateConnection();
            conn.Open();
            // GetMethod matches these exact parameter types. If the importer's signature differs,
            // it returns null and the Invoke below throws.
            MethodInfo toInvoke = type.GetMethod("DelInfo", new Type[] { typeof(string), typeof(string), typeof(Database), typeof(DbConnection) });
            // The connection is opened and closed around each importer call, so each call gets its
            // own session on the .mdb file.
            toInvoke.Invoke(OQD, new object[] { "BiaoDuanGuid", "TB001", db, conn });
            conn.Close();
            conn.Open();
            toInvoke = type.GetMethod("ImportEco", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(Database), typeof(DbConnection) });
            toInvoke.Invoke(OQD, new object[] { "BiaoDuanGuid", "TB001", "TB001", TBQDXML, db, conn });
            conn.Close();

            conn.Open();
            toInvoke = type.GetMethod("ImportTBInfo", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(Database), typeof(DbConnection) });
            toInvoke.Invoke(OQD, new object[] { "BiaoDuanGuid", "TB001", "TB001", TBXML, db, conn });
            conn.Close();
            // The second import runs only when a ZB file path is given, and it uses the ZBImport
            // type from the same assembly.
            if (!string.IsNullOrEmpty(ZBQDXML))
            {

                this.TBContext.FireDoProcess("开始验证招标清单", 0);
                type = assembly.GetType("QingDanImport.ZBImport");
                OQD = Activator.CreateInstance(type);
                foo = type.GetEvent("importProcess");
                mm = this.GetType().GetMethod("ImportProgressBar", BindingFlags.Instance | BindingFlags.NonPublic);
                del = Delegate.CreateDelegate(foo.EventHandlerType, this, mm);
                foo.AddEventHandler(OQD, del);
                // A single open serves both ZB calls. The Close after this block ends that
                // session, and when the block is skipped the connection is already closed.
                conn.Open();
                toInvoke = type.GetMethod("DelInfo", new Type[] { typeof(string), typeof(Database), typeof(DbConnection) });
                toInvoke.Invoke(OQD, new object[] { "BiaoDuanGuid", db, conn });

                toInvoke = type.GetMethod("ImportEco", new Type[] { typeof(string), typeof(string), typeof(Database), typeof(DbConnection) });
                toInvoke.Invoke(OQD, new object[] { "BiaoDuanGuid", ZBQDXML, db, conn });
            }
            conn.Close();
            this.TBContext.FireDoProcess("完成", 100);
        }
        /// <summary>
        /// Bound to the importer's importProcess event by reflection. stepUserTime is not used; the
        /// step name and percent go straight to the context.
        /// </summary>
        protected void ImportProgressBar(string stepName, int percent, string stepUserTime)
        {
            this.TBContext.FireDoProcess(stepName, percent);
        }
        /// <summary>
        /// Prefixes the step with the unit name, so "Bldg A" and "Import" report as "Bldg
        /// A:Import".
        /// </summary>
        protected void QingBiaoProgressBar(string StepName, string DWName, string DWGCName, int process)
        {
            this.TBContext.FireDoProcess(DWGCName + ":" + StepName, process);
        }
        /// <summary>
        /// For each TBFiles element in PBZBFile, the method stores one attachment row and one
        /// PingBiao_TB_TechFile row. The database file is copied only if it does not exist yet. One
        /// connection is held open for the whole loop and closed in finally, even when an insert
        /// fails.
        /// </summary>
        public void ImportBiaoShu(string PBZBFile, string FilePath, string DBFile)
        {
            #region 拷贝数据库
            if (!File.Exists(DBFile))
            {
                try
                {
                    ImportCommon.CopyDB(DBFile);

                }
                catch { }
            }
            #endregion

            string TmpPath = this.TBContext.GetTemplatePath() + "\\tmpKB";

            // A fresh GUID is made on every call and used as the attachment owner key.
            // RemoveAttachByFileName can therefore only match rows inserted earlier in the same
            // call.
            Guid CliengGuid = Guid.NewGuid();
            string BiaoDuanGuid = CliengGuid.ToString();
            string ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + DBFile + ";Persist Security Info=True";
            Database db = DatabaseFactory.CreateDatabase(ConnectionString, "System.Data.OleDb");
            DbConnection conn = db.CreateConnection();
            try
            {
                conn.Open();
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(PBZBFile);
                foreach (XmlNode childnode in doc.GetElementsByTagName("TBFiles"))
                {
                    string Catalog = "";
                    string Lx = "";
                    // FileType codes 1 to 5 pick the content type and label. Any other code leaves
                    // both as empty strings.
                    if (childnode.Attributes["FileType"].Value == "1")
                    {
                        Catalog = "pdf";
                        Lx = "PDF";
                    }
                    else if (childnode.Attributes["FileType"].Value == "2")
                    {
                        Catalog = "dwg";
                        Lx = "CAD";
                    }
                    else if (childnode.Attributes["FileType"].Value == "3")
                    {
                        Catalog = "office";
                        Lx = "office";
                    }
                    else if (childnode.Attributes["FileType"].Value == "4")
                    {
                        Catalog = "xml";
                        Lx = "XML";
                    }
                    else if (childnode.Attributes["FileType"].Value == "5")
                    {
                        Catalog = "mdb";
                        Lx = "MDB";
                    }
                    // A missing FileCatalog attribute becomes "", which contains no '.' and so
                    // takes the no-content branch.
                    string DocumentType = childnode.Attributes["FileCatalog"] == null ? "" : childnode.Attributes["FileCatalog"].Value;
                    string FileName = ComFunction.ReplaceFileName(childnode.Attributes["FileName"].Value);
                    string TBGuid = System.Guid.NewGuid().ToString();

                    if (!DocumentType.Contains("."))//电子文档不处理文件
                    {
                        #region 读取投标文件内容
                        RemoveAttachByFileName(db, ConnectionString, BiaoDuanGuid, FileName, DocumentType);
                        // In this branch the row is stored with null content, and TBFileLx is used
                        // as the tag instead of the type label.
                        UploadAttachFile(db, TBGuid, ConnectionString, null, FileName, DocumentType, BiaoDuanGuid, childnode.Attributes["TBFileLx"].Value,Catalog);
                        #endregion
                    }
                    else
                    {
                        byte[] b = null;
                        if (childnode.Attributes["BinFile"] != null)
                        {
                            // BinFile holds base64 data. An empty decode means the file is read
                            // from FilePath by TenderName; otherwise the bytes are a zip archive.
                            b = Convert.FromBase64String(childnode.Attributes["BinFile"].Value);

                            if (b.Length == 0)
                            {
                                #region 线下答疑处理文件
                                // GetPathInFolder throws if TenderName would resolve outside
                                // FilePath.
                                b = File.ReadAllBytes(GetPathInFolder(FilePath, childnode.Attributes["TenderName"].Value));
                                #endregion
                            }
                            else
                            {
                                #region 解包处理文件
                                // The archive is written to tmpKB under the document's file name
                                // and extracted into a folder of that name. The first file
                                // Directory.GetFiles returns becomes the content, and an archive
                                // that extracts no top-level file makes that index throw.
                                string filepath = TmpPath + "\\" + FileName + ".zip";
                                if (File.Exists(filepath))
                                {
                                    File.Delete(filepath);
                                }
                                File.WriteAllBytes(filepath, b);
                                ComFunction.UnZipFile(filepath, TmpPath + "\\" + FileName, "");
                                filepath = Directory.GetFiles(TmpPath + "\\" + FileName)[0];
                                b = File.ReadAllBytes(filepath);
                                #endregion
                            }
                        }

                        #region 写数据库
                        // Any earlier row with the same owner, name and type is deleted first, so
                        // a repeated FileName in the listing keeps only its last upload.
                        RemoveAttachByFileName(db, ConnectionString, BiaoDuanGuid, FileName, DocumentType);
                        UploadAttachFile(db, TBGuid, "", b, FileName, DocumentType, BiaoDuanGuid, Lx,Catalog);
                        #endregion
                    }
                    string cmdString;
                    // Oracle providers take ':' parameter markers and the others take '@'.
                    // AddInParameter is given bare names in both cases.
                    if (db.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory")
                    {
                        cmdString = "INSERT INTO PingBiao_TB_TechFile(RowGuid,DanWeiName,FileCatalog,BiaoDuanGuid,DanWeiGuid,FileGuid,FileName,FileType,FileSignature,PbSignatureKey,nType) VALUES(:RowGuid,:DanWeiName,:FileCatalog,:BiaoDuanGuid,:DanWeiGuid,:FileGuid,:FileName,:FileType,:FileSignature,:PbSignatureKey,:nType)";
                    }
                    else
                    {
                        cmdString = "INSERT INTO PingBiao_TB_TechFile(RowGuid,DanWeiName,FileCatalog,BiaoDuanGuid,DanWeiGuid,FileGuid,FileName,FileType,FileSignature,PbSignatureKey,nType) VALUES(@RowGuid,@DanWeiName,@FileCatalog,@BiaoDuanGuid,@DanWeiGuid,@FileGuid,@FileName,@FileType,@FileSignature,@PbSignatureKey,@nType) ";
                    }
                    DbCommand cmd = db.GetSqlStringCommand(cmdString);
                    db.AddInParameter(cmd, "RowGuid", DbType.String, Guid.NewGuid().ToString());
                    db.AddInParameter(cmd, "DanWeiName", DbType.String, "TB001");
                    db.AddInParameter(cmd, "FileCatalog", DbType.String, DocumentType);
                    db.AddInParameter(cmd, "BiaoDuanGuid", DbType.String, "BiaoDuanGuid");
                    db.AddInParameter(cmd, "DanWeiGuid", DbType.String, "TB001");
                    db.AddInParameter(cmd, "FileGuid", DbType.String, TBGuid);
                    db.AddInParameter(cmd, "FileName", DbType.String, FileName);
                    // TBFileLx, FileSignature and PbSignatureKey are read without null checks, so
                    // every TBFiles element must carry them.
                    db.AddInParameter(cmd, "FileType", DbType.String, childnode.Attributes["TBFileLx"].Value);
                    db.AddInParameter(cmd, "FileSignature", DbType.String, childnode.Attributes["FileSignature"].Value);
                    db.AddInParameter(cmd, "PbSignatureKey", DbType.String, childnode.Attributes["PbSignatureKey"].Value);
                    db.AddInParameter(cmd, "nType", DbType.String, childnode.Attributes["FileType"].Value);
                    db.ExecuteNonQuery(cmd);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Appending a separator to the base keeps a sibling such as "C:\ab" from passing as inside
        /// "C:\a". For example, "C:\a" with "..\b.pdf" resolves to "C:\b.pdf" and throws.
        /// </summary>
        private static string GetPathInFolder(string folder, string fileName)
        {
            string basePath = Path.GetFullPath(folder + "\\");
            string fullPath = Path.GetFullPath(folder + "\\" + fileName);
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("文件路径无效: " + fileName);
            }
            return fullPath;
        }
        /// <summary>
        /// The content may be null, as in the no-content branch above. Oracle and the other
        /// providers differ only in the parameter marker.
        /// </summary>
        public void UploadAttachFile(Database db, string AttachGuid, string ConnStrName, byte[] contnet, string FileName, string DocumentType, string ClientGuid, string CliengTag, string ContentType)
        {
            string cmdString;
            if (db.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory")
            {
                cmdString = "INSERT INTO Frame_AttachStorage(AttachGuid,AttachFileName,ContentType,Content,DocumentType,CliengTag,CliengGuid) VALUES(:AttachGuid,:AttachFileName,:ContentType,:Content,:DocumentType,:CliengTag,:CliengGuid)";
            }
            else
            {
                cmdString = "INSERT INTO Frame_AttachStorage(AttachGuid,AttachFileName,ContentType,Content,DocumentType,CliengTag,CliengGuid) VALUES(@AttachGuid,@AttachFileName,@ContentType,@Content,@DocumentType,@CliengTag,@CliengGuid) ";
            }
            DbCommand cmd = db.GetSqlStringCommand(cmdString);
            db.AddInParameter(cmd, "AttachGuid", DbType.String, AttachGuid);
            db.AddInParameter(cmd, "AttachFileName", DbType.String, FileName);
            db.AddInParameter(cmd, "ContentType", DbType.String, ContentType);
            db.AddInParameter(cmd, "Content", DbType.Binary, contnet);
            db.AddInParameter(cmd, "DocumentType", DbType.String, DocumentType);
            db.AddInParameter(cmd, "CliengTag", DbType.String, CliengTag);
            db.AddInParameter(cmd, "CliengGuid", DbType.String, ClientGuid);

            db.ExecuteNonQuery(cmd);
        }
        /// <summary>
        /// LikeDoctype is passed unchanged to LIKE, so no wildcards are added, and any '%' or '_'
        /// it contains acts as a wildcard.
        /// </summary>
        public void RemoveAttachByFileName(Database db, string ConnStrName, string CliengGuid, string AttachFileName, string LikeDoctype)
        {
            string cmdString;
            if (db.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory")
            {
                cmdString = "delete FROM Frame_AttachStorage WHERE  CliengGuid=:CliengGuid and AttachFileName=:AttachFileName and documentType like :LikeDoctype";
            }
            else
            {
                cmdString = "delete FROM Frame_AttachStorage WHERE  CliengGuid=@CliengGuid and AttachFileName=@AttachFileName and documentType like @LikeDoctype";
            }
            DbCommand cmd = db.GetSqlStringCommand(cmdString);
            db.AddInParameter(cmd, "CliengGuid", DbType.String, CliengGuid);
            db.AddInParameter(cmd, "AttachFileName", DbType.String, AttachFileName);
            db.AddInParameter(cmd, "LikeDoctype", DbType.String, LikeDoctype);
            db.ExecuteNonQuery(cmd);
        }
    }
}
