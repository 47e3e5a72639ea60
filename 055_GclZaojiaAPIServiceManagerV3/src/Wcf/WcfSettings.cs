/*
 * Holds constants for hosting over a local named-pipe address, together with size limits for
 * buffers, buffer pools and received messages.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace GclZaojiaAPI.ServiceManagerV3.Wcf
{
    /// <summary>
    /// Wcf相关配置
    /// </summary>
    public class WcfSettings
    {
        /// <summary>
        ///  Wcf寄宿地址
        /// </summary>
        public const string HostAddr = "net.pipe://localhost/GalnoRia.SuanliangStandardV3";
        /// <summary>
        /// 重建wcf服务 为了解决发送大数据时的错误
        /// </summary>
        public const int MaxBufferSize = Int32.MaxValue;
        /// <summary>
        /// These two limits are typed long but capped at Int32.MaxValue (2,147,483,647 bytes),
        /// which matches the int-typed MaxBufferSize.
        /// </summary>
        public const long MaxBufferPoolSize = Int32.MaxValue;
        public const long MaxReceivedMessageSize = Int32.MaxValue;
    }
}
