using IPCCheckServer.CheckBizlogic;

namespace IPCCheckServer.Bizlogic
{
    /// <summary>
    /// 业务处理的委托
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public delegate ChkMsg DoHandler(object obj);
}
