// Own code written for the build: the message keys the settlement views (GchzAccountView.ReceiveMessage) switch on.
// Nothing gives their text, so each is its own name (chosen).
namespace Alvorio.WPF.ZaoJia.Jssh
{
    public static class MessageType
    {
        /// <summary>Remove the row whose index the message carries.</summary>
        public const string DelIndex = "DelIndex";
    }
}
