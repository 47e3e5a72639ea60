// Own code written for the build: the name under which 077's grid rows read the event's data.
namespace Alvorio.WPF.ZaoJia.Common
{
    public partial class DataEventArgs
    {
        /// <summary>The event's data (the same value as Data).</summary>
        public object DataItem { get { return Data; } set { Data = value; } }
    }
}

namespace Alvorio.WPF.ZaoJia.Common
{
    public partial class DataEventArgs
    {
        /// <summary>The name of the change (e.g. ChangeBoldColumns), as 089's grid rows read it.</summary>
        public string EventName { get; set; }

        /// <summary>The change's value (the same as Data).</summary>
        public object Value { get { return Data; } set { Data = value; } }
    }
}
