// Own code written for the build: conversions of stored text that the province's grid models and bid
// trees call (ZaoJia_Gc_Jzgc, CostTreeItem).
using System;
using System.ComponentModel;

namespace Alvorio.WPF.ZaoJia.Core
{
    public static class DataConvert
    {
        /// <summary>The text as a T; T's default when it is empty or not a T.</summary>
        public static T GetCorrectValue<T>(string text)
        {
            if (string.IsNullOrEmpty(text))
                return default(T);
            try
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(text);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>The code (UUID) of a unit project from its handle and uuid in a bid file, as
        /// "handle-uuid" (the form is chosen: nothing shows it; it is unique per pair).</summary>
        public static string IsHandleUuid2UUID(int nHandle, int uuid)
        {
            return nHandle + "-" + uuid;
        }
    }
}
