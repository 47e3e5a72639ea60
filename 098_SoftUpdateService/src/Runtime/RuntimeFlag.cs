/*
 * Internal static holder with an Initialize hook and a private initialized flag.
 */
namespace SoftUpdateService.Runtime
{
	internal class RuntimeFlag
	{
		internal static void Initialize()
		{
		}

		private static bool initialized;
	}
}
