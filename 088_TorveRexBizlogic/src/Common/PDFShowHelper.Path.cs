// Written for TorveRex.Bizlogic.Common: PDFShowHelper.SwitchPath, with which the signing forms
// (023's SignfrmViewPDF, 052's and 088's smart signing) pass a file to the embedded viewer and take the
// viewer's file back. Written from those callers: the viewer loads files by the local service's
// address (TBContext.PDFBaseUrl) under the program folder.
using System;
using System.IO;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Common
{
    public partial class PDFShowHelper
    {
        /// <summary>
        /// menu true: the viewer's address of a local file under the program folder (PDFBaseUrl + its
        /// relative path, with '/'); menu false: the local file of such an address. Anything else
        /// is returned as it is.
        /// </summary>
        public virtual string SwitchPath(string path, bool menu)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }
            string root = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
            string baseUrl = TBContext.Instance == null ? null : TBContext.Instance.PDFBaseUrl;
            if (string.IsNullOrEmpty(baseUrl))
            {
                return path;
            }
            baseUrl = baseUrl.TrimEnd('/') + "/";
            if (menu)
            {
                string full = Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
                if (!full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                {
                    return path;
                }
                return baseUrl + Uri.EscapeUriString(full.Substring(root.Length + 1).Replace(Path.DirectorySeparatorChar, '/'));
            }
            if (!path.StartsWith(baseUrl, StringComparison.OrdinalIgnoreCase))
            {
                return path;
            }
            return Path.Combine(root, Uri.UnescapeDataString(path.Substring(baseUrl.Length)).Replace('/', Path.DirectorySeparatorChar));
        }
    }
}
