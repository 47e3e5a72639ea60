/*
 * Builds the smart-tag panel for a DSkinListBox in the designer. It shows an Items entry that
 * opens the DirectUI control collection, followed by read-only lines with the control's location
 * and size. The panel finds Items by the name given in the property item.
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
    class DSkinListbox_SmartTagSupportActionList : System.ComponentModel.Design.DesignerActionList
    {
        private DSkin.Controls.DSkinListBox control = null;
        private System.ComponentModel.Design.DesignerActionUIService designerActionUISvc = null;

        public DSkinListbox_SmartTagSupportActionList(System.ComponentModel.IComponent component)
            : base(component){
                // Members below assume the component is a DSkinListBox; for any other component
                // the as-cast leaves control null.
                this.control = component as DSkin.Controls.DSkinListBox;
                this.designerActionUISvc = GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
        }

        /// <summary>
        /// Fetches the named descriptor from the control; a missing name raises ArgumentException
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

        [Description("DirectUI控件集合")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public DuiControlCollection Items
        {
            get
            {
                return this.control.Items;
            }
            set
            {
                // The setter looks up the "Items" property by name; the
                // lookup throws ArgumentException unless a property with that name exists.
                GetPropertyByName("Items").SetValue(this.control, value);
            }
        }
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            DesignerActionItemCollection col = new DesignerActionItemCollection();
            col.Add(new DesignerActionHeaderItem("DirectUI控件集合"));
            // The first argument names the Items property of this class; the last is the
            // description shown for it.
            col.Add(new DesignerActionPropertyItem("Items", "列表中的项", "Skin", "列表中的项，DirectUI控件集合"));
            // Location and size are read from the component when the panel is built, so they
            // reflect only that moment.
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
