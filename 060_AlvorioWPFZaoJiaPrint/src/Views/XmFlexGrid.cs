/*
 * Extends C1FlexGrid so that each bound item picks its row class from a RowType property. Items
 * where RowType is "3" get an OwnerTempRow, and all other RowType values get an OwnerDataRow.
 * Either way the item is stored in the row's Data. Items without a RowType property fall through
 * to the base grid's normal row.
 */
using ActiproSoftware.Windows.Controls.Docking;
using C1.WPF.FlexGrid;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    public class XmFlexGrid : C1FlexGrid
    {
        public XmFlexGrid()
        {
        }

        //重写绑定
        protected override Row CreateBoundRow(object dataItem)
        {
            // The lookup uses the item's runtime type and finds only a public instance property.
            // Any property type works because the value is compared as text.
            System.Reflection.PropertyInfo myPropertyInfo = dataItem.GetType().GetProperty("RowType");
            if (myPropertyInfo != null)//添加自定义的数据行
            {
                // A RowType of null throws here. An int value 3 becomes "3" and selects the
                // OwnerTempRow case.
                string strIsMainRow = myPropertyInfo.GetValue(dataItem, null).ToString();
                // The cases "0", "1", "2" and any unlisted value all build the same OwnerDataRow;
                // only "3" builds a different row class.
                switch (strIsMainRow)
                {
                    case "0"://主行
                        OwnerDataRow myMainDataRow = new OwnerDataRow();
                        myMainDataRow.Data = dataItem;
                        return myMainDataRow;
                    case "1":  //子行
                        OwnerDataRow myChildDataRow = new OwnerDataRow();
                        myChildDataRow.Data = dataItem;
                        return myChildDataRow;
                    case "2"://自定义子行,用户能自己添加的行
                        OwnerDataRow myChildDataRow2 = new OwnerDataRow();
                        myChildDataRow2.Data = dataItem;
                        return myChildDataRow2;
                    case "3"://自定义横框
                        OwnerTempRow myTempRow = new OwnerTempRow();
                        myTempRow.Data = dataItem;
                        return myTempRow;
                    default:
                        OwnerDataRow myMainDataRow1 = new OwnerDataRow();
                        myMainDataRow1.Data = dataItem;
                        return myMainDataRow1;
                }
            }
            // Reached only when the item has no RowType property.
            return base.CreateBoundRow(dataItem);
        }
    }

}
