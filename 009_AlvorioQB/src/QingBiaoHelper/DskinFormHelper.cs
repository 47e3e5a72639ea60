// Written from its callers (QingBiaoCommonHelper.GetNew/OldQBListColumn; 081's
// CtrQBResult): makes the result grid's columns and shows a result page in the result tabs.
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;

namespace Alvorio.QB.QingBiaoHelper
{
    public class DskinFormHelper
    {
        public DSkinGridListColumn GetColumn(string name, string headerText, int width, Color borderColor, bool visible, string toolTip, bool enabledOrder)
        {
            DSkinGridListColumn column = new DSkinGridListColumn();
            column.DataPropertyName = name;
            column.Name = name;
            column.Width = width;
            column.Visible = visible;
            column.EnabledOrder = enabledOrder;
            column.Item.Text = headerText;
            column.Item.Borders.RightColor = borderColor;
            column.Item.Borders.RightWidth = 1;
            if (!string.IsNullOrEmpty(toolTip)) column.Item.ToolTip = toolTip;
            return column;
        }

        /// <summary>Shows the page: adds it to the tab control when it is not there yet, and selects it.</summary>
        public void InitPage(TabPage page, TabControl.TabPageCollection pages, TabControl tabControl)
        {
            if (!pages.Contains(page))
            {
                pages.Add(page);
            }
            tabControl.SelectedTab = page;
        }
    }
}
