// Own code written for the build: the enum/text conversions the unit-project record (044 UnitRecord) stores its
// choices with; no part holds them. An enum is stored as its number; text is read back as a number or a name.
using System;

namespace Alvorio.WPF.ZaoJia.Common
{
    public static class EnumTools
    {
        /// <summary>The enum value the text stands for (its number or its name); the default value when neither.</summary>
        public static T HardStringToEnum<T>(string text) where T : struct
        {
            if (string.IsNullOrEmpty(text)) return default(T);
            int n;
            if (int.TryParse(text, out n)) return (T)Enum.ToObject(typeof(T), n);
            T value;
            return Enum.TryParse(text, out value) ? value : default(T);
        }

        /// <summary>The enum value as the text it is stored as: its number.</summary>
        public static string HardEnumToString<T>(T value) where T : struct
        {
            return Convert.ToInt32(value).ToString();
        }
    }
}
