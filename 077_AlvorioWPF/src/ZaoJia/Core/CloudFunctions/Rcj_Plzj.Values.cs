// Own code written for the build: a resource row of the batch price adjustment (089 Rcjhz/PlZj) as its result
// view reads it: its adjustment class and type codes and its values by field name; no part holds it. Written from
// that caller.
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    public partial class Rcj_Plzj
    {
        /// <summary>The adjustment class code (调整大类).</summary>
        public string tzdl { get; set; }
        /// <summary>The resource's type code.</summary>
        public string classcode { get; set; }
        /// <summary>The row's values by field name (addressprice, propertyprice, value, tzgzvalue, jccl_zc …).</summary>
        public Dictionary<string, decimal> Values { get; } = new Dictionary<string, decimal>();

        /// <summary>The value of the named field rounded to digits places (0 when the row has none).</summary>
        public decimal GetValueNew(string field, int digits)
        {
            decimal v;
            Values.TryGetValue(field, out v);
            return Math.Round(v, digits, MidpointRounding.AwayFromZero);
        }
    }
}
