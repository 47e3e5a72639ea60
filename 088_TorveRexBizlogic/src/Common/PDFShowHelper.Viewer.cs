// Written for TorveRex.Bizlogic.Common: the base PDFShowHelper's commands to the embedded H5
// viewer (the page's epTools object, as GetInitCmd configures it), which 061's SZYQFileShowCtl, 088's
// PreSmartSignShowCtl and the area helpers (033's overrides) call. Written from those callers: each
// member gives the plain script the caller runs in the page. epTools.closeFile() and
// epTools.GotoBookMarkByBookMarkName('n') are the calls the callers make themselves; the names of
// openFile, getSignCount and hideSignButton were chosen (the viewer page is not in the sources).
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Common
{
    /// <summary>The keyword kinds of GetKeyWordByType (1 the company seal, 2 the legal person's signature).</summary>
    public enum KeywordType
    {
        SealKeyword = 1,
        FarenKeyword = 2
    }

    public partial class PDFShowHelper
    {
        /// <summary>The document kind the viewer shows ("1" PDF, as SZYQFileShowCtl.FileType).</summary>
        public string FileType { get; set; } = "1";

        /// <summary>The viewer type number of the showing control (EpDocShowCtl.ControlType).</summary>
        public string ControlType { get; set; } = "";

        /// <summary>Records the document kind and viewer type that the showing control uses now.</summary>
        public virtual void SetCtlType(string fileType, string controlType)
        {
            FileType = fileType;
            ControlType = controlType;
        }

        public List<string> GetKeyWordByType(KeywordType type)
        {
            return GetKeyWordByType((int)type);
        }

        /// <summary>Opens the file in the viewer (by the local service's address where SwitchPath gives one).</summary>
        public virtual string GetOpenFileCmd(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return "";
            }
            return "epTools.openFile(" + HttpUtility.JavaScriptStringEncode(SwitchPath(filePath, true), true) + ");";
        }

        /// <summary>A script whose value is the number of seals in the file the viewer holds.</summary>
        public virtual string GetSignCountJS(string pdffilepath)
        {
            return "epTools.getSignCount(" + HttpUtility.JavaScriptStringEncode(SwitchPath(pdffilepath, true), true) + ");";
        }

        /// <summary>Hides the viewer's sign button (view modes that do not sign).</summary>
        public virtual string HideSignButton()
        {
            return "epTools.hideSignButton();";
        }

        /// <summary>
        /// Whether the control must run its set-up (config and open) again after the viewer reports a
        /// file opened. The H5 viewer calls the control's onInit itself when its page has loaded: false.
        /// </summary>
        public virtual bool IsOnInit()
        {
            return false;
        }

        /// <summary>Closes the file the viewer shows.</summary>
        public virtual string CloseFile()
        {
            return "epTools.closeFile();";
        }

        /// <summary>
        /// A script whose value is the page the viewer shows. The H5 viewer reports no scroll position
        /// (SZYQFileShowCtl.GetVScrollLocation answers 1 for it): the value is 1.
        /// </summary>
        public virtual string GetVScrollLocationCmd()
        {
            return "1;";
        }

        /// <summary>Moves the viewer to the page (by its bookmark name, as SZYQFileShowCtl.GoToPagePos does).</summary>
        public virtual string GoToPagePosCmd(int index)
        {
            return "epTools.GotoBookMarkByBookMarkName('" + index + "')";
        }

        /// <summary>
        /// The query added to the viewer page's address (BasicDB.ViewHtmlURL). The H5 viewer opens its
        /// file by GetOpenFileCmd: none.
        /// </summary>
        public virtual string GetViewHtmlParams(Dictionary<string, string> dic)
        {
            return "";
        }

        /// <summary>
        /// Whether the file lies in the tool's working folder (TBContext.TempPath, where the project's
        /// own files are unpacked); the signing window copies any other file before showing it, so that
        /// the user's original is not changed.
        /// </summary>
        public virtual bool IsInWorkSpace(string path)
        {
            if (string.IsNullOrEmpty(path) || TBContext.Instance == null || string.IsNullOrEmpty(TBContext.Instance.TempPath))
            {
                return false;
            }
            string root = Path.GetFullPath(TBContext.Instance.TempPath.Replace('\\', Path.DirectorySeparatorChar)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
