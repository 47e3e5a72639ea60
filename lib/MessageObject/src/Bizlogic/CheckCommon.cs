// MessageObject's shared check helpers (095 checker, 057 UI): the document-cache folder and the
// certificates left in the current user's personal store.
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace MessageObject.Bizlogic
{
    public class CheckCommon
    {
        /// <summary>Cache folder of the web document control, used when no folder is given.</summary>
        private const string WebCachePath = "C:\\Inetpub\\AttachCache\\WebCache";

        /// <summary>Total size in bytes of the files under path.</summary>
        public static long GetDirectoryLength(string path)
        {
            long size = 0;
            DirectoryInfo di = new DirectoryInfo(path);
            foreach (FileInfo fi in di.GetFiles("*", SearchOption.AllDirectories))
                size += fi.Length;
            return size;
        }

        /// <summary>Deletes the files and sub-folders of the document cache folder.</summary>
        public static void CleariWebOAFile(string path)
        {
            DirectoryInfo di = new DirectoryInfo(path ?? WebCachePath);
            foreach (FileInfo fi in di.GetFiles())
                fi.Delete();
            foreach (DirectoryInfo sub in di.GetDirectories())
                sub.Delete(true);
        }

        /// <summary>Number of certificates in the current user's personal store.</summary>
        public static int GetIECertCount()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            int count = store.Certificates.Count;
            store.Close();
            return count;
        }

        /// <summary>
        /// Whether the personal store is clean: with a unit certificate in use (flag) one
        /// certificate may stay, otherwise none.
        /// </summary>
        public static bool HasCertRest(bool flag)
        {
            return GetIECertCount() <= (flag ? 1 : 0);
        }

        /// <summary>Removes every certificate from the current user's personal store.</summary>
        public static void ClearCert()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            // Removed from a copy: on Mono store.Certificates is the store's live collection.
            store.RemoveRange(new X509Certificate2Collection(store.Certificates));
            store.Close();
        }
    }
}
