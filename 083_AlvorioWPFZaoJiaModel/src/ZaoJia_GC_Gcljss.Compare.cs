// Own code written for the build: what 086's quantity comparison window (GclJssCompareView) reads of a
// quantity-calculation entry: which grid its detail rows go to, the rows, and how its row is shown; no part holds
// them. The style values are kept as objects so the model loads where WPF's types do not.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Gcljss
    {
        /// <summary>0: the entry carries the detail rows of the left grid (before), 1: of the right grid (after); any other value: the entry is a parent row.</summary>
        public int Ye { get; set; }

        /// <summary>The detail rows the entry carries.</summary>
        public List<ZaoJia_GC_Gcljss> ListGclJss { get; set; } = new List<ZaoJia_GC_Gcljss>();

        // How the row is shown is not saved with it.
        [NonSerialized]
        private object fontWeight;
        [NonSerialized]
        private object background;
        [NonSerialized]
        private object foreground;

        public FontWeight FontWeight
        {
            get { return fontWeight == null ? FontWeights.Normal : (FontWeight)fontWeight; }
            set { fontWeight = value; }
        }

        public Brush Background { get { return (Brush)background; } set { background = value; } }

        public Brush Foreground { get { return (Brush)foreground; } set { foreground = value; } }
    }
}
