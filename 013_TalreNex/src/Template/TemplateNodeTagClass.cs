/*
 * Holds the per-node data that the tree row template reads from each node's Tag.
 */
namespace TalreNex.Template
{
    public class TemplateNodeTagClass
    {
        public string CheckTag;
        public int ErrorCount;
        public bool IsLast;
        public bool IsChild;
        public bool IsSelected;
        public string ChildTypes;
        public string ImageName;
    }
}
