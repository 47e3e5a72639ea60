/*
 * A tooltip control derived from DSkinToolTip that adds no behavior of its own.
 */
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Entities;

namespace TalreNex.Controls
{
    /// <summary>
    /// 自定义ToolTip
    /// </summary>
    public class UserToolTip : DSkinToolTip
    {
        public UserToolTip()
        {

        }
    }
}
