/*
 * Keeps process-wide static state shared by the library: a certificate, a reusable BufferStream,
 * and file and document strings.
 */
using System.Windows.Forms;
using Org.BouncyCastle.X509;

namespace SignAPI
{
    internal class Global
    {
        public static X509Certificate x509MS = null;
        public static BufferStream GlobalStream = null;

        public static string strFileName = null;
        public static string strDocInfo = null;
        public Global()
        {
        }
    }
}
