/*
 * Declares an internal class whose Initialize method and both constructors have empty bodies and
 * are marked NoInlining.
 */
using System.Runtime.CompilerServices;

namespace StartupSupport
{
	internal class ModuleStub
	{
		private static bool initialized;

		/// <summary>
		/// NoInlining keeps every call to this empty method a real call that the JIT does not
		/// inline away.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ModuleStub()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ModuleStub()
		{
		}
	}
}
