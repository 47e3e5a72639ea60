// Own code written for the build: the property-change undo log a unit project keeps (no part holds it).
// Do records one property change (key, property, old and new value, description) on Stack.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public class UndoRedo
    {
        public class Record
        {
            public string Key;
            public PropertyInfo Property;
            public object OldValue;
            public object NewValue;
            public string Description;
        }

        private Stack<Record> _stack = new Stack<Record>();

        /// <summary>Callers record changes only when this is above 10.</summary>
        public int BatchPropertyTime { get; set; }

        public Stack<Record> Stack { get { return _stack; } }

        public void Do(string key, PropertyInfo property, object oldValue, object newValue, string description)
        {
            _stack.Push(new Record { Key = key, Property = property, OldValue = oldValue, NewValue = newValue, Description = description });
        }
    }
}
