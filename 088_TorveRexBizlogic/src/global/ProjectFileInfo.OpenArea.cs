// Written for TorveRex.Bizlogic: ProjectFileInfo members the area plug-ins' project opening
// calls (024's, 029's and 031's ProjectFileInfo) and their bid summary forms save through (023's and
// 034's TBYLBFrm). Written from those callers: the project's code and
// the tenderer's names read again from the saved PBZB.xml; a saved library table whose files are held
// inline (column "bin") unpacked into its library folder.
using System;
using System.Data;
using System.IO;
using System.Xml;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>
        /// Reads the project code (XiangMuBM), the owner (JianSheDW) and the agent (ZhaoBiaoDL) from
        /// the project's PBZB.xml into the current project; values the file lacks stay as they are.
        /// </summary>
        public virtual void GetXiangMuBMFromPBZB()
        {
            string pbzb = PbzbPath;
            if (m_currentProject == null || string.IsNullOrEmpty(pbzb) || !File.Exists(pbzb))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(pbzb);
            XmlNode root = doc.SelectSingleNode("/XiangMuInfo");
            if (root == null)
            {
                return;
            }
            string value;
            if (!string.IsNullOrEmpty(value = root.Attributes["XiangMuBM"]?.Value)) m_currentProject.XiangMuBM = value;
            if (!string.IsNullOrEmpty(value = root.Attributes["JianSheDW"]?.Value)) m_currentProject.JSDW = value;
            if (!string.IsNullOrEmpty(value = root.Attributes["ZhaoBiaoDL"]?.Value)) m_currentProject.ZBDL = value;
        }

        /// <summary>
        /// The library table saved in filePath (a DataTable XML whose files are held inline in the
        /// column "bin"), with each row's file written into the folder kuPath and the column "bin"
        /// replaced by the column "FilePath" (the file written). A row's file is named by its column
        /// "FileName" (or "Name") when it has one, else by its row number (names chosen: no caller
        /// names the columns).
        /// </summary>
        public DataTable GetLHTTable(string kuPath, string filePath)
        {
            DataTable dt = new DataTable();
            dt.ReadXml(filePath);
            Directory.CreateDirectory(kuPath);
            string nameColumn = dt.Columns.Contains("FileName") ? "FileName" : (dt.Columns.Contains("Name") ? "Name" : null);
            dt.Columns.Add("FilePath", typeof(string));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                byte[] bin = row["bin"] as byte[];
                if (bin == null && row["bin"] is string text && text.Length > 0)
                {
                    bin = Convert.FromBase64String(text);
                }
                if (bin == null)
                {
                    continue;
                }
                string name = nameColumn == null ? "" : Path.GetFileName(Convert.ToString(row[nameColumn]));
                string target = Path.Combine(kuPath, string.IsNullOrEmpty(name) ? i.ToString() : name);
                File.WriteAllBytes(target, bin);
                row["FilePath"] = target;
            }
            dt.Columns.Remove("bin");
            return dt;
        }

        /// <summary>Saves the value of one row (ID) of the bid summary table TBYiLanBiao.</summary>
        public virtual void UpdateTBYiLanBiao(int ID, string Value)
        {
            ExecuteNonQuery("update TBYiLanBiao set Value=@Value where ID=@ID", new { Value, ID });
        }
    }
}
