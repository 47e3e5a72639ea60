// Written for TorveRex.Bizlogic: HyZhiLiaoManage, the member-credential (诚信库) helper the
// area parts derive from (023, 025, 031, 033, 061; TBContext.HyZhiLiaoManage). Written from those
// subclasses, which keep fuller copies: material code (CLBM) <-> project table, the table's name
// column, the credential grids, the chosen records' scan files and their download from the
// platform's WebService (GetHyScanFileOnServer / GetHyScanFileStepsByte / HyScanFileDownFinish).
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic
{
    public partial class HyZhiLiaoManage
    {
        /// <summary>Material code, table, title and name column of each credential kind.</summary>
        internal static readonly string[][] Kinds =
        {
            new[] { "A0", "QyXinYongList", "投标人基本信息", "MC" },
            new[] { "A1", "QyPMList", "项目经理资料表", "PMName" },
            new[] { "A2", "QyAQSCList", "安全生产考核合格证", "RYName" },
            new[] { "A3", "QyXMManageList", "项目管理机构组成表", "Name" },
            new[] { "A4", "QyZCZJSList", "注册造价师证书信息", "Name" },
            new[] { "A5", "QyYeJiList", "业绩资料", "XmName" },
            new[] { "A6", "QyCaiWuList", "近年财务状况表", "Year" },
            new[] { "A7", "QyXinYuList", "企业信誉", "MC" },
            new[] { "A8", "QySuSongList", "诉讼及仲裁情况", "Remark" },
            new[] { "A9", "QyZaiJianXMList", "在建项目和新承接项目信息", "XMMC" },
            new[] { "A10", "QyQiTaList", "各类证书", "ZhengName" },
            new[] { "A11", "QyZJLGCSList", "总监理工程师资格", "Name" },
            new[] { "A12", "QyQtTBCLZMList", "投标需要说明的其它材料", "MC" },
            new[] { "A15", "QyPMList", "设计人员资料表", "PMName" },
            new[] { "A16", "QyPMList", "设计人员资料表", "PMName" },
            new[] { "A17", "QyZiZhiList", "企业资质证书", "MC" },
            new[] { "A18", "QyRenYuanZiZhiList", "人员资质证书", "MC" },
        };

        public TBContext TBContext { get; set; }

        static string[] KindByCode(string CLBM)
        {
            foreach (string[] k in Kinds)
            {
                if (k[0] == CLBM) return k;
            }
            return null;
        }

        static string[] KindByTable(string TableName)
        {
            foreach (string[] k in Kinds)
            {
                if (string.Equals(k[1], TableName, StringComparison.OrdinalIgnoreCase)) return k;
            }
            return null;
        }

        /// <summary>Name column of a credential table; "" for an unknown table.</summary>
        public string GetMainInfoField(string tableName)
        {
            string[] k = KindByTable(tableName);
            return k == null ? "" : k[3];
        }

        /// <summary>Credential table of a material code; "" for an unknown code.</summary>
        public string GetTableNameByCLBM(string CLBM)
        {
            string[] k = KindByCode(CLBM);
            return k == null ? "" : k[1];
        }

        /// <summary>Material code of a credential table (the first code of a shared table); "" when unknown.</summary>
        public string GetCLBMByTableName(string TableName)
        {
            string[] k = KindByTable(TableName);
            return k == null ? "" : k[0];
        }

        static void AddColumns(DataGridView dgBasicInfo, string[] kind)
        {
            DataGridViewCheckBoxColumn choose = new DataGridViewCheckBoxColumn();
            choose.DataPropertyName = "IsChoose";
            choose.HeaderText = "选择";
            choose.Width = 50;
            dgBasicInfo.Columns.Add(choose);
            if (kind == null)
            {
                return;
            }
            DataGridViewTextBoxColumn name = new DataGridViewTextBoxColumn();
            name.DataPropertyName = kind[3];
            name.HeaderText = "名称";
            name.ReadOnly = true;
            name.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgBasicInfo.Columns.Add(name);
        }

        static string Detail(string title)
        {
            return "您已提交到企业诚信库的【" + title + "明细】如下";
        }

        /// <summary>The grid of a material code: its table, titles and the choose and name columns (added to the grid's columns).</summary>
        public virtual void InitGrid(string CLBM, out string TableName, DataGridView dgBasicInfo, out string Title, out string DetailTitle, bool IsBlockChain = false)
        {
            string[] kind = KindByCode(CLBM);
            AddColumns(dgBasicInfo, kind);
            TableName = kind == null ? "" : kind[1];
            Title = kind == null ? "" : kind[2];
            DetailTitle = kind == null ? "" : Detail(kind[2]);
        }

        /// <summary>The grid of a credential code's table, without its block-chain records.</summary>
        public virtual void InitGrid(string CLBM, out string TableName, DataGridView dgBasicInfo, out string Title, out string DetailTitle)
        {
            InitGrid(CLBM, out TableName, dgBasicInfo, out Title, out DetailTitle, false);
        }

        /// <summary>The grid of a credential table (as InitGrid, from the table's side).</summary>
        public virtual void InitGrid2(out string CLBM, string TableName, DataGridView dgBasicInfo, out string Title, out string DetailTitle)
        {
            string[] kind = KindByTable(TableName);
            AddColumns(dgBasicInfo, kind);
            CLBM = kind == null ? "" : kind[0];
            Title = kind == null ? "" : kind[2];
            DetailTitle = kind == null ? "" : Detail(kind[2]);
        }

        /// <summary>Type and Fileid of the scan files (IsNode=2) of the chosen records of all credential tables.</summary>
        public virtual DataView GetAllScanFileID()
        {
            string[] tables = { "QyXinYongList", "QyPMList", "QyAQSCList", "QyXMManageList", "QyZCZJSList", "QyYeJiList", "QyCaiWuList", "QyXinYuList", "QySuSongList", "QyZaiJianXMList", "QyQiTaList", "QyZJLGCSList", "QyQtTBCLZMList" };
            string sql = "";
            foreach (string t in tables)
            {
                if (sql != "")
                {
                    sql += "\r\nUnion\r\n";
                }
                sql += "select t.Type,t.Fileid from " + t + " t, (SELECT Guid,Type from " + t + " where ischoose=true and isnode=1)b, (SELECT Guid from " + t
                    + " where ischoose=true and isnode=0)c where t.Guid=b.Guid and b.guid=c.guid and t.Type=b.Type and t.IsNode=2";
            }
            return TBContext.ProjectFileInfo.ExecuteDataView(sql);
        }

        /// <summary>
        /// The scan ids not yet under DownLoadPath (DownLoadPath\&lt;folder&gt;\&lt;Fileid&gt;.jpg), by folder
        /// (the type code without its last two characters); values are "id1,id2,".
        /// </summary>
        public Hashtable GetScanFileNeedDownload(string DownLoadPath, DataView dzjDV)
        {
            Hashtable result = new Hashtable();
            foreach (DataRowView row in dzjDV)
            {
                string type = row["Type"].ToString();
                string folder = type.Substring(0, type.Length - 2);
                if (!File.Exists(DownLoadPath + "\\" + folder + "\\" + row["Fileid"] + ".jpg"))
                {
                    result[folder] = (result.Contains(folder) ? result[folder].ToString() : "") + row["Fileid"] + ",";
                }
            }
            return result;
        }

        /// <summary>True when the machine is online and the platform's WebService answers GetHyScanFileOnServer.</summary>
        public bool CheckCanDonloadPackage()
        {
            try
            {
                int state = 0;
                if (!ComFunction.InternetGetConnectedState(ref state, 0))
                {
                    return false;
                }
                object service = null;
                object method = ComFunction.BeginInvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetHyScanFileOnServer", out service);
                return service != null && method != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Downloads the scan package of the ids in 256 KB pieces into DownLoadPath\&lt;Type&gt;.zip, unpacks it
        /// into DownLoadPath\&lt;Type&gt; and deletes the zip.
        /// </summary>
        public virtual void DownLoadPackage(string Ids, string Type, string DownLoadPath)
        {
            string url = TBContext.BasicDB.WebServiceIP;
            object info;
            try
            {
                info = ComFunction.InvokeWebService(url, "WebService", "GetHyScanFileOnServer", new object[] { Ids });
                if (info == null)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("系统暂且不支持下载扫描件", ex);
                throw new Exception("系统暂且不支持下载扫描件!");
            }
            string[] parts = info.ToString().Split('★');
            string fileId = parts[0];
            long size = long.Parse(parts[1]);
            const long block = 262144L;
            string zip = DownLoadPath + "\\" + Type + ".zip";
            using (FileStream fs = new FileStream(zip, FileMode.Create, FileAccess.Write))
            {
                for (long offset = 0; offset < size; offset += block)
                {
                    Application.DoEvents();
                    long length = Math.Min(block, size - offset);
                    byte[] bytes = (byte[])ComFunction.InvokeWebService(url, "WebService", "GetHyScanFileStepsByte", new object[] { fileId, length, offset });
                    fs.Write(bytes, 0, bytes.Length);
                }
            }
            ComFunction.InvokeWebService(url, "WebService", "HyScanFileDownFinish", new object[] { fileId });
            string target = DownLoadPath + "\\" + Type;
            DirectoryOpi.Exists(target, true);
            new ZipFile().UnZipFile(zip, target, "");
            FileOpi.Delete(zip);
        }
    }
}
