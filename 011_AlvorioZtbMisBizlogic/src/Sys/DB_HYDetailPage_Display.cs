/*
 * Masks on a detail page the values of every field that the table structure flags with Bak1 equal
 * to 1. It reads the field list for the given table ID through TableStruct. It then looks for each
 * flagged field's Label inside the supplied container and replaces its text with asterisks, so the
 * stored value is not shown.
 */
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

using Alvorio.ZtbMis.Bizlogic;
using Alvorio.MisBizLogic2;
using Alvorio.MisBizLogic2.BL;
using Alvorio.MisBizLogic2.Entity;

using Alvorio.ZtbMis.Bizlogic.Common;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// 解决详细页面部分更不同情况下的显示问题
    /// </summary>
    public class DB_HYDetailPage_Display
    {
        /// <summary>
        /// 将Bak1为1的字段在详细页面中显示为******
        /// </summary>
        /// <param name="nTableID">表ID</param>
        /// <param name="tdContainer">字段控件所在的容器</param>
        public void HidInformationFromBak1(int nTableID, HtmlControl tdContainer)
        {
            // The field list is loaded even when the container is null; in that case the method
            // does nothing else.
            TableStruct tableStructBL = new TableStruct();
            List<Detail_Table_Struct> fieldList =
                tableStructBL.Select(nTableID).FindAll(delegate(Detail_Table_Struct x) { return x.Bak1 == 1; });
            if (tdContainer != null)
            {
                string strControlID = "";
                foreach (Detail_Table_Struct field in fieldList)
                {
                    strControlID = field.fieldName;
                    try
                    {
                        // Control IDs follow fieldName_tableID, so field Phone in table 12 is
                        // looked up as Phone_12. A control with that ID that is not a Label throws
                        // on the cast, and the empty catch skips it.
                        Label label = (Label)tdContainer.FindControl(strControlID + "_" + nTableID.ToString());
                        if (label != null)
                        {
                           
                                label.Text = "******";
                              
                              
                        }
                    }
                    catch { }
                }
            }

        }
    }
}
