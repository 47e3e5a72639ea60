/*
 * Event arguments pair an arbitrary payload with an enumDataType tag. A small publisher raises its
 * DEvent with them, either for a sender the caller gives or for the sender fixed when it was
 * built.
 */
using System; 
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Interface; 

namespace Alvorio.WPF.ZaoJia.Common
{
    //通用数据改变事件
    public partial class DataEventArgs : EventArgs
    {
        public DataEventArgs(object _data ,enumDataType _tp= enumDataType.Default)
        {
            Data = _data;

            DataType = _tp;
        }
        private object _data = null;

        public object Data
        {
            get { return _data; }
            set { _data = value; }
        }
        private enumDataType _tp = enumDataType.Default;

        public enumDataType DataType
        {
            get { return _tp; }
            set { _tp = value; }
        }
}



    public class DataEvent
    {
        //创建事件模型     
        private object SenderModel = null;
        public event EventHandler<DataEventArgs> DEvent;

        //事件激发     
        public void CallDataEvent(object sender, object val, enumDataType tp= enumDataType.Default)
        {
            // With no subscribers the call does nothing, and no arguments object is created.
            if (DEvent !=null)
            {
                DEvent(sender, new DataEventArgs(val,tp));
            }
        }
        public void CallDataEvent( object val, enumDataType tp = enumDataType.Default)
        {
            if (DEvent != null)
            {
                // Uses the sender captured by the one-argument constructor; after the
                // parameterless constructor it is null.
                DEvent(SenderModel, new DataEventArgs(val, tp));
            }
        }

        public DataEvent(object send ) {
            SenderModel = send;
        }

        public DataEvent( )
        {
             
        }
    }

}
