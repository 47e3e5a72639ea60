/*
 * A distinguished name as three string forms plus its split component list.
 */
using garverex.esa.pri.model.global;

namespace garverex.esa.pri.model.global
{
    internal class JMX509Name
    {
        public string dn { get; set; }
        public string reDn { get; set; }
        public string winDn { get; set; }
        public JMName[] names { get; set; }
    }
}
