/*
 * Carries header text and a WPF Visibility for five numbered entries as plain auto-properties;
 * after the empty constructor each header is null and each Visibility is Visible, the enum's
 * default.
 */
using Alvorio.WPF.ZaoJia.Model;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    public class MenuPbMc : ModelBase
    {
        public string cmPbMcOneHeader { get; set; }
        public string cmPbMcTwoHeader { get; set; }
        public string cmPbMcThreeHeader { get; set; }
        public string cmPbMcFourHeader { get; set; }
        public string cmPbMcFiveHeader { get; set; }
        public Visibility cmPbMcOneVisibility { get; set; }
        public Visibility cmPbMcTwoVisibility { get; set; }
        public Visibility cmPbMcThreeVisibility { get; set; }
        public Visibility cmPbMcFourVisibility { get; set; }
        public Visibility cmPbMcFiveVisibility { get; set; }

        public MenuPbMc()
        {
        }
    }
}
