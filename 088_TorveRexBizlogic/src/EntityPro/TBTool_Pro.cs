/*
 * Holds one mutable string property backed by a private field, with no validation or default.
 */
namespace TorveRex.Bizlogic.EntityPro
{
    public class TBTool_Pro
    {
        private string _CurQBCtrName;

        public string CurQBCtrName
        {
            get
            {
                return _CurQBCtrName;
            }

            set
            {
                _CurQBCtrName = value;
            }
        }
    }

}
