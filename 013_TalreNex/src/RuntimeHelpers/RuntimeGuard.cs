namespace RuntimeHelpers
{
	// Token: 0x0200000A RID: 10
	internal class RuntimeGuard
	{
		/// <summary>
		/// An explicit static constructor keeps the type from being marked beforefieldinit.
		/// </summary>
		static RuntimeGuard()
		{
		}

		// Token: 0x0600002D RID: 45 RVA: 0x0000216C File Offset: 0x00000516
		internal static void Check()
		{
		}

		// Token: 0x04010633 RID: 263427
		private static bool pending;
	}
}
