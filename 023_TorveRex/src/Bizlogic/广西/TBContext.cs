/*
 * Sets this region's window title to the fixed title plus BasicDB.BanBenHao. ChangeTitle returns
 * the title without the version, and statusBar is left untouched.
 */
using System.Windows.Forms;

namespace TorveRex.Bizlogic.广西
{
    public class TBContext : @global.TBContext
    {
       
        public override bool ChageFormBasicInfo(Form mainForm, StatusStrip statusBar)
        {

            mainForm.Text = "电子投标文件编制工具" + BasicDB.BanBenHao;
            return true;
        }
       

        //修改投标文件制作客户端的标题
        public override string ChangeTitle()
        {
            return "电子投标文件编制工具";
        }
    }
}
