// The node types the interface files (Buffers, NodeFactories, Routing, …) derive from, in the
// obfuscated namespaces they name. Nothing else in them is called.
namespace SnJDAyub1obMPkoP8QO
{
    internal interface INode
    {
    }
}

namespace KFmi4ZjSdQJniPJgRps
{
    internal interface DomNode
    {
    }
}
