/*
 * Declares UpdateState, a delegate type taking no arguments and returning nothing.
 */
using System.Windows.Forms;

namespace App_SignUtility
{
    public delegate void UpdateState();
}
