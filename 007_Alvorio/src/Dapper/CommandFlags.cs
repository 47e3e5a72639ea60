using System;

namespace Dapper
{
    /// <summary>
    /// Flags for controlling dapper internal behavior, not the underlying database system.
    /// </summary>
    [Flags]
    public enum CommandFlags
    {
        /// <summary>
        /// No buffering, no pipelining, no custom cache.
        /// </summary>
        None = 0,

        /// <summary>
        /// True if buffered reader should be used.
        /// </summary>
        Buffered = 1 << 0,

        /// <summary>
        /// True if the query is already cached and parameters should go directly into IDbCommand.
        /// </summary>
        Pipelined = 1 << 1,

        /// <summary>
        /// True if we should skip the default cache.
        /// </summary>
        NoCache = 1 << 2,
    }
}
