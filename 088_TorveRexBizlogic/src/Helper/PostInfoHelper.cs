// Written for TorveRex.Bizlogic: the log of data posted to the services (061
// Service_TPOrder_JS logs its order query's parameters through it). The entry goes to the program's
// log under its tag.
namespace TorveRex.Bizlogic.Helper
{
    public class PostInfoHelper
    {
        /// <summary>Writes the posted data (as text) to the log under tag.</summary>
        public void AddLogAndZip(string tag, string content)
        {
            Golobal.Log.Info(tag + content);
        }
    }
}
