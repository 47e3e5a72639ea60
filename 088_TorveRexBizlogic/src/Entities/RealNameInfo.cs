/*
 * Carries four public string fields: dognum, name, id and bindstatus.
 */
namespace TorveRex.Bizlogic.Entities
{
    public class RealNameInfo
    {
        public string dognum;

        public string name;

        public string id;

        public string bindstatus;
    }
}
