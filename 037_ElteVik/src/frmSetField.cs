/*
 * Edits the XML kept in the Tag of the Word bookmark named by BMName in the active document. On
 * load it parses that Tag and, when the first node is a Field element, fills the text boxes from
 * its RelateBMName and HideNeedContent attributes. Saving writes both text box values into this
 * bookmark's Tag and into the Tag of its paired bookmark.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Tools.Word;
using System.Xml;

namespace ElteVik
{
    public partial class frmSetField : Form
    {
        public frmSetField()
        {
            InitializeComponent();
        }

        private void frmSetField_Load(object sender, EventArgs e)
        {
            Document vstoDoc = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
            Bookmark curBookMark = (Bookmark)vstoDoc.Controls[BMName];
            if (curBookMark.Tag != null)
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.LoadXml(curBookMark.Tag.ToString());
                // Only the first child node is read, so the Tag's root element must come first in
                // the XML.
                XmlNode curNode = xdoc.ChildNodes[0];
                txtFieldInfo.Text = curBookMark.Tag.ToString();
                if (curNode.Name == "Field")
                {
                    txtRelateBMName.Text = curNode.Attributes["RelateBMName"].Value;
                    txtHideNeedContent.Text = curNode.Attributes["HideNeedContent"].Value;
                    txtFieldName.Text = curBookMark.Name;
                }
            }
        }


        /// <summary>
        /// Used as the key into the document's Controls by both handlers, so it must be set before
        /// the form loads.
        /// </summary>
        public string BMName { get; set; }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Document vstoDoc = Globals.Factory.GetVstoObject(Globals.ThisAddIn.Application.ActiveDocument);
            Bookmark curBookMark = (Bookmark)vstoDoc.Controls[BMName];
            Bookmark curOtherBookMark = null;
            // A bookmark with no Tag has nothing to update, so the save is abandoned.
            if (curBookMark.Tag == null)
            {
                return;
            }
            XmlDocument xdoc = new XmlDocument();
            xdoc.XmlResolver = null;
            xdoc.LoadXml(curBookMark.Tag.ToString());
            XmlElement curElem = (XmlElement)xdoc.ChildNodes[0];
            string xmlBMType = curElem.Attributes["Type"].Value;
            string bmName = curBookMark.Name;
            // The partner is found by swapping the first two characters of the name: a FieldBegin
            // bookmark "FB12" pairs with "FE12", and any other Type maps "FE12" back to "FB12".
            if (xmlBMType == "FieldBegin")
            {
                curOtherBookMark = (Bookmark)vstoDoc.Controls["FE" + bmName.Substring(2)];
            }
            else
            {
                curOtherBookMark = (Bookmark)vstoDoc.Controls["FB" + bmName.Substring(2)];
            }
            XmlDocument xdoc2 = new XmlDocument();
            xdoc2.XmlResolver = null;
            xdoc2.LoadXml(curOtherBookMark.Tag.ToString());
            XmlElement curElem2 = (XmlElement)xdoc2.ChildNodes[0];
            curElem.SetAttribute("RelateBMName", txtRelateBMName.Text);
            curElem.SetAttribute("HideNeedContent", txtHideNeedContent.Text);
            curElem2.SetAttribute("RelateBMName", txtRelateBMName.Text);
            curElem2.SetAttribute("HideNeedContent", txtHideNeedContent.Text);
            // Both Tags are replaced with the whole serialized XML, so other attributes such as
            // Type are kept.
            curBookMark.Tag = xdoc.InnerXml;
            curOtherBookMark.Tag = xdoc2.InnerXml;
            txtFieldInfo.Text = xdoc.InnerXml;
            MessageBox.Show("保存成功！");

        }
    }
}
