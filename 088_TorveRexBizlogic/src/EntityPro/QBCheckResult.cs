/*
 * Top of the result tree: holds one Anbiaoformat, which is null until assigned.
 */
namespace TorveRex.Bizlogic.EntityPro
{
    public class QBCheckResult
    {
        private Anbiaoformat _anbiaoformat;

        public Anbiaoformat anbiaoformat
        {
            get { return _anbiaoformat; }
            set { _anbiaoformat = value; }
        }
    }
}
