/*
 * Adds to the check result control a helper that compares a string against the TBDW value held in
 * the shared TBContext check result. It also declares two delegate types, one with no arguments
 * and one taking a label and a fit flag.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DSkin.Controls;
using AlvorioQBTool.Pro.GZIP;
using Alvorio.ZTB.QingBiao.Methd.BLL;
using Alvorio.ZTB.QingBiao.Methd.BLL.Check;
using AlvorioQBTool.Bizlogic.QBCheck;
using TorveRex.Bizlogic.EntityPro;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiao.QingBiaoProcess;
using TorveRex.Bizlogic.@global;
using TorveRex.Pro.Helper;
using TalreNex.Controls;
using System.Web;
using WinLib.UI.Controls;
using TorveRex.Bizlogic.ZNPS;
using Alvorio.ZTB.QB.BLL.Check;
using Alvorio.ZTB.QingBiao.Methd.BLL.Class;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 清标自检结果控件
    /// </summary>
    public partial class CtrQBResult : DSkinUserControl
    {
        #region 属性&委托

        /// <summary>
        /// TBDW投标单位（供应商）， 置换清标自检需要用到
        /// </summary>
        private bool IsTBDW(string p)
        {
            // Plain string equality, so the match is case-sensitive, and the shared value is read
            // fresh on each call.
            return p == TBContext.BSCheckProResult.TBDW;
        }

        /// <summary>
        /// 结果填充结束委托
        /// </summary>
        public delegate void InitCheckResultDelegate();
        /// <summary>
        /// 设置清标分析结果提示常量
        /// </summary>
        public delegate void SetCheckResultDelegate(string lbl, bool isFit);
        #endregion

    }

}
