// The members of ThisAddIn that its code uses but the first commit lacks
// (the fields, and ThisAddIn_Startup, which InternalStartup attaches and which hooks the Word events
// the eventInterface_* handlers are written for). Written from the callers.
using System;
using System.Collections.Generic;
using Microsoft.Office.Tools;
using Word = Microsoft.Office.Interop.Word;

namespace ElteVik
{
    public sealed partial class ThisAddIn
    {
        /// <summary>The page part of the server address, set on DocumentOpen: the Java server's
        /// filecontent.action form or the ASP.NET server's FileContent.aspx form.</summary>
        internal string tmpParam = "";
        internal List<CustomTaskPane> BookmarkDisplayPanes;
        internal Microsoft.Office.Tools.Word.Bookmark currentBm;
        private FrmShowInfo frm;
        private frmSetField frmSet;
        private object missing;

        /// <summary>The server the open form came from (the part of Param before ';').</summary>
        internal static string ServerAddress
        {
            get { return Param.Split(';')[0]; }
        }

        /// <summary>The form ID of the open form (the part of Param after ';'), or "".</summary>
        internal static string FormID
        {
            get { return Param.Contains(";") ? Param.Split(';')[1] : ""; }
        }

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            BookmarkDisplayPanes = new List<CustomTaskPane>();
            Word.ApplicationEvents4_Event eventInterface = this.Application;
            eventInterface.DocumentOpen += new Word.ApplicationEvents4_DocumentOpenEventHandler(eventInterface_DocumentOpen);
            eventInterface.NewDocument += new Word.ApplicationEvents4_NewDocumentEventHandler(eventInterface_NewDocument);
            eventInterface.DocumentBeforeClose += new Word.ApplicationEvents4_DocumentBeforeCloseEventHandler(eventInterface_DocumentBeforeClose);
            eventInterface.DocumentBeforeSave += new Word.ApplicationEvents4_DocumentBeforeSaveEventHandler(eventInterface_DocumentBeforeSave);
            eventInterface.WindowActivate += new Word.ApplicationEvents4_WindowActivateEventHandler(eventInterface_WindowActivate);
        }
    }
}
