/*
 * Base class for property-change notification, keeping subscribers in one private delegate field
 * that the custom add and remove accessors combine into and remove from.
 */
using System;
using System.ComponentModel;

namespace Core
{
    internal class NotifyBase : INotifyPropertyChanged
	{
		/// <summary>
		/// NonSerialized keeps the subscriber list out of serialized objects.
		/// </summary>
		[field: NonSerialized]
        private PropertyChangedEventHandler propertyChangedHandler;
		
		public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                propertyChangedHandler += value;
            }

            remove
            {
                propertyChangedHandler -= value;
            }
        }

        protected void OnPropertyChanged(String propertyName)
        {
        }
    }
}
