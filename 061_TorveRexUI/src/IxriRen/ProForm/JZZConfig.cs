using System;
using System.Collections.Generic;
using System.Linq;

namespace TorveRex.UI.IxriRen.ProForm
{
    /// <summary>
    /// The base-price (基准价) methods the price-score simulation supports, with the code a tender
    /// file's PBZB.xml gives for each (EconomicCS/JZZGS) and the lines the selector shows.
    /// </summary>
    public class JZZConfig
    {
        public enum EnumJZZ
        {
            SGHLDJF_2021 = 0,
        }

        public static JZZConfig Instance { get; } = new JZZConfig();

        /// <summary>
        /// The code "czjzz1" was chosen: it is the formula code of the Changzhou base-price class
        /// (NewMockCalScore.Cal_czjzz1), the area this method belongs to; nothing else gives it.
        /// </summary>
        private readonly Dictionary<EnumJZZ, EnumJZZInfo> infos = new Dictionary<EnumJZZ, EnumJZZInfo>
        {
            { EnumJZZ.SGHLDJF_2021, new EnumJZZInfo { JzzCode = "czjzz1", JZZDescription = new NewMockCalScore.Cal_czjzz1().MethodDescription } },
        };

        public EnumJZZInfo GetInfo(EnumJZZ jzz)
        {
            return infos.TryGetValue(jzz, out EnumJZZInfo info) ? info : null;
        }

        /// <summary>
        /// The methods whose information matches the condition, in enum order.
        /// </summary>
        public IEnumerable<EnumJZZ> GetEnumsByInfo(Func<EnumJZZInfo, bool> condition)
        {
            return infos.Where(i => condition(i.Value)).Select(i => i.Key);
        }
    }

    public class EnumJZZInfo
    {
        public string JzzCode { get; set; }

        public List<string> JZZDescription { get; set; }
    }

    public static class JZZConfigExtensions
    {
        public static EnumJZZInfo GetEnumInfo(this JZZConfig.EnumJZZ jzz)
        {
            return JZZConfig.Instance.GetInfo(jzz);
        }
    }
}
