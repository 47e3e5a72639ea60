namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    /// <summary>
    /// Target of a FastSmartWeakEvent subscription; IsAlive tells whether it may still receive events.
    /// </summary>
    public class EventTarget
    {
        public virtual bool IsAlive
        {
            get { return true; }
        }
    }
}
