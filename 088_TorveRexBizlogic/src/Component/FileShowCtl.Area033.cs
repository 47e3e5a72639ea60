// Written for TorveRex.Bizlogic: FileShowCtl.ControlType, which 033's TechManualMake sets from the
// node's signature type: the viewer type the pane opens files in.
namespace TorveRex.Bizlogic.Component
{
    public partial class FileShowCtl
    {
        /// <summary>The PDF viewer type (BasicDB's PdfOpenType codes) of the pane's viewer.</summary>
        public string ControlType
        {
            get { return AlvorioPDFControl1.ControlType; }
            set { AlvorioPDFControl1.ControlType = value; }
        }
    }
}
