using System.Collections;
using System.Collections.Generic;

namespace Dictionaries
{
    /// <summary>
    /// A <see cref="System.Collections.IDictionary"/> that wraps another dictionary.
    /// </summary>
    internal interface IWrappedDictionary : System.Collections.IDictionary
    {
        /// <summary>
        /// Gets the underlying dictionary.
        /// </summary>
        /// <value>The underlying dictionary.</value>
        object UnderlyingDictionary { get; }
    }
}
