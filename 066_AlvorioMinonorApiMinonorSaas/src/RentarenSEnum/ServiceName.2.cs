/*
 * Exposes a one-entry static map from a display label to the gateway service name, filled in the
 * static constructor.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum
{
    public static partial class ServiceName
    {
        public static Dictionary<string, string> ServiceNameMap = new Dictionary<string, string>();
        static ServiceName()
        {
            ServiceNameMap.Add("网关服务名", "ebpugateway");
        }
    }
}
