/*
 * Fills the left panel of the tender-file viewer with a ZBInfor project-information control. The
 * control is bound to the shared context and the requested ZBDYTimes value, which is "0" when none
 * is given.
 */
using System.Drawing;
using System.Windows.Forms;
using DSkin.UI;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.UI;
using Alvorio.Data;
using AlvorioWinLib.Common;
using Alvorio.CtlSkin;
using TorveRex.Bizlogic.Common;
using LorroLin;

namespace TorveRex.UI.CYLETOR
{
    [TBUI("-104", true)]
    class frmViewZBFile : LorroLin.frmViewZBFile
    {
        #region 初始化左侧项目信息页
        /// <summary>
        /// 初始化项目信息
        /// </summary>
        protected override void InitZBInfor(string ZBDYTimes="0")
        {
            ZBInfor infor = new ZBInfor();
            infor.Dock = DockStyle.Fill;
            infor.Location = new Point(0, 0);
            infor.Name = "infor";
            infor.TBContext = this.TBContext;
            infor.ZBDYTimes = ZBDYTimes;
            // Culture text is applied before the control is added to panContent.
            InitCultureUI(infor);
            this.panContent.Controls.Add(infor);
        }
        #endregion
    }
}
