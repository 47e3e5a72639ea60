/*
 * Declares a node that merges other nodes, encodes strings and reports emptiness.
 */
namespace Buffers
{
    internal interface IBuffer : SnJDAyub1obMPkoP8QO.INode
    {
        void Merge(SnJDAyub1obMPkoP8QO.INode node);
        string Encode(string value);
        bool IsEmpty { get; }
    }
}
