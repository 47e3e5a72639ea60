/*
 * Carries a title plus two string lists, names and extensions, as a ModelBase; these
 * auto-properties raise no change notification themselves.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
    public partial class MyFileFilter : ModelBase
    {
        public string Title { get; set; }
        public List<string> LstNameFilter { get; set; }
        public List<string> LstExtenisonFilter { get; set; }
    }
}
