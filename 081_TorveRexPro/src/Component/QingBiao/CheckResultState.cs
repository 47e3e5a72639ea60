/*
 * Three check outcomes, stored as the integer values -1, 0 and 1.
 */
namespace TorveRex.Pro.Component.QingBiao
{
    public enum CheckResultState
    {
        Fault = -1,
        /// <summary>
        /// Zero makes Error the default value of an unset CheckResultState.
        /// </summary>
        Error = 0,
        Correct = 1
    }
}
