/*
 * Declares an empty class that has only a parameterless constructor and no fields or other
 * behavior.
 */
using TorveRex.UI;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.MacroExec;
using Alvorio.ZTB.Core;
using System.Data.SqlClient;
using System.Data.Common;

namespace TorveRex.UI.DorneVik
{
    public class HyZhiLiaoManage
    {
        public HyZhiLiaoManage() { }
    }
}
