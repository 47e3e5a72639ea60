// Members of TorveRex.UI.WordShow.AttachmentImport (the node's attachment files) that 032's
// area form uses: the node the attachments belong to, the area's rule per file kind (BasicDB.AttachmentConfig:
// a JSON list of {FileFilter, FileSize}, the size in MB, 0 no limit; its form chosen, the callers read those two
// fields), and the node's attachments (table Attachment) shown in a grid. Written from that caller.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace TorveRex.UI.WordShow
{
    public partial class AttachmentImport
    {
        /// <summary>One kind of attachment the area takes: its extension (no dot) and its size limit in MB (0: none).</summary>
        public class AttachmentSetting
        {
            public string FileFilter { get; set; }
            public long FileSize { get; set; }
        }

        protected DataGridView dvAttachment;

        /// <summary>The node the attachments belong to (the node open in the form).</summary>
        protected string NodeName
        {
            get { return OpenNodeName ?? ""; }
        }

        /// <summary>The kinds of attachment the area takes; none listed when the setting is empty.</summary>
        protected List<AttachmentSetting> GetAttachmentConfig()
        {
            string config = TBContext.BasicDB.AttachmentConfig;
            return string.IsNullOrWhiteSpace(config) ? new List<AttachmentSetting>() : JsonConvert.DeserializeObject<List<AttachmentSetting>>(config);
        }

        /// <summary>Shows the node's attachments.</summary>
        protected void InitDvAttachment()
        {
            if (dvAttachment == null)
            {
                dvAttachment = new DataGridView { Name = "dvAttachment", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
                mainPanel.Controls.Add(dvAttachment);
                dvAttachment.BringToFront();
            }
            dvAttachment.DataSource = TBContext.ProjectFileInfo.ExecuteDataView("select FileName, FileSize, UpTime from Attachment where OpenNodeName=@OpenNodeName and FileCatalog=@FileCatalog and NodeName=@NodeName",
                new { OpenNodeName = NodeName, FileCatalog = FileCatalog ?? "", NodeName });
        }
    }
}
