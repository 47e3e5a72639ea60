/*
 * Holds a TaskRunner set through SetRunner and hands Run calls to it; SetRunner must come before
 * Run.
 */
using System.Runtime.CompilerServices;
using gJ2WiAeNkOU0AmQhyR;

namespace ClientBridge
{
	internal class TaskForwarder
	{
		private TaskRunner runner;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetRunner(TaskRunner runner)
		{
			this.runner = runner;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Run()
		{
			runner.Run();
		}
	}
}
