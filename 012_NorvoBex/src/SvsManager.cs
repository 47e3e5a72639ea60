/*
 * Verifies attached PKCS#7 signatures with a verification server reached over TCP at the
 * CAVerifyURL host and port.
 */
using System;
using System.Configuration;
using Hebca.Svs.Client;
using Hebca.Svs.Client.Transfer;

public static class SvsManager
{
    /// <summary>
    /// Replaced on every VerifyCertSign call. GetErrorMessage reads the latest client, so it must
    /// follow a verification.
    /// </summary>
    private static SvsClient svsClient;

    public static int VerifyCertSign(byte[] source, string signCert, string signature)
    {


        string server = System.Configuration.ConfigurationManager.AppSettings["CAVerifyURL"];


        // The setting has the form "host:port", for example "signsvr:9000".
        string[] serverIpport = server.Split(':');
        TcpTransfer tt = new TcpTransfer(Convert.ToString(serverIpport[0]), Convert.ToInt32(serverIpport[1]));
        svsClient = new SvsClient(tt);
        return svsClient.VerifyCertSign(SignType.AttachP7, source, signCert, signature, VerifyFlag.VerifyNone);
    }

    public static string GetErrorMessage(int error)
    {
        return svsClient.GetErrorMessage(error);
    }


}
