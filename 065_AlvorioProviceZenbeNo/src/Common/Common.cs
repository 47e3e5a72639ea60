// Own code written for the build: what JjcxFunctions_Hun asks the province's common layer for: the control settings
// of a project (its fee-ratio limit, per category) and the province's fee-ratio table (签章/取费比例) its client exports.
// The table is what the province's service handed over (Ratios); nothing is made up here.
using System;
using System.Collections.Generic;

namespace Alvorio.Provice.ZenbeNo.Common
{
    // chosen: the only category the callers name
    public enum CategoryCode
    {
        extbidder = 0
    }

    public class CommoncontrolManagement
    {
        /// <summary>The largest fee ratio allowed; null: no limit.</summary>
        public decimal? zdbfb { get; set; }
    }

    public static class CoreConstant
    {
        private static readonly Dictionary<string, CommoncontrolManagement> managements = new Dictionary<string, CommoncontrolManagement>();

        /// <summary>The project's settings of the category; kept, so a change made to them stays.</summary>
        public static CommoncontrolManagement GetCommoncontrolManagement(string projectCode, CategoryCode category)
        {
            string key = projectCode + "|" + category;
            lock (managements)
            {
                CommoncontrolManagement management;
                if (!managements.TryGetValue(key, out management))
                    managements[key] = management = new CommoncontrolManagement();
                return management;
            }
        }
    }

    public class SignatureRatioClient
    {
        /// <summary>The province's fee-ratio rows as its service handed them over.</summary>
        public List<QuoteGroup> Ratios { get; } = new List<QuoteGroup>();

        public List<QuoteGroup> ExportSignatureRatio()
        {
            return new List<QuoteGroup>(Ratios);
        }
    }

    public static class CommFunction
    {
        public static SignatureRatioClient Client { get; } = new SignatureRatioClient();
    }
}
