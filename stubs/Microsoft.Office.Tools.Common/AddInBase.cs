// Stands in for Microsoft.Office.Tools.AddInBase and Microsoft.Office.Tools.Factory of the VSTO runtime:
// the host (the VSTO loader) builds the add-in with a factory and a service provider and then calls its
// IEntryPoint members; Startup and Shutdown are raised from there.
using System;
using System.ComponentModel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace Microsoft.Office.Tools
{
    /// <summary>Creates the VSTO objects of one host.</summary>
    public interface Factory
    {
        Microsoft.Office.Tools.Ribbon.RibbonFactory GetRibbonFactory();
        CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object hostItemProvider, string primaryCookie, string identifier, object containerComponent);
        SmartTagCollection CreateSmartTagCollection(IServiceProvider serviceProvider, object hostItemProvider, string primaryCookie, string identifier, object containerComponent);
    }

    public abstract class AddInBase : Component, IEntryPoint, ISupportInitialize
    {
        private readonly IServiceProvider serviceProvider;

        protected AddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        /// <summary>The document data cache; an add-in host has none.</summary>
        protected ICachedDataProvider DataHost
        {
            get { return serviceProvider == null ? null : serviceProvider.GetService(typeof(ICachedDataProvider)) as ICachedDataProvider; }
        }

        /// <summary>Asks the host for one of its objects (e.g. the Word Application).</summary>
        protected T GetHostItem<T>(Type type, string primaryCookie)
        {
            return (T)serviceProvider.GetService(type);
        }

        protected virtual void Initialize() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void FinishInitialization() { }

        protected virtual void OnStartup()
        {
            var h = Startup;
            if (h != null) h(this, EventArgs.Empty);
        }

        protected virtual void OnShutdown()
        {
            var h = Shutdown;
            if (h != null) h(this, EventArgs.Empty);
        }

        public void BeginInit() { }
        public void EndInit() { }

        void IEntryPoint.Initialize() { Initialize(); }
        void IEntryPoint.InitializeDataBindings() { InitializeDataBindings(); }
        void IEntryPoint.FinishInitialization() { FinishInitialization(); }
        void IEntryPoint.OnShutdown() { OnShutdown(); }
    }

    /// <summary>Smart tags of the add-in (none are used).</summary>
    public class SmartTagCollection : ISupportInitialize, IDisposable
    {
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }
}
