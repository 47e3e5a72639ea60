// The older call forms of CreateXml's export and import steps, which CreateXml_ms overrides (CreateZB/CreateTB with the
// selected region, AcceptZbDwgc with the receiving page and file extensions). Written from that caller: each hands on to
// the step CreateXml holds under its newer name.
using System.Collections.Generic;
using System.Xml;
using Alvorio.WPF.ZaoJia.Core.Model.Ztb;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb
{
    public partial class CreateXml
    {
        /// <summary>The older subclasses (CreateXml_ms) declare no constructor: no owner window, flags 0 (chosen).</summary>
        public CreateXml() : this(null, 0, 0)
        {
        }

        public virtual bool CreateZB(List<ZaoJia_Gc> LstGc, ZaoJia_Property _xmxx, string estFiles, string Seldq)
        {
            return CreateZB_V2(LstGc, _xmxx, estFiles);
        }

        public virtual bool CreateTB(List<ZaoJia_Gc> LstGc, ZaoJia_Property _xmxx, string estFiles, string Seldq, bool isTB)
        {
            return CreateTB_V2(LstGc, _xmxx, estFiles);
        }

        public virtual bool AcceptZbDwgc(ZaoJia_Property dwgc, string dwgcbh, XmlDocument xmlDoc, ReceiveZbViewModel receiveZbViewModel, FileExt fileExt)
        {
            return AcceptZbDwgc(dwgc, dwgcbh, xmlDoc);
        }
    }

    /// <summary>The interface-file extensions a region uses (065 holds its own as FileExt_Hun); the import steps only pass it on.</summary>
    public class FileExt
    {
    }
}
