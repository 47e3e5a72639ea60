/*
 * Name parts: common name, country, organization and organizational unit.
 */
namespace garverex.esa.pri.model.global
{
    internal class JMName
    {
        public string CN { get; set; }
        public string C { get; set; }
        public string O { get; set; }
        public string OU { get; set; }
    }
}
