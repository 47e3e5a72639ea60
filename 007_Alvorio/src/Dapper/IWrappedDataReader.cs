using System.Data;
using System.Data.Common;

namespace Dapper
{
    /// <summary>
    /// Describes a data reader that can reveal the underlying data reader and command.
    /// </summary>
    public interface IWrappedDataReader : IDataReader
    {
        /// <summary>
        /// The wrapped reader.
        /// </summary>
        IDataReader Reader { get; }

        /// <summary>
        /// The command associated with the reader.
        /// </summary>
        IDbCommand Command { get; }
    }
}
