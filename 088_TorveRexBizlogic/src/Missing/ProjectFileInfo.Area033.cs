// Missing own code of TorveRex.Bizlogic: ProjectFileInfo.GetFileByPBZB, which 033's HtmlShowForm calls.
// The member is declared in ProjectFileInfo.4.cs, which stays out for its other gaps (AddTextToHtlm's lost
// fragment); this piece repeats that declaration (and its path check) and is dropped when .4 comes in.
using System;
using System.Data;
using System.IO;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>The node's file as the tender's evaluation data (PBZB.xml) carries it, written to the save folder; "" when it has none.</summary>
        public virtual string GetFileByPBZB(string RealName, string FileCatalog)
        {
            DataView dataView = ZBFileInfo.CreateFormPBZB(context, PbzbPath).GetTBFileTender();
            dataView.RowFilter = "FileCatalog='" + FileCatalog?.Replace("'", "''") + "' and RealName='" + RealName?.Replace("'", "''") + "'";
            if (dataView.Count > 0)
            {
                byte[] array = dataView[0]["FileBase64"] as byte[];
                if (array != null && array.Length != 0)
                {
                    string text = Path.Combine(context.TemplateSavaPath, FileCatalog, RealName);
                    if (!IsPathUnderFolder(context.TemplateSavaPath, text))
                    {
                        return "";
                    }
                    File.WriteAllBytes(text, array);
                    if (!File.Exists(text))
                    {
                        return "";
                    }
                    return text;
                }
            }
            return "";
        }

        private static bool IsPathUnderFolder(string baseFolder, string filePath)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
