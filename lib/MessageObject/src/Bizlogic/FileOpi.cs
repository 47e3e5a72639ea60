// MessageObject's file helpers (095 checker, 057 UI): folders and the DataSet/XML text that carries
// the check list over the IPC channel.
using System.Data;
using System.IO;
using System.Xml;

namespace MessageObject.Bizlogic
{
    public class FileOpi
    {
        /// <summary>Creates the folder when missing; with clear set, an existing folder is emptied first.</summary>
        public static void CreateDir(string path, bool clear)
        {
            if (clear && Directory.Exists(path))
                Directory.Delete(path, true);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>The DataSet as XML text with its schema, so column types survive the trip.</summary>
        public static string ConvertDataSetToXML(DataSet ds)
        {
            using (StringWriter sw = new StringWriter())
            {
                ds.WriteXml(sw, XmlWriteMode.WriteSchema);
                return sw.ToString();
            }
        }

        public static DataSet ConvertXMLToDataSet(string xmlData)
        {
            DataSet ds = new DataSet();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (StringReader sr = new StringReader(xmlData))
            using (XmlReader reader = XmlReader.Create(sr, settings))
            {
                ds.ReadXml(reader, XmlReadMode.ReadSchema);
            }
            return ds;
        }
    }
}
