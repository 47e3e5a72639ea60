/*
 * Collection editor for Dui control collections, offering the built-in Dui control types plus any
 * DuiBaseControl types found in the current project's assemblies. Project types are found by
 * reflecting into an internal design-time assembly loader; if that lookup fails, only the built-in
 * list is offered. New items are created by type name and added to the designer's container, which
 * gives them a site and raises the added events the designers use to parent them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Design
{
    public class DuiControlCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// Static, so replacing the array changes the offered types for every editor instance.
        /// </summary>
        public static Type[] DropDownTypes { get { return dropDownTypes; } set { dropDownTypes = value; } }

        private static Type[] dropDownTypes = new Type[]{
                typeof(DuiBaseControl),
                typeof(DuiLabel),
                typeof(DuiButton),
                typeof(DuiPictureBox),
                typeof(DuiCheckBox),
                typeof(DuiRadioButton),
                typeof(DuiComboBox),
                typeof(DuiTextBox),
                typeof(DuiScrollBar),
                typeof(DuiProgressBar),
                typeof(DuiPie),
                typeof(DuiTrackBar),
                typeof(DuiListBox),
                typeof(DuiGraphics),
                typeof(DuiHtmlLabel),
                typeof(DuiIcon),
                typeof(DuiBrowser),
                typeof(DuiMiniBlink),
                typeof(DuiGridList),
                typeof(Dui2DChart),
                typeof(DuiTreeView),
                typeof(DuiDateTimePicker),
            };

        public DuiControlCollectionEditor(Type type)
            : base(type)
        {

        }

        /// <summary>
        /// Lets several items in the editor's list be selected at once.
        /// </summary>
        protected override bool CanSelectMultipleInstances()
        {
            return true;
        }

        protected override Type[] CreateNewItemTypes()
        {
            // Resolves an internal type from the assembly that defines
            // IComponentDesignerDebugService; when it is absent, the built-in list is returned
            // unchanged.
            var type = typeof(IComponentDesignerDebugService).Assembly.GetType("System.ComponentModel.Design.IDesignTimeAssemblyLoader");
            if (type != null)
            {
                try
                {
                    var list = new List<Type>();
                    var loader = this.GetService(type);
                    // Reads the loader's private project-entry list by reflection; a missing
                    // service or field raises an exception that the catch below turns into a
                    // message box and a fallback to the built-in list.
                    var projectEntries = (IList)loader.GetType().GetField("_projectEntries", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(loader);
                    foreach (var entry in projectEntries)
                    {
                        var entryType = entry.GetType();
                        string key = entryType.GetProperty("ShortName", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(entry, null).ToString();
                        // The DSkin assemblies are skipped because their Dui types already come
                        // from dropDownTypes.
                        if (key == "DSkin" || key == "DSkin.Design")
                            continue;
                        var types = ((Assembly)entryType.GetProperty("Assembly", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(entry, null)).GetTypes();
                        var baseType = typeof(DuiBaseControl);
                        // Takes every type assignable to DuiBaseControl, including DuiBaseControl
                        // itself if present, and the built-in list is appended after them.
                        list.AddRange(types.Where(v => baseType.IsAssignableFrom(v)));
                    }
                    list.AddRange(dropDownTypes);
                    return list.ToArray();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            return dropDownTypes;
        }

        protected override object CreateInstance(Type itemType)
        {
            var designerHost = (IDesignerHost)this.GetService(typeof(IDesignerHost));
            // Uses the type's parameterless constructor by full name; the cast throws for any type
            // not deriving from DuiBaseControl.
            var obj2 = (DuiBaseControl)itemType.Assembly.CreateInstance(itemType.FullName);
            if (designerHost != null)
            {
                // Label-derived types other than buttons, icons and progress bars get AutoSize and
                // placeholder text so the new item is visible at once.
                if (obj2 is DuiLabel && !(obj2 is DuiButton) && !(obj2 is DuiIcon) && !(obj2 is DuiProgressBar))
                {
                    obj2.AutoSize = true;
                    (obj2 as DuiLabel).Text = "Dui设计模式";
                }
                // Adding to the container gives the control a site, which the designers'
                // FindControl requires before a control can be clicked.
                designerHost.Container.Add(obj2);
            }
            return obj2;
        }
    }
}
