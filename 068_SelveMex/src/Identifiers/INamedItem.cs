/*
 * Declares a named node with three parameterless string accessors; only their signatures are
 * fixed, and each implementer decides what they return.
 */
using System.Data.SqlClient;

namespace Identifiers
{
    internal interface INamedItem : SnJDAyub1obMPkoP8QO.INode
    {
        string Name { get; }
        [System.Runtime.CompilerServices.SpecialName]
        string Heading();
        [System.Runtime.CompilerServices.SpecialName]
        string Tag();
        [System.Runtime.CompilerServices.SpecialName]
        string Alias();
    }
}
