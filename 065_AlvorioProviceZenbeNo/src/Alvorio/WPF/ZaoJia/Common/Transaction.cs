// Own code written for the build: reading a project-overview value of a unit project and turning
// stored text into dates, as ZaoJia_Gc_Szqlgc calls them. The values are those of CommonMethod's store.
using System;
using System.Globalization;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Common
{
    public static class Transaction
    {
        /// <summary>The text stored under key on sheet bm of the unit project obj; "" when none.</summary>
        public static string ReadProperty(ZaoJia_Property obj, string key, string bm)
        {
            return CommonMethod.Find(obj, key, bm, false)?.Value ?? "";
        }
    }

    public static class TimeUtil
    {
        /// <summary>The date written in text ("yyyy-MM-dd" or any form the culture reads); today when the text is empty or no date.</summary>
        public static DateTime GetDateTime(string text)
        {
            DateTime date;
            if (DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                || DateTime.TryParse(text, out date))
                return date;
            return DateTime.Today;
        }
    }
}
