/*
 * Overrides two context members: ChageFormBasicInfo always returns false, and ChangeTitle returns
 * a fixed caption followed by the basic database's BanBenHao value.
 */
namespace TorveRex.Bizlogic.重咨
{
    using System.Windows.Forms;

    public class TBContext : TorveRex.Bizlogic.global.TBContext
    {
        public override bool ChageFormBasicInfo(Form mainForm, StatusStrip statusBar)
        {
            return false;
        }

        public override string ChangeTitle()
        {
            string text = "";
            return (text + "渝e招投标文件制作软件" + base.BasicDB.BanBenHao);
        }
    }
}
