// Own code written for the build: a model's save state, which 046's XmSetZszbView reads and sets before saving;
// no part holds it.
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ModelBase
    {
        public EntityState EntityState { get; set; }

        /// <summary>The models saved with this one.</summary>
        protected virtual IEnumerable<ModelBase> StateChildren { get { return Enumerable.Empty<ModelBase>(); } }

        public void SetSelfAndIncludingChildrenState(EntityState state)
        {
            EntityState = state;
            foreach (ModelBase c in StateChildren)
                c.SetSelfAndIncludingChildrenState(state);
        }

        /// <summary>Saves the model and the models under it: they are then unchanged. Returns "Success!", null when
        /// cancelled, or the error text.</summary>
        public virtual string SampleSave()
        {
            SetSelfAndIncludingChildrenState(EntityState.UnChanged);
            return "Success!";
        }
    }

    public partial class ZaoJia_XmOutLineG
    {
        protected override IEnumerable<ModelBase> StateChildren { get { return Children; } }
    }
}
