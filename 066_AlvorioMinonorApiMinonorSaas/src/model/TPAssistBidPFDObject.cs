/*
 * Pairs an enable string with a pfdinfo JArray; the array is reached through getPFDInfo and
 * setPFDInfo, whose names differ in case from the field.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class TPAssistBidPFDObject
    {
        private string enable;
        private JArray pfdinfo;
        public string getEnable()
        {
            return enable;
        }
        public void setEnable(string enable)
        {
            this.enable = enable;
        }
        public JArray getPFDInfo()
        {
            return pfdinfo;
        }

        public void setPFDInfo(JArray pfdinfo)
        {
            this.pfdinfo = pfdinfo;
        }
    }
}
