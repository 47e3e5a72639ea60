// Own code of LorroLin written for the build: the tool-strip entries of the tender-file view that 034's frmViewZBFile hides
// when the tender has no technical tree: the technical-part export button and its separator. Written from
// that caller; the export itself is the area view's (toolbtnExpTech_Click).
using System;
using System.Windows.Forms;

namespace LorroLin
{
    public partial class frmViewZBFile
    {
        ToolStripButton expTech;
        ToolStripSeparator separator3;

        protected ToolStripButton toolbtnExpTech
        {
            get
            {
                if (expTech == null)
                {
                    separator3 = new ToolStripSeparator { Name = "toolStripSeparator3" };
                    expTech = new ToolStripButton("导出技术标") { Name = "toolbtnExpTech" };
                    expTech.Click += (s, e) => toolbtnExpTech_Click(s, e);
                    toolStrip1.Items.AddRange(new ToolStripItem[] { separator3, expTech });
                }
                return expTech;
            }
        }

        protected ToolStripSeparator toolStripSeparator3
        {
            get
            {
                return toolbtnExpTech == null ? null : separator3;
            }
        }

        protected virtual void toolbtnExpTech_Click(object sender, EventArgs e)
        {
        }
    }
}
