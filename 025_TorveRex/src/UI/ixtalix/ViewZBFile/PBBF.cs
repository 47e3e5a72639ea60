/*
 * Extends the base PBBF view: after the base InitData loads from the XML path, every "双信封" is
 * removed from the lblpbbf label text.
 */
using Alvorio.CtlSkin;
using System;
using System.Linq;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using LorroLin;
using LorroLin.Class;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.Mode;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Profile;
using TorveRex.Bizlogic.@global;

namespace TorveRex.UI.ixtalix.ViewZBFile
{
    public class PBBF : LorroLin.ViewZBFile.PBBF
    {
        public PBBF()
        {
        }

        public override void InitData(string XMLPath)
        {
            base.InitData(XMLPath);
            if (this.lblpbbf.Text.Contains("双信封"))
            {
                // Replace removes every occurrence, not only the first one.
                this.lblpbbf.Text = this.lblpbbf.Text.Replace("双信封", "");
            }
        }
    }
}
