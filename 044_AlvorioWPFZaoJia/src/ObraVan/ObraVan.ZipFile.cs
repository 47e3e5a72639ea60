// The zip archive qdEncrypt.MakeZipFile writes (new ZipFile(name), AddFile, Flush, Close), written from that caller
// over System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace ObraVan
{
    public class ZipFile
    {
        private readonly string zipName;
        private FileStream stream;
        private ZipArchive archive;

        public ZipFile(string zipName)
        {
            this.zipName = zipName;
        }

        /// <summary>Adds a file under the folder dirInZip of the archive; level 0 stores it, any other level deflates it.</summary>
        public void AddFile(string fileName, string dirInZip, int level, int method)
        {
            if (archive == null)
            {
                stream = new FileStream(zipName, FileMode.OpenOrCreate);
                archive = new ZipArchive(stream, ZipArchiveMode.Update);
            }
            string entry = Path.Combine(dirInZip ?? "", Path.GetFileName(fileName)).Replace('\\', '/');
            archive.CreateEntryFromFile(fileName, entry, level == 0 ? CompressionLevel.NoCompression : CompressionLevel.Optimal);
        }

        public void Flush()
        {
            stream?.Flush();
        }

        public void Close()
        {
            archive?.Dispose();
            stream?.Dispose();
            archive = null;
            stream = null;
        }
    }
}
