/*
 * Keeps DB_CaiWu_Voucher as an empty type whose Obsolete attribute, with error set to true, turns
 * any use of it into a compile error.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Alvorio.MisBizLogic2;
using Alvorio.Frame.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    [Obsolete("目前财务凭证功能比较鸡肋，用不起来，该功能已删除。",true)]
    public class DB_CaiWu_Voucher
    {
        public DB_CaiWu_Voucher()
        {
        }
    }
}
