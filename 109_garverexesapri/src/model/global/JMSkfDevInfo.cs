/*
 * A device entry whose type is a string, unlike JMCspDevInfo's integer.
 */
namespace garverex.esa.pri.model.global
{
    internal class JMSkfDevInfo
    {
        public string name { get; set; }
        public string type { get; set; }
    }
}
