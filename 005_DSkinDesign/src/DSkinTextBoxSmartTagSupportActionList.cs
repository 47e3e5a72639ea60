/*
 * Smart-tag panel for a DSkinNewTextBox with a single Multiline checkbox, which reads the
 * control's value directly and writes it through the control's PropertyDescriptor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using DSkin.Controls;
using System.Windows.Forms;
using DSkin.Common;
using System.Drawing.Design;
using DSkin;

namespace DSkin.Design
{
    class DSkinTextBoxSmartTagSupportActionList:DesignerActionList
    {
        private DSkinNewTextBox control = null;
        DesignerActionUIService designerActionUISvc = null;

        public DSkinTextBoxSmartTagSupportActionList(IComponent component)
            : base(component)
        {
            // Members below assume the component is a DSkinNewTextBox; for any other component the
            // as-cast leaves control null.
            this.control = component as DSkinNewTextBox;

            this.designerActionUISvc = GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
        }

        /// <summary>
        /// Returns the named descriptor of the control; a missing name raises ArgumentException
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

        [Description("是否多行")]
        [DefaultValue(false)]
        public bool Multiline
        {
            get
            {
                return this.control.Multiline;
            }
            set
            {
                // This setter writes through a PropertyDescriptor, so the change goes
                // through the designer's change notification.
                GetPropertyByName("Multiline").SetValue(this.control, value);
            }
        }
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            // The item's first argument must equal the name of this class's Multiline property,
            // which the panel binds to by name.
            return new DesignerActionItemCollection()
            {
				new DesignerActionPropertyItem("Multiline", "多行Multiline", "DSkin","多行Multiline")
			};
        }
    }
}
