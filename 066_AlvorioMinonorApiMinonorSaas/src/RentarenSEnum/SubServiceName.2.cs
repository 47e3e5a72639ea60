/*
 * Maps each sub-service label to its short code in a static dictionary that the static constructor
 * fills once, so the code can be looked up by its Chinese label.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum
{
    public static partial class SubServiceName
    {
        public static Dictionary<string, string> SubServiceNameMap = new Dictionary<string, string>();
        static SubServiceName()
        {
            SubServiceNameMap.Add("交易智检", "jyzj");
            SubServiceNameMap.Add("交易智信", "jyzx");
            SubServiceNameMap.Add("交易智问", "jyzw");
            SubServiceNameMap.Add("统一发布", "jyidp");
            SubServiceNameMap.Add("优企E选", "jyyq");
            SubServiceNameMap.Add("大模型服务", "llm");
        }
    }
}
