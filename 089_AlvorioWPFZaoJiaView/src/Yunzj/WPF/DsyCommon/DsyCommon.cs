// Own code written for the build: the material-library helpers of namespace Yunzj.WPF.DsyCommon that
// AddToMyClkView calls (the condition row holding the materials picked, the library grid's class filter and
// adding a material, a message box); no part holds them. Written from that caller.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;

namespace Yunzj.WPF.DsyCommon
{
    /// <summary>The condition row the user fills with materials: its Tag holds their codes (a List&lt;string&gt;).</summary>
    public class ConditionRowPanel : ContentControl
    {
        public FrameworkElement ConditionRow
        {
            get { return Content as FrameworkElement; }
            set { Content = value; }
        }

        /// <summary>Empties the condition row.</summary>
        public void ResetConditionRow()
        {
            ConditionRow = null;
        }
    }

    public static class MyMessageBox
    {
        public static MessageBoxResult Show(string text)
        {
            return MessageBox.Show(text);
        }
    }

    public static class MaterialGridExtensions
    {
        /// <summary>Shows only the materials of one library class: a row's Tag holds its class guid.</summary>
        public static void ShowSelectByCLBLClassGuid(this C1FlexGrid grid, string classGuid)
        {
            foreach (Row row in grid.Rows)
                row.Visible = (row.Tag as string) == classGuid;
        }

        /// <summary>Adds the material `code` to the grid's library once (the action names what asks for it).</summary>
        public static void JCRcjAndYcRcj(this C1FlexGrid grid, string action, string code, object arg)
        {
            if (grid.Rows.Any(r => r.DataItem as string == code))
                return;
            grid.Rows.Add(new Row { DataItem = code });
        }
    }
}
