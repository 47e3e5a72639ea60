using System.Runtime.CompilerServices;
using System.Security;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>
    /// Members take implicit values 0, 1, 2, so reordering changes their numbers.
    /// </summary>
    public enum OpHomeDel
    {
        default_value,
        Clear,
        //删除
        Del,
        // Normal and OpenAuth are the home window's states (no delete pending; opening the authorised sample); added last so
        // the numbers above stay.
        Normal,
        OpenAuth
    }

    public enum OpHomeWindowFlag
    {

        default_value,
        NewGc,

        NewXm,

        JsZb,
        //快捷打开
        OpenGc,
        //打开标识--报名
        Reg,
        /// <summary>
        /// 版本兼容  打开存储方式改变 取消构造触发的事件
        /// </summary>
        Open,
        /// <summary>
        /// 从备份打开
        /// </summary>
        Openback,
        /// <summary>
        /// 新建的计算审核工程
        /// </summary>
        NewJssh,
        // the home window opened plainly (added last so the numbers above stay)
        Normal
    }
}
