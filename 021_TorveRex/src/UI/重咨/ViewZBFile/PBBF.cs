/*
 * Adapts the evaluation-method view. It restyles the tab controls and lists, puts one shared view
 * icon on five grid columns, and changes two attribute lookups. GetNodeAttribValue reads Remark
 * from the ReMark attribute and turns known PBBFCode values into display names.
 */
namespace TorveRex.UI.重咨.ViewZBFile
{
    using LorroLin.Properties;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using System.Xml;

    public class PBBF : LorroLin.ViewZBFile.PBBF
    {
        public PBBF()
        {
            // Styling must follow InitializeComponent, since it sets properties on the controls
            // created there.
            this.InitializeComponent();
            this.SetControlsDefault();
        }

        public void SetControlsDefault()
        {
            this.tabControl1.SetDefaultStyle();
            this.tabControl2.SetDefaultStyle();
            this.fbtkList.SetDefaultStyle();
            this.cbpslist.SetDefaultStyle();
            this.ecoxxps.SetDefaultStyle();
            this.jsbxxps.SetDefaultStyle();
            this.zhbfxxps.SetDefaultStyle();
            this.qtpfxxps.SetDefaultStyle();
            this.tabControl1.BackColor = Color.FromArgb(0xe3, 0xe3, 0xe5);
            this.tabControl2.BackColor = Color.FromArgb(0xe3, 0xe3, 0xe5);
            Image image = null;
            // The icon is looked up in three resource sets in turn, and a lookup that throws moves
            // on to the next. If all three fail, the columns get a null image. A set that returns
            // something other than an Image also gives null, without trying the next set.
            try
            {
                image = new ResourceManager("LorroLin.Properties.Resources", base.GetType().Assembly).GetObject("bigview") as Image;
            }
            catch
            {
                try
                {
                    image = new ResourceManager("RalroTec.Properties.Resources", base.GetType().Assembly).GetObject("bigview") as Image;
                }
                catch
                {
                    try
                    {
                        image = new ResourceManager("TorveRex.UI.DQEvnoLin.Properties.Resources", base.GetType().Assembly).GetObject("bigview") as Image;
                    }
                    catch
                    {
                    }
                }
            }
            this.Column1.Image = image;
            this.colView1.Image = image;
            this.Column2.Image = image;
            this.Column3.Image = image;
            this.Column4.Image = image;
        }

        protected override string GetNodeAttribValue(XmlNode node, string AttribName, string DefaultValue = "")
        {
            if (AttribName == "Remark")
            {
                // A request for Remark reads the attribute spelled ReMark instead.
                return base.GetNodeAttribValue(node, "ReMark", DefaultValue);
            }
            if (AttribName == "PBBFCode")
            {
                // Known codes become display names, with CQYBJPSZDJF and CQYBJPSZDJ both giving
                // the same name; any other code is returned unchanged.
                string nodeAttribValue = base.GetNodeAttribValue(node, AttribName, DefaultValue);
                if (nodeAttribValue == "CQJPSZDJF_WZ")
                {
                    return "经评审的最低投标价法(万州)";
                }
                if (nodeAttribValue == "CQZHPGF_WZ")
                {
                    return "综合评估法（万州）";
                }
                if (nodeAttribValue == "WZXJBF")
                {
                    return "信价比发（万州）";
                }
                if (nodeAttribValue == "JNXQZHPGF_WZ")
                {
                    return "江南新区综合评估法（万州）";
                }
                if (nodeAttribValue == "JNXQJPSZDJF_WZ")
                {
                    return "江南新区经评审的最低投标价法（万州）";
                }
                if (nodeAttribValue == "CQJPSZDJF_YB")
                {
                    return "经评审的最低价投标价法(渝北)";
                }
                if (nodeAttribValue == "CQZHPGF_YB")
                {
                    return "综合评估法（渝北）";
                }
                if (nodeAttribValue == "CQYBJPSZDJF")
                {
                    return "重庆渝北经评审的最低价投标价法";
                }
                if (nodeAttribValue == "CQYBJPSZDJ")
                {
                    return "重庆渝北经评审的最低价投标价法";
                }
                if (nodeAttribValue == "CQYBZHPGF")
                {
                    return "重庆渝北综合评估法";
                }
                return nodeAttribValue;
            }
            return base.GetNodeAttribValue(node, AttribName, DefaultValue);
        }
    }
}
