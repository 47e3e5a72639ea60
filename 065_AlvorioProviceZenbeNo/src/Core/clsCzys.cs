/*
 * Carries four string values as settable properties, with no logic of its own.
 */
namespace Alvorio.Provice.ZenbeNo.Core
{
    public class clsCzys
    {
        public string strDeID { get; set; }

        public string strBlname { get; set; }

        public string strDekID { get; set; }

        public string strJslb { get; set; }
    }
}
