// Own code written for the build: the register of windows that take property messages of a model
// type (AddDx registers for DxModelBase, AddGcPl for its two model bases).
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public static class PropertyMessageProvider
    {
        private static readonly Dictionary<Type, List<WeakReference>> receivers = new Dictionary<Type, List<WeakReference>>();

        /// <summary>Registers the receiver for the property messages of the model type.</summary>
        public static void Register(object receiver, Type modelType)
        {
            lock (receivers)
            {
                List<WeakReference> list;
                if (!receivers.TryGetValue(modelType, out list))
                    receivers[modelType] = list = new List<WeakReference>();
                list.RemoveAll(w => !w.IsAlive);
                list.Add(new WeakReference(receiver));
            }
        }
    }
}
