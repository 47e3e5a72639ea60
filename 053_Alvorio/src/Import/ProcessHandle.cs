/*
 * Declares a callback type that reports a step name, an integer percent and a time string.
 */
using System.Windows.Forms;

namespace Alvorio.Import
{
	public delegate void ProcessHandle(string stepName, int percent, string stepUserTime);
}
