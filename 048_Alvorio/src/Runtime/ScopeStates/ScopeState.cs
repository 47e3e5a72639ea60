/*
 * Bundles an arbitrary state object with a host context and a request handler into one holder
 * whose public fields stay writable after construction.
 */
namespace Runtime.ScopeStates {
    using System.Runtime.CompilerServices;
    using Handling;
    using Hosting;

    internal class ScopeState {
        public Hosting.HostContext Host;
        public Handling.RequestHandler Handler;
        public object State;

        /// <summary>
        /// The JIT never inlines this constructor, so it keeps its own stack frame at every call
        /// site.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScopeState(object state, Hosting.HostContext host, Handling.RequestHandler handler) {
            State = state;
            Host = host;
            Handler = handler;
        }
    }
}
