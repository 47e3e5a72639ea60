/*
 * Smart-tag panel for a DSkinTreeView that shows a Nodes entry for editing the node collection,
 * then read-only lines with the control's location and size. Nodes reads the control directly and
 * writes through the control's PropertyDescriptor, so the designer records the change.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using DSkin.Controls;
using System.Windows.Forms;
using System.Drawing;
using DSkin.Common;
using System.Drawing.Design;
using DSkin;
using DSkin.DirectUI;

namespace DSkin.Design
{
    class DSkinTreeView_SmartTagSupportActionList : System.ComponentModel.Design.DesignerActionList
    {
        private DSkin.Controls.DSkinTreeView control = null;
        private System.ComponentModel.Design.DesignerActionUIService designerActionUISvc = null;


        public DSkinTreeView_SmartTagSupportActionList(System.ComponentModel.IComponent component)
            : base(component)
        {
            // Members below assume a DSkinTreeView; for any other component the as-cast leaves
            // control null.
            this.control = component as DSkin.Controls.DSkinTreeView;

            this.designerActionUISvc = GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
        }

        /// <summary>
        /// Returns the named descriptor of the control; an unknown name raises ArgumentException
        /// carrying that name.
        /// </summary>
        PropertyDescriptor GetPropertyByName(String propName)
        {
            PropertyDescriptor prop = TypeDescriptor.GetProperties(this.control)[propName];
            if (null == prop)
                throw new ArgumentException("property not found!", propName);
            else
                return prop;
        }

        [Description("Nodes项集合")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public Collection<DSkinTreeViewNode> Nodes
        {
            get
            {
                return this.control.Nodes;
            }
            set
            {
                GetPropertyByName("Nodes").SetValue(this.control, value);
            }
        }

        public override DesignerActionItemCollection GetSortedActionItems()
        {
            DesignerActionItemCollection col = new DesignerActionItemCollection();
            col.Add(new DesignerActionHeaderItem("Nodes项集合"));
            // The first argument binds to this class's Nodes property by name; the fourth is the
            // description shown in the panel.
            col.Add(new DesignerActionPropertyItem("Nodes", "列表中的项", "Skin", "列表中的项，Nodes项集合"));
            // Location and size are captured when the panel is built, not kept live.
            StringBuilder sb1 = new StringBuilder("位置: ");
            sb1.Append(((Control)this.Component).Location);
            StringBuilder sb2 = new StringBuilder("大小: ");
            sb2.Append(((Control)this.Component).Size);
            col.Add(new DesignerActionTextItem(sb1.ToString(), "Information"));
            col.Add(new DesignerActionTextItem(sb2.ToString(), "Information"));
            return col;
        }
    } 
}
