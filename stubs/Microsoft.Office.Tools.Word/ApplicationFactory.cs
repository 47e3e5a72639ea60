// Stands in for Microsoft.Office.Tools.Word.ApplicationFactory and the VSTO runtime's Word factory that
// Word hands to an add-in. WordApplicationFactory is the host side: it is built over a Word Application,
// serves that Application to AddInBase.GetHostItem, and keeps one VSTO Document per Word document.
using System;
using System.Collections.Generic;
using Microsoft.Office.Tools.Ribbon;
using W = global::Microsoft.Office.Interop.Word;

namespace Microsoft.Office.Tools.Word
{
    public interface ApplicationFactory : Microsoft.Office.Tools.Factory
    {
        Document GetVstoObject(W.Document document);
    }

    public class WordApplicationFactory : ApplicationFactory, IServiceProvider
    {
        private readonly W.Application application;
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();
        private readonly Dictionary<W.Document, Document> documents = new Dictionary<W.Document, Document>();

        public WordApplicationFactory(W.Application application) { this.application = application; }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(W.Application)) return application;
            return null;
        }

        public RibbonFactory GetRibbonFactory() { return ribbonFactory; }

        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object hostItemProvider, string primaryCookie, string identifier, object containerComponent)
        {
            return new CustomTaskPaneCollection();
        }

        public SmartTagCollection CreateSmartTagCollection(IServiceProvider serviceProvider, object hostItemProvider, string primaryCookie, string identifier, object containerComponent)
        {
            return new SmartTagCollection();
        }

        public Document GetVstoObject(W.Document document)
        {
            Document vsto;
            if (!documents.TryGetValue(document, out vsto))
            {
                vsto = new Document(document);
                documents.Add(document, vsto);
            }
            return vsto;
        }
    }
}
