using IPCCheckServer.CheckBizlogic;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>
    /// 检查接口定义
    /// </summary>
    interface ICheck
    {
        /// <summary>
        /// 请求检查
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        ChkMsg Check(object obj);
    }
}
