// Written for TorveRex.Bizlogic: ProjectFileInfo members for the technical part that the bid
// generation calls (020's, 029's, 035's GenTouBiaoFile, 022's BiaoShuManage, 061's PreviewBSFile).
// Written from those callers over the tables TechPDFFile (FileName, FileType, pdfFile: a file of the
// technical part as PDF) and TechTreeList (the chapters, ordered by ID, NodeDepth, the bound FileName).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>The PDF of the technical file FileName, written to the temp folder's Tech folder; "" when it has none.</summary>
        public virtual string GetTechPDFFile(string FileName)
        {
            DataView dv = ExecuteDataView("select pdfFile from TechPDFFile where FileName=@FileName", new { FileName });
            byte[] bytes = dv.Count == 0 ? null : dv[0]["pdfFile"] as byte[];
            if (bytes == null || bytes.Length == 0)
            {
                return "";
            }
            string dir = context.TemplateTmpPath + "Tech";
            Directory.CreateDirectory(dir);
            string name = Path.GetFileName(FileName);
            string path = Path.Combine(dir, name.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? name : name + ".pdf");
            File.WriteAllBytes(path, bytes);
            return path;
        }

        /// <summary>The technical chapters at the end of a branch (no deeper node follows) that have no file bound, joined by "、"; "" when all have one.</summary>
        public virtual string GetUnBandedTechNode()
        {
            DataView dv = ExecuteDataView("select * from TechTreeList order by ID");
            List<string> names = new List<string>();
            for (int i = 0; i < dv.Count; i++)
            {
                int depth = Convert.ToInt32(dv[i]["NodeDepth"]);
                bool leaf = i == dv.Count - 1 || Convert.ToInt32(dv[i + 1]["NodeDepth"]) <= depth;
                if (leaf && string.IsNullOrEmpty(Convert.ToString(dv[i]["FileName"])))
                {
                    names.Add(Convert.ToString(dv[i]["NodeName"]));
                }
            }
            return string.Join("、", names.ToArray());
        }
    }
}
