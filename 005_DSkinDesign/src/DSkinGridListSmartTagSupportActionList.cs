/*
 * Builds the smart-tag panel for a DSkinGridList in the designer. The panel binds to the public
 * properties of this class by name. Each one reads straight from the control and writes back
 * through the control's PropertyDescriptor, so the designer's change tracking sees the edit.
 * GetSortedActionItems builds the panel and fills in the column count, row count and location at
 * the moment it runs. It also adds a command that toggles docking. Every property item name must
 * match a member of this class, and every descriptor lookup must match a property of the control.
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

namespace DSkin.Design
{
    public class DSkinGridListSmartTagSupportActionList : System.ComponentModel.Design.DesignerActionList
    {
        private DSkin.Controls.DSkinGridList control = null;
        private System.ComponentModel.Design.DesignerActionUIService designerActionUISvc = null;

        public DSkinGridListSmartTagSupportActionList(System.ComponentModel.IComponent component)
            : base(component)
        {
            // Members below assume the component is a DSkinGridList; for any other component the
            // as-cast leaves control null.
            this.control = component as DSkin.Controls.DSkinGridList;

            this.designerActionUISvc = GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
        }

        /// <summary>
        /// Looks the name up in the control's property collection; a missing name raises
        /// ArgumentException with that name as its parameter name.
        /// </summary>
        PropertyDescriptor GetPropertyByName(String propName)
        {
            PropertyDescriptor prop = TypeDescriptor.GetProperties(this.control)[propName];
            if (null == prop)
                throw new ArgumentException("property not found!", propName);
            else
                return prop;
        }

        /// <summary>
        /// Has only a getter, so edits made from the panel change the control's own collection
        /// object rather than replacing it.
        /// </summary>
        [Description("Rows集合")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public Collection<DSkinGridListRow> Rows
        {
            get
            {
                return this.control.Rows;
            }
        }

        [Description("Columns列集合")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public Collection<DSkinGridListColumn> Columns
        {
            get
            {                
                return this.control.Columns;
            }
        }


        [DefaultValue(null)]
        [Category("数据"), RefreshProperties(RefreshProperties.Repaint),
            AttributeProvider(typeof(IListSource))]
        public object DataSource
        {
            get
            {
                return this.control.DataSource;
            }
            set
            {
                GetPropertyByName("DataSource").SetValue(this.control, value);
            }
        }

        public int ColumnHeight
        {
            get
            {
                return this.control.ColumnHeight;
            }
            set
            {
                GetPropertyByName("ColumnHeight").SetValue(this.control, value);
            }
        }

        public Color GridLineColor
        {
            get
            {
                return this.control.GridLineColor;
            }
            set
            {
                GetPropertyByName("GridLineColor").SetValue(this.control, value);
            }
        }

        /// <summary>
        /// Toggles between Fill and None: a control docked Fill becomes undocked, and any other
        /// dock style, such as Top, becomes Fill.
        /// </summary>
        public void SetDcok()
        {            
            if (this.control.Dock == DockStyle.Fill)
            {                
                GetPropertyByName("Dock").SetValue(this.control, DockStyle.None);                
            }
            else
            {
                GetPropertyByName("Dock").SetValue(this.control, DockStyle.Fill);                
            }
        }

        public DockStyle Dock
        {
            get { return ((Control)control).Dock; }
            set { GetPropertyByName("Dock").SetValue(this.control, value); }
        }

        /// <summary>
        /// The first argument of each property item must equal a property name of this class, and
        /// the third groups it under a category. The text items are snapshots taken when this
        /// method runs, so a count shown here does not follow later edits on its own.
        /// </summary>
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            DesignerActionItemCollection col = new DesignerActionItemCollection();
            col.Add(new DesignerActionHeaderItem("数据源"));
            col.Add(new DesignerActionPropertyItem("DataSource", "绑定数据源", "数据"));
            col.Add(new DesignerActionHeaderItem("Columns列集合"));
            col.Add(new DesignerActionPropertyItem("Columns", "列表中的Column列表项", "列列集合"));
            col.Add(new DesignerActionHeaderItem("Rows行集合"));
            col.Add(new DesignerActionPropertyItem("Rows", "列表中的Rows行集合", "行集合"));
            col.Add(new DesignerActionHeaderItem("DSkin美化属性"));
            col.Add(new DesignerActionPropertyItem("ColumnHeight", "列高", "DSkinGridList"));
            col.Add(new DesignerActionPropertyItem("GridLineColor", "设置网格颜色", "DSkinGridList"));
            col.Add(new DesignerActionPropertyItem("Dock", "Dock", "DSkinGridList"));
            col.Add(new DesignerActionHeaderItem("控件信息"));            
            StringBuilder sb = new StringBuilder("当前列数: ");
            sb.Append(this.control.Columns.Count);
            col.Add(new DesignerActionTextItem(sb.ToString(), "Information"));
            StringBuilder sb2 = new StringBuilder("总项数: ");
            sb2.Append(this.control.Rows.Count);
            col.Add(new DesignerActionTextItem(sb2.ToString(), "Information"));
            StringBuilder sb1 = new StringBuilder("位置: ");
            sb1.Append(((Control)this.Component).Location);
            col.Add(new DesignerActionTextItem(sb1.ToString(), "Information"));
            // The member name string must match SetDcok exactly, since the panel invokes the
            // method by that name.
            col.Add(new DesignerActionMethodItem(this, "SetDcok", "在父容器中停靠", "Control"));
            return col;
        }
    } 
}
