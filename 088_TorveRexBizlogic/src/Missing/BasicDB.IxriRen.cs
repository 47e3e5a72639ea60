// BasicDB members that 061's IxriRen forms call, written from those callers.
using System;
using System.Linq;

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>The node is one of the technical nodes whose Word document is kept for the tech check
        /// (TechCheckNodeName lists them, separated by , ; or |).</summary>
        public bool ContainsTechCheckNodeName(string nodeName)
        {
            if (string.IsNullOrEmpty(TechCheckNodeName) || string.IsNullOrEmpty(nodeName))
            {
                return false;
            }
            return TechCheckNodeName.Split(new[] { ',', '，', ';', '；', '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Any(n => n.Trim() == nodeName.Trim());
        }

        /// <summary>The province edition code the area settings give (DQBasicInfo's column ProV).</summary>
        public string ProV { get; set; }

        /// <summary>Re-reads the area's and the template's settings for the tender file being made into a
        /// project (or, on closing the new-project window, for the project open).</summary>
        public void ReloadBasicInfoOnStepNew(string areaCode, string evalTempCode)
        {
            ReloadBasinInfo(areaCode, evalTempCode, true);
        }

        /// <summary>GetAllFileFilter without the flag (false).</summary>
        public string GetAllFileFilter(string[] codes)
        {
            return GetAllFileFilter(codes, false);
        }
    }
}
