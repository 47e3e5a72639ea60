/*
 * A device entry holding a name and an integer type.
 */
namespace garverex.esa.pri.model.global
{
    internal class JMCspDevInfo
    {
        public string name { get; set; }
        public int type { get; set; }
    }
}
