using System;
using System.Net.Sockets;

namespace ElectronicSeal
{
    /// <summary>
    /// Written from its callers (UserOpenPdf, phElectronicSeal): checks, before a request, that the service
    /// address answers. 0: a TCP connection to the address's host and port is made within 5 seconds;
    /// -1: the address is not a URL; -2: no connection.
    /// </summary>
    public class Funtion
    {
        public int CheckConnectbyAllUrl(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
                return -1;
            try
            {
                using (TcpClient c = new TcpClient())
                {
                    IAsyncResult ar = c.BeginConnect(uri.Host, uri.Port, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(5000) || !c.Connected)
                        return -2;
                    c.EndConnect(ar);
                    return 0;
                }
            }
            catch (Exception)
            {
                return -2;
            }
        }
    }

    /// <summary>Written from its caller (UserOpenPdf, which only holds a field of it): the seal window.</summary>
    public class Form1 : System.Windows.Forms.Form
    {
        public void Form_Close()
        {
            Close();
        }
    }

    /// <summary>
    /// Written from its caller (UserOpenPdf.OpenPdfFormNew / closing): the window, hosted in the user control, that
    /// checks the seals of one PDF through phElectronicSeal.SOF_VerifySeal.
    /// </summary>
    public class CheckPDF : System.Windows.Forms.Form
    {
        public string result = "";

        public CheckPDF(string i_systemCode, string i_authCode, int i_businessType, string i_fileName, string i_serverurl)
        {
            Text = i_fileName;
            var b = new System.Windows.Forms.Button { Text = "验证签章", Dock = System.Windows.Forms.DockStyle.Top };
            var t = new System.Windows.Forms.TextBox { Multiline = true, ReadOnly = true, Dock = System.Windows.Forms.DockStyle.Fill };
            b.Click += (s, e) =>
            {
                result = new phElectronicSeal().SOF_VerifySeal(i_systemCode, i_authCode, i_businessType, i_fileName, i_serverurl);
                t.Text = result;
            };
            Controls.Add(t);
            Controls.Add(b);
        }

        public void Form_Close()
        {
            Close();
        }
    }
}
