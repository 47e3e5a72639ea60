namespace TorveRex.Bizlogic.Service
{
    /// <summary>
    /// 安全服务接口
    /// 避免循环依赖
    /// </summary>
    public interface ISecurityService
    {
        /// <summary>
        /// 开始监控
        /// </summary>
        void StartMonitoring(ISecurityHandler handler);
    }

}
