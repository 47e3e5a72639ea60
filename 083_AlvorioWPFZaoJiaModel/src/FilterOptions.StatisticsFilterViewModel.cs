// Own code written for the build: the saved tree choices of the statistics filter that 044's
// StatisticsFilterViewModel writes into FilterOptions and restores from it (no part holds them),
// written from that view model's uses.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// The tick state of a filter tree node. True/False are a node's saved tick; Posit, Normal and Test
    /// mark the kind of a component-number node (positive, normal, test). Values chosen, in that order.
    /// </summary>
    public enum enumCheckState
    {
        False,
        True,
        Posit,
        Normal,
        Test
    }

    /// <summary>A saved layer (dimension) choice under a group.</summary>
    public class FilterDimension
    {
        public string DisplayName { get; set; }
        public enumCheckState CheckState { get; set; }
        public string ParentGuid { get; set; }
    }

    /// <summary>A saved component choice: ComponentName holds the layer name, the component name and, for a
    /// number, the kind of its node.</summary>
    public class FilterComponent
    {
        public List<string> ComponentName { get; set; }
        public string ComponentBh { get; set; }
        public enumCheckState CheckState { get; set; }
        public string ParentGuid { get; set; }
        /// <summary>Whether the number is a positive one (shown with the 0-kind numbers).</summary>
        public bool PositState { get; set; }
        /// <summary>The number's kind: 0 positive, 1 normal, 2 test.</summary>
        public int SpecState { get; set; }
    }

    /// <summary>A saved component-number choice.</summary>
    public class FilterComponentBh : FilterComponent
    {
        public string Name { get; set; }
    }

    public partial class FilterOptions
    {
        /// <summary>The group node the choices were made under.</summary>
        public string tagGuid { get; set; }

        /// <summary>The workset name, as the statistics filter names it.</summary>
        public string WorkSetName
        {
            get { return WorksetName; }
            set { WorksetName = value; }
        }

        /// <summary>Whether to save to the workset, as the statistics filter names it.</summary>
        public bool SaveToWorkSet
        {
            get { return SaveToWorkset; }
            set { SaveToWorkset = value; }
        }

        public bool TreeFilterIsChecked { get; set; }
        public bool ListFilterIsChecked { get; set; }
        public List<FilterDimension> ListDimensions { get; set; }
        public List<FilterComponent> ListComponents { get; set; }
        public List<FilterComponentBh> ListComponentBhs { get; set; }
    }
}
