/*
 * Plain data classes for a driver-name list: a root object holds an array of entries, and each
 * entry carries a driver name, a value and a remark.
 */
namespace TorveRex.UI.MibeZo.XeExtend
{
    public class DriverName
    {
        public DriverName()
        {
        }

        public class Rootobject
        {
            public Drivernamelist[] DriverNameList { get; set; }
        }

        public class Drivernamelist
        {
            public string DriverName { get; set; }
            public string Value { get; set; }
            public string Remark { get; set; }
        }
    }
}
