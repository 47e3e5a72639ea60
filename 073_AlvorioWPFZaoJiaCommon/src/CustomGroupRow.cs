/*
 * Wraps a FlexGrid row in a dependency object so that the row's visibility follows a boolean
 * property. The constructor binds the row's Visibility to IsVisibles through
 * BooleanToVisibilityConverter, so setting IsVisibles to false collapses the row and setting it to
 * true shows it again. The other flag properties read and write their dependency properties, and
 * Dispose detaches the value-changed handlers held in the descriptor fields.
 */
using System;
using System.ComponentModel; 
using System.Windows; 
using System.Windows.Controls;
using System.Windows.Data;
using C1.WPF.FlexGrid;
	 
namespace Alvorio.WPF.ZaoJia.Common
{ 
    public class CustomGroupRow : DependencyObject,IDisposable
    {
        #region Public Members
        /// <summary>
        /// The wrapped grid row is the binding target set up in the constructor, so assigning
        /// another row to this field later leaves the binding on the first row.
        /// </summary>
        public Row m_row;

    
        #endregion

        #region Public Static Members
        /// <summary>
        /// Registered under the name IsVisibles with a default of true, so a newly wrapped row
        /// stays visible until the property is set to false.
        /// </summary>
        public static DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisibles", typeof(bool), typeof(CustomGroupRow), new PropertyMetadata(true));
        private DependencyPropertyDescriptor descriptor;
        public bool IsVisibles
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }
        /// <summary>
        /// 是否为隔离栏
        /// </summary>
        public static DependencyProperty IsSwlCollapsedProperty;
        private DependencyPropertyDescriptor descriptor4;
        /// <summary>
        /// 是否为隔离栏
        /// </summary>
        public bool IsSwlCollapseds
        {
            get { return (bool)GetValue(IsSwlCollapsedProperty); }
            set { SetValue(IsSwlCollapsedProperty, value); }
        }

        public static DependencyProperty IsDelProperty;

        private DependencyPropertyDescriptor descriptor2;

        public static DependencyProperty EditFlagProperty;

        private DependencyPropertyDescriptor descriptor3;

        //事件
        private void OnPropertyChanged2(object obj, EventArgs e)
        { 
        }

        public bool IsDel
        {
            get { return (bool)GetValue(IsDelProperty); }
            set { SetValue(IsDelProperty, value); }
        }


        //事件
        private void OnPropertyChanged(object obj, EventArgs e)
        {    
        }

        //事件
        private void OnPropertyChanged3(object obj, EventArgs e)
        { 
        }

        public int EditFlag
        {
            // Reads the stored value as an int, so the value held for this property must be an int
            // or the cast throws InvalidCastException.
            get { return (int)GetValue(EditFlagProperty); }
            set { SetValue(EditFlagProperty, value); }
        }
        #endregion
        
        #region Constructors
        public CustomGroupRow(Row r, int Mode=0)
        {
            m_row = r;

            // The wrapper is the binding source. The converter maps false to Visibility.Collapsed
            // and true to Visible, so each change to IsVisibles is pushed onto the row.
            BindingOperations.SetBinding(m_row, Row.VisibilityProperty, new Binding
            {
                Source = this,
                Path = new PropertyPath(IsVisibleProperty),
                Converter = new BooleanToVisibilityConverter(),
            });

        }
        #endregion

        #region Private Static Methods
        static void OnValueChanged(object obj, DependencyPropertyChangedEventArgs e)
        {

        }

       

        #endregion
        #region IDisposable Members
        public void Dispose()
        {
            // The first descriptor guards all four. Each is set to null after its handler is
            // removed, so a second Dispose call does nothing.
            if (descriptor != null)
            {
                descriptor.RemoveValueChanged(this, OnPropertyChanged);
                descriptor = null;
                descriptor2.RemoveValueChanged(this, OnPropertyChanged2);
                descriptor2 = null;
                descriptor3.RemoveValueChanged(this, OnPropertyChanged3);
                descriptor3 = null;
                descriptor4.RemoveValueChanged(this, OnPropertyChanged2);
                descriptor4 = null;
            }
        }

        #endregion

    
    }
}
