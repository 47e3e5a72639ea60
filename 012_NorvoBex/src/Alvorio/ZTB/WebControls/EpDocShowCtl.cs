// The document-view control description that 061's SZYQFileShowCtl
// fills and turns into the embedded page's script (it loads the viewer types as
// "Alvorio.ZTB.WebControls.EpDocShowCtl+" + DocumentType + ControlType from this assembly), and the
// interfaces of those viewer types (IDoc for the page script, IPdf for seal counts and seal images,
// 088 H5SmartPDFSignHelper, 096 iWebContext). Written from those callers. The viewer types
// themselves (PDF63, ...), whose scripts drive a PDF plug-in, are not in the sources: none is
// written, and the callers' own "no such viewer" error path runs.
namespace Alvorio.ZTB.WebControls
{
    public class EpDocShowCtl
    {
        /// <summary>Document kinds; a viewer type is named kind + control type (e.g. PDF63).</summary>
        public enum DocType
        {
            None,
            PDF,
            OFD,
            File,
            Image
        }

        /// <summary>A viewer type's page script.</summary>
        public interface IDoc
        {
            string CreateObjScript(EpDocShowCtl ctr, int width, int height);
            string CreateJSObject();
            string InitScript(EpDocShowCtl ctr);
            string OpenScript();
            string CloseScript();
            string FunctionScript(EpDocShowCtl ctr);
        }

        /// <summary>A PDF viewer type's seal functions.</summary>
        public interface IPdf
        {
            /// <summary>Number of seals in the PDF file.</summary>
            int GetSealCnt(string filePath);

            /// <summary>The key's seal images as "index-name@image" entries joined by '|'.</summary>
            string GetImgStr(int index, string licenseKey);
        }

        /// <summary>Id of the element in the page.</summary>
        public string ID { get; set; }
        public DocType DocumentType { get; set; }
        /// <summary>The viewer type's number (e.g. "63").</summary>
        public string ControlType { get; set; }
        public string RegisterKey { get; set; }
        public bool CanOpenCloseFile { get; set; }
        public bool CanHandSignFile { get; set; }
        public bool CanPrintFile { get; set; }
        public bool CanSignFile { get; set; }
    }
}
