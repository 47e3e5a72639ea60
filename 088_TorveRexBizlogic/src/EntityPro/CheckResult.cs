/*
 * Holds one check outcome: a pass/fail flag and message text.
 */
namespace TorveRex.Bizlogic.EntityPro
{
    public class CheckResult
    {
        public bool result;
        public string content;
    }
}
