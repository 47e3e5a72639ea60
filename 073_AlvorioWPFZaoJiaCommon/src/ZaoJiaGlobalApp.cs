// Own code written for the build: the program's service registry that the batch price adjustment's views
// (089 Rcjhz/PlZj) reach: the UI visualiser that shows and closes their view, and the estimate grid (the
// "blank") an adjustment is imported into; no part holds them. Written from those callers. A service nobody
// registered is the plain one below: the visualiser closes the active window, and no blank is open.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Common
{
    public interface IUIVisualizerService
    {
        /// <summary>Closes the view it shows.</summary>
        void Close();
    }

    /// <summary>The estimate grid an adjustment's result is imported into.</summary>
    public interface IDatagridBlank
    {
        /// <summary>Imports the batch adjustment made by the unit-area method (gcmjgzfc).</summary>
        void Import_PlZj_GCMJGZ();
    }

    public static class ZaoJiaGlobalApp
    {
        private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>
        {
            { typeof(IUIVisualizerService), new ActiveWindowVisualizer() },
        };

        public static T GetServicce<T>()
        {
            object s;
            return services.TryGetValue(typeof(T), out s) ? (T)s : default(T);
        }

        /// <summary>The open estimate grid, or null when none is open.</summary>
        public static IDatagridBlank GetBlank()
        {
            return GetServicce<IDatagridBlank>();
        }

        private class ActiveWindowVisualizer : IUIVisualizerService
        {
            public void Close()
            {
                Window w = Application.Current?.Windows.OfType<Window>().FirstOrDefault(x => x.IsActive);
                w?.Close();
            }
        }
    }
}
