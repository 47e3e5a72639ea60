/*
 * Groups nine string properties, a Base64 field plus name, version and info pairs, with no
 * behaviour; nothing converts or validates them, so each stays null until assigned.
 */
using System;

namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    public class DllInfo
    {
        public string Base64 { get; set; }
        public string Version { get; set; }
        public string Name { get; set; }
        public string ZTBCoreVersion { get; set; }
        public string ZTBCoreInfo { get; set; }
        public string PingBiaoQingBiaoVersion { get; set; }
        public string PingBiaoQingBiaoInfo { get; set; }
        public string XsdCheckVersion { get; set; }
        public string XsdCheckInfo { get; set; }
    }
}
