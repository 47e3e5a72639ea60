// Stand-in for the missing ZtbAllOneExternalProxy (the "all-in-one" helper through which Sense5
// reads the fifth-generation dongle) and its answer AllOneInfo. Written from Sense5's calls:
// GetDogsInfo(module, method) -> ErrorInfo, DogNum, ProductYXQ. A dongle device: no dongle here,
// so every call answers with the code's own "no dongle" error text and no number or date.
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Common
{
    public class AllOneInfo
    {
        public string ErrorInfo { get; set; }
        public string DogNum { get; set; }
        public string ProductYXQ { get; set; }
    }

    public class ZtbAllOneExternalProxy
    {
        public AllOneInfo GetDogsInfo(Dictionary<string, string> module, string method)
        {
            return new AllOneInfo { ErrorInfo = "未检测到加密锁", DogNum = "", ProductYXQ = "" };
        }
    }
}
