// Written for TorveRex.Bizlogic: the members of ProjectFileInfo.HisCopyFile.cs's AddTextToHtlm whose
// declarations were lost with the rest of its fragment. Written from that method and from
// 052's LocalZiLiaoSelector, which loads a node's page the same way (the page body's "table" and
// "tblwhere" attributes name the member table and its condition).
using System;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        WebBrowser webBrowser;
        /// <summary>The member table the loaded page names (its body's "table").</summary>
        string TableName = "";
        /// <summary>The page's condition on TableName (its body's "tblwhere", led by a space).</summary>
        string tblwhere = "";
        bool isLoadComplete;

        /// <summary>The node's stored document copied into the folder tmpFile (as guid plus its extension) when
        /// it is a Word document, else the node's html page (GetHTMLPath).</summary>
        string GetDocOrHtmlPath(string tmpFile, string guid, string RealName, string FileCatalog)
        {
            string stored = GetFile(RealName, FileCatalog, "0", true, 0);
            if (!string.IsNullOrEmpty(stored) && File.Exists(stored) && (stored.EndsWith(".doc") || stored.EndsWith(".docx")))
            {
                Directory.CreateDirectory(tmpFile);
                string path = Path.Combine(tmpFile, guid + Path.GetExtension(stored));
                File.Copy(stored, path, true);
                return path;
            }
            return GetHTMLPath(tmpFile, RealName, guid, FileCatalog);
        }

        /// <summary>Reads the loaded page's table and condition, then releases AddTextToHtlm's wait.</summary>
        void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            isLoadComplete = false;
            if (e.Url.ToString() != webBrowser.Url.ToString())
            {
                isLoadComplete = true;
                return;
            }
            if (webBrowser.ReadyState != WebBrowserReadyState.Complete) return;
            try
            {
                TableName = webBrowser.Document.Body.GetAttribute("table");
                if (string.IsNullOrEmpty(TableName))
                {
                    return;
                }
                tblwhere = webBrowser.Document.Body.GetAttribute("tblwhere");
                if (!string.IsNullOrEmpty(tblwhere))
                {
                    tblwhere = " " + tblwhere;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("配置模板中查找Table值出错！", ex);
            }
            finally
            {
                isLoadComplete = true;
            }
        }
    }
}
