// Members of the MaterialImport base (import a file as the node's material) that 061's IxriRen.MeterialImport
// reaches, written from that caller.
using System.Windows.Forms;

namespace TorveRex.UI.WordShow
{
    public partial class MaterialImport
    {
        /// <summary>The bar of tips over the document (ShowSizeLimitTip adds the size limits to it).</summary>
        protected FlowLayoutPanel fpanTip = new FlowLayoutPanel { Name = "fpanTip", Dock = DockStyle.Top, AutoSize = true };
        /// <summary>Where the node's original document is exported to.</summary>
        protected SaveFileDialog saveFileDialog2 = new SaveFileDialog();

        /// <summary>Area checks of the imported file before it is saved into the node.</summary>
        protected virtual bool CheckExtend()
        {
            return true;
        }

        /// <summary>Marks the node done in the steps menu once its file is imported.</summary>
        protected virtual void ActivateSetProcessEvent()
        {
            TBContext.ProjectFileInfo.UpdateStepMenuState(FileCatalog, FileTBMsg: false, FileIsPass: true);
        }
    }
}
