/*
 * Declares an internal helper whose static Initialize method has an empty body.
 */
namespace StartupSupport
{
	internal class InitHelper
	{
		internal static void Initialize()
		{
		}
	}
}
