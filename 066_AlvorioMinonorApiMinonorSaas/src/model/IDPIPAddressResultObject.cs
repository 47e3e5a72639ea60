namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// Reply of the IP lookup (getIPAddress): the caller's address as the service sees it.
    /// </summary>
    public class IDPIPAddressResultObject
    {
        private string ip;

        public string getIp()
        {
            return ip;
        }
        public void setIp(string ip)
        {
            this.ip = ip;
        }
    }
}
