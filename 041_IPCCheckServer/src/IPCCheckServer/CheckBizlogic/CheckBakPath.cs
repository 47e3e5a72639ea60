/*
 * Reports the software's install location by echoing the AppPath parameter in the message. The
 * result is marked successful for any value, an empty one included.
 */
using ExtendCheck;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.网络检测, Des_CN = "软件当前备份包和工程文件位置安装位置检测",Xh = 1, AreaFlag = "manmade")]
    public class CheckBakPath : CheckBase
    {

        public override ChkMsg Check(object param)
        {
            var appPath = new ParamsHelper().getParamValue(param, "AppPath");
            var Msg = "当前软件安装位置为 "+appPath;
            return new ChkMsg()
            {
                rtnResut = true,
                rtnMsg= Msg
            };
        }

    }
}
