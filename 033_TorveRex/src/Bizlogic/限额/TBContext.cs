/*
 * Customizes the shared context for this area. The window title is the ProjectName setting, or a
 * fixed default name when it is unset, followed by a version number. The validity check is
 * replaced by a refresh of the region information, and the method always reports that no check is
 * needed.
 */
using TorveRex.Bizlogic.限额;
using AlvorioWinLib.Common;
namespace TorveRex.Bizlogic.限额
{
    public class TBContext: global::TorveRex.Bizlogic.@global.TBContext
    {
        /// <summary>
        /// 方法:ChangeTitle
        /// 功能：修改软件标题栏内容，标题栏为：项目名称（未配置时为默认名称）+ 软件版本号
        /// </summary>
        public override string ChangeTitle()
        {
            // A separate context instance is created only to read BanBenHao from its BasicDB for
            // the version suffix.
            TBContext SharedObject = new TBContext();
            string ReturnTitle = AppSetting.ConfigGetValue("ProjectName");
            if (string.IsNullOrEmpty(ReturnTitle))
                ReturnTitle = "新点电子交易平台专用投标文件制作软件";
            return ReturnTitle + SharedObject.BasicDB.BanBenHao;
        }

        /// <summary>
        /// 函数：IsNeedCheckYXQ
        /// 更新地区信息，不需要检查过期
        /// false：表示不需要检查
        /// </summary>
        public override bool IsNeedCheckYXQ()
        {
            GetZhuanQuInfo obj = new GetZhuanQuInfo();
            // The region data is refreshed as a side effect before the fixed false result is
            // returned.
            obj.UpdateDQInfo();
            return false;
        }
    }
}
