// Own code written for the build: the copy ApplyUndoRedo calls to redo a recorded fee-row edit (Copyto); the first
// commit's file leaves it out. A record naming no field redoes the whole row (the file's own CopyZhys).
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Gzycz.ViewModels
{
    public partial class Csfy07YlViewModel
    {
        /// <summary>
        /// Copies the recorded field (flagName) of source onto target, or every field when no field is named. An
        /// empty recorded value overwrites the target's only in clearMode.
        /// </summary>
        private void Copyto(ZaoJia_GC_Zhys target, ZaoJia_GC_Zhys source, string flagName, bool clearMode)
        {
            if (string.IsNullOrEmpty(flagName))
            {
                CopyZhys(target, source);
                return;
            }
            var p = typeof(ZaoJia_GC_Zhys).GetProperty(flagName);
            if (p == null || !p.CanWrite || source == null)
                return;
            object v = p.GetValue(source, null);
            if (v == null && !clearMode)
                return;
            p.SetValue(target, v, null);
        }
    }
}
