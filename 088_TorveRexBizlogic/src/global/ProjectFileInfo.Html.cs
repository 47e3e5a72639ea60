// Written for TorveRex.Bizlogic: the node page that the credential forms
// (052 ZDYZiLiaoInfo and LocalZiLiaoSelector, 061's forms) ask the project for. Written from those callers.
using System.IO;
using System.Text;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>
        /// The node's html page in the folder tmpFile: the page the project holds for RealName (its stored
        /// file), else an empty page; returns its path.
        /// </summary>
        public virtual string GetHTMLPath(string tmpFile, string RealName, string NodeType, string NodeCatalogy)
        {
            Directory.CreateDirectory(tmpFile);
            string path = Path.Combine(tmpFile, RealName + ".html");
            string stored = GetFile(RealName, NodeCatalogy, "0", true, 0);
            if (!string.IsNullOrEmpty(stored) && File.Exists(stored))
            {
                File.Copy(stored, path, true);
            }
            else
            {
                File.WriteAllText(path, "<html><body></body></html>", Encoding.UTF8);
            }
            return path;
        }
    }
}
