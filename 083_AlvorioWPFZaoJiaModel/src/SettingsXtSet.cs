// Own code written for the build: Settings is the settings object model XtSet (Version, SoftInfo, UserEvdebex...),
// which the programs read through GlobalZaoJia.gSet (085, 070, 040: SoftInfo.BasicInfo.DllPath/ClassName,
// Version.Title, UserEvdebex.Basic.IsRunInx86, UserEvdebex.Dog). The first commit's Read* methods fill none of them,
// yet 085's start calls ReadConfigSoftInfo and reads gSet.SoftInfo.BasicInfo on the next line (Version.Title right
// after ReadConfigVersion, UserEvdebex after ReadAllSettings): so ReadConfigSoftInfo, ReadConfigVersion and ReadConfigUserEvdebex fill their
// section from the file each already loads; a property takes the attribute or the child element of its own name.
using System;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class Settings : XtSet
    {
        /// <summary>SoftInfo.xml: the BasicInfo element (Area, DllPath, ClassName...).</summary>
        private static XtSet_SoftInfo ReadXtSetSoftInfo(XmlElement root)
        {
            return new XtSet_SoftInfo { BasicInfo = FillFromXml(new SoftInfo_BasicInfo(), root.SelectSingleNode("BasicInfo")) };
        }

        /// <summary>Config.xml: the UserEvdebex_Basic element (also IsRunInx86) and the UserEvdebex_Dog element.</summary>
        private static XtSet_UserEvdebex ReadXtSetUserEvdebex(XElement root)
        {
            return new XtSet_UserEvdebex
            {
                Basic = FillFromXml(new UserEvdebex_Basic(), root.Element("UserEvdebex_Basic")),
                DogSettings = FillFromXml(new UserEvdebex_Dog(), root.Element("UserEvdebex_Dog"))
            };
        }

        private static T FillFromXml<T>(T target, XmlNode node)
        {
            return node == null ? target : FillFromXml(target, XElement.Parse(node.OuterXml));
        }

        private static T FillFromXml<T>(T target, XElement element)
        {
            if (element == null)
                return target;
            foreach (PropertyInfo p in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanWrite || p.GetIndexParameters().Length > 0)
                    continue;
                XAttribute attribute = element.Attribute(p.Name);
                XElement child = element.Element(p.Name);
                string text = attribute != null ? attribute.Value : (child != null && !child.HasElements ? child.Value : null);
                if (text == null)
                    continue;
                Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                object value;
                if (type == typeof(bool))
                    value = text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
                else if (type.IsEnum)
                    value = Enum.Parse(type, text);
                else
                    value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                p.SetValue(target, value, null);
            }
            return target;
        }
    }

    public partial class XtSet_UserEvdebex
    {
        /// <summary>The dongle settings, as the programs name them (the field is DogSettings).</summary>
        public UserEvdebex_Dog Dog
        {
            get { return DogSettings; }
            set { DogSettings = value; }
        }
    }
}
