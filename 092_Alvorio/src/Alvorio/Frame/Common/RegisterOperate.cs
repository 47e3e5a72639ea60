/*
 * Exposes three registration queries from AlvorioRegister2 as static methods, each a single call
 * that keeps no state of its own.
 */
using System.Runtime.CompilerServices;
using AlvorioRegister2;

namespace Alvorio.Frame.Common
{
	/// <summary>
	/// Static pass-throughs to AlvorioRegister2.Register; results and exceptions come unchanged
	/// from that library.
	/// </summary>
	public class RegisterOperate
	{
    /// <summary>
    /// NoInlining stops the JIT from folding this wrapper into its callers, so each call keeps its
    /// own stack frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool Check_HasRegister()
		{
			return AlvorioRegister2.Register.Check_HasRegister();
		}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string getNeedRegisterCode()
		{
			// Despite the method name, this returns the library's machine code rather than a
			// register code.
			return AlvorioRegister2.Register.getMachineCode();
		}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string ReadRegisterCode_From_KeyFile()
		{
			return AlvorioRegister2.Register.ReadRegisterCode_From_KeyFile();
		}
	}
}
