// Written for TorveRex.Bizlogic: EnumHelper.GetDescription, the text of an enum value
// (081 frmLoginPro records how the user signed in with it). Written from that caller.
using System;
using System.ComponentModel;
using System.Reflection;

namespace TorveRex.Bizlogic.Helper
{
    public static class EnumHelper
    {
        /// <summary>The value's [Description] text; its name when it has none.</summary>
        public static string GetDescription(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
