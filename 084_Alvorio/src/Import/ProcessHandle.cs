/*
 * Declares a callback type receiving a step name, integer percent and time string.
 */
#pragma warning disable 1591

namespace Alvorio.Import
{
    public delegate void ProcessHandle(string stepName, int percent, string stepUserTime);
}
