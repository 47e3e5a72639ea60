// Written for TorveRex.Bizlogic: what the areas' bid builds ask of the project besides its
// nodes: the operation log (GenProjectInfoLog, read back as TBInfoList), and the folders a build
// carries beside the bid XML (attachments, intelligent-check files, payment orders).
using System;
using System.Data;
using System.IO;
using System.Text;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>When the member data was last read into the project (ProjectInfor.FetchHuiYuanInfoDate, as stored).</summary>
        public virtual string FetchHuiYuanInfoDate
        {
            get { return ExecuteToString("select FetchHuiYuanInfoDate from ProjectInfor"); }
        }

        /// <summary>Appends "time step value" to the project's operation log TemplateTBInfoLogPath\tbInfo.json.</summary>
        public virtual void GenProjectInfoLog(TBContext.OperateStep step, string value)
        {
            string file = context.TemplateTBInfoLogPath + "tbInfo.json";
            DirectoryOpi.Exists(context.TemplateTBInfoLogPath, true);
            Entities.TBInfoList log = File.Exists(file)
                ? JSONHelper.DeserializeObject<Entities.TBInfoList>(File.ReadAllText(file, Encoding.UTF8)) ?? new Entities.TBInfoList()
                : new Entities.TBInfoList();
            log.TBInfoLogItem.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + step + " " + value);
            File.WriteAllText(file, JSONHelper.JsonSerializer(log), Encoding.UTF8);
        }

        /// <summary>Copies the project's attachments (TemplateAttachmentPath) into the build folder's Attachment.</summary>
        public virtual void CopyAttachmentFile(string TempPath)
        {
            CopyFolder(context.TemplateAttachmentPath, TempPath, "Attachment");
        }

        /// <summary>Copies the intelligent-check files (IntelligentPath) into the build folder's Intelligent.</summary>
        public virtual void CopyintelligentFile(string TempPath)
        {
            CopyFolder(context.IntelligentPath, TempPath, "Intelligent");
        }

        /// <summary>Copies the payment orders (PaymentOrderPath) into the build folder's PaymentOrder.</summary>
        public virtual void CopyPaymentOrderFile(string TempPath)
        {
            CopyFolder(context.PaymentOrderPath, TempPath, "PaymentOrder");
        }

        /// <summary>
        /// Path of the bill library name (e.g. ElvaLio, the bill converter) for the function funcCode: the
        /// first that exists of StartupPath\&lt;Area&gt;\清单\, StartupPath\&lt;Area&gt;\ and StartupPath\
        /// holding &lt;name&gt;.dll (funcCode itself when it names a .dll); else the first of them.
        /// </summary>
        public virtual string GetQDdllPath(string name, string funcCode)
        {
            string file = funcCode != null && funcCode.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) ? funcCode : name + ".dll";
            string startup = System.Windows.Forms.Application.StartupPath;
            string[] paths =
            {
                Path.Combine(startup, context.Area ?? "", "清单", file),
                Path.Combine(startup, context.Area ?? "", file),
                Path.Combine(startup, file),
            };
            foreach (string path in paths)
            {
                if (File.Exists(path))
                {
                    return path;
                }
            }
            return paths[0];
        }

        /// <summary>
        /// The bid file's nodes for the generation forms: xh, FileName, RealName, FileCatalog, DisplayType,
        /// IsGen (its PDF is made), isPDFMarked and IsQianZhang (from the node's file), IsNeedQianZhang and
        /// FileLX of each TBFileForm row but the tender (-1) and hidden (24) ones, in catalog order.
        /// </summary>
        public virtual DataView GetListData(bool IsOnGen = false)
        {
            DataView dv = ExecuteDataView("select 0 as xh,FileName,FileName as RealName,FileCatalog,DisplayType,0 as IsGen,0 as isPDFMarked,0 as IsQianZhang,IsNeedQianZhang,FileLX from TBFileForm where DisplayType not in (-1,24) order by FileCatalog");
            DataView files = ExecuteDataView("select RealName,FileCatalog,isPDFMarked,IsQianZhang from TBFiles where FileType='0'");
            for (int i = 0; i < dv.Count; i++)
            {
                dv[i]["xh"] = i + 1;
                string pdf = GetPDFFile(dv[i]["RealName"].ToString(), dv[i]["FileCatalog"].ToString());
                dv[i]["IsGen"] = !string.IsNullOrEmpty(pdf) && File.Exists(pdf) ? 1 : 0;
                foreach (DataRowView f in files)
                {
                    if (f["RealName"].ToString() == dv[i]["RealName"].ToString() && f["FileCatalog"].ToString() == dv[i]["FileCatalog"].ToString())
                    {
                        dv[i]["isPDFMarked"] = Convert.ToBoolean(f["isPDFMarked"] == DBNull.Value ? false : f["isPDFMarked"]) ? 1 : 0;
                        dv[i]["IsQianZhang"] = Convert.ToBoolean(f["IsQianZhang"] == DBNull.Value ? false : f["IsQianZhang"]) ? 1 : 0;
                    }
                }
            }
            return dv;
        }

        /// <summary>Lets the area add to or take from the main window's left menu for the open project; the common tool changes nothing.</summary>
        public virtual void AddExternLeftMenuItem(BSE.Windows.Forms.XPanderPanelList mainPanel, EventHandler<EventArgs> ExpandClick, System.Windows.Forms.MouseEventHandler MouseUp, System.Windows.Forms.MouseEventHandler MouseClick)
        {
        }

        /// <summary>Whether the template of the open project takes a separate bill tender file (清单招标文件); none does in the common tool.</summary>
        public virtual bool FilterByTemplate4InsertQDZBFile()
        {
            return false;
        }

        /// <summary>Takes the bill of a bill tender file (its ZB\EcoMain.xml) into the project as its tender bill (file type 99).</summary>
        public virtual void InsertQDZBFile(string ProjectName, ZBFileInfo zbInfo)
        {
            string bill = zbInfo.TmpPath + "/ZB/EcoMain.xml";
            if (File.Exists(bill))
            {
                DeleteFilesByFileType("FileType='99' and FileCatalog='-1'");
                InsertFiles("工程量清单.xml", "工程量清单.xml", bill, "99", "0", "-1", null, null, zbInfo.ZBGuid, 0, "");
            }
        }

        static void CopyFolder(string source, string TempPath, string name)
        {
            if (!string.IsNullOrEmpty(source) && Directory.Exists(source))
            {
                DirectoryOpi.Copy(source, Path.Combine(TempPath, name));
            }
        }
    }
}
