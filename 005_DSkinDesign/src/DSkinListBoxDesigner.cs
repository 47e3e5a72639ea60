/*
 * Designer for DSkinListBox that attaches a single smart-tag action list and listens for selection
 * changes on the design surface. Dispose detaches the handler that Initialize attached.
 */
using System;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using DSkin.Controls;
using DSkin;
using DSkin.DirectUI;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;

namespace DSkin.Design
{
    public class DSkinListBoxDesigner : System.Windows.Forms.Design.ControlDesigner
    {
        private DesignerActionListCollection actionLists;
        private DSkinListBox listbox;
        private ISelectionService selectionService;

        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Built once on first request and cached, so the panel reuses the same action list
                // for the designer's lifetime.
                if (actionLists == null)
                {
                    actionLists = new DesignerActionListCollection();
                    actionLists.Add(new DSkinListbox_SmartTagSupportActionList(this.Component));
                }
                return actionLists;
            }
        }

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // A component of any other type makes this cast throw InvalidCastException.
            listbox = (DSkinListBox)component;
            this.selectionService = this.GetService(typeof(ISelectionService)) as ISelectionService;
            selectionService.SelectionChanged += new EventHandler(selectionService_SelectionChanged);
        }

        void selectionService_SelectionChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (this.selectionService != null)
            {
                // Removing with a new delegate instance works because delegates for the same
                // method on the same target compare equal.
                this.selectionService.SelectionChanged -= new EventHandler(selectionService_SelectionChanged);
            }
            base.Dispose(disposing);
        }

        protected override void OnPaintAdornments(PaintEventArgs pe)
        {                       
            base.OnPaintAdornments(pe);            
        }
    }
}
