/*
 * Declares the deduction-method choices, each labelled by a Description attribute.
 */
using System.ComponentModel;

namespace TorveRex.UI.IxriRen.ProForm
{
	//扣分方式
	public enum EnumDeduct
	{   
        [Description("常州施工合理定价法2021")]
        SGHLDJF_2021,

    }
}
