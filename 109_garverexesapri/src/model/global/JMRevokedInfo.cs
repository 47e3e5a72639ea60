/*
 * One revoked serial number with its revocation time as a long.
 */
namespace garverex.esa.pri.model.global
{
    internal class JMRevokedInfo
    {
        public string serialnumber { get; set; }
        public long rebocationDate { get; set; }
    }
}
