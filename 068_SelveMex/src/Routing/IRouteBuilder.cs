/*
 * Declares a builder in which most methods turn one to four strings into a node, while the lookup
 * and scratch methods return buffers instead.
 */
using System;

namespace Routing
{
    internal interface IRouteBuilder : SnJDAyub1obMPkoP8QO.INode
    {
        SnJDAyub1obMPkoP8QO.INode Segment(string name);
        SnJDAyub1obMPkoP8QO.INode Section(string name);
        SnJDAyub1obMPkoP8QO.INode Element(string name);
        SnJDAyub1obMPkoP8QO.INode Attribute(string name);
        SnJDAyub1obMPkoP8QO.INode Fragment(string text);
        SnJDAyub1obMPkoP8QO.INode Join(string first, string second, string third);
        SnJDAyub1obMPkoP8QO.INode Combine(string first, string second, string third, string fourth);
        SnJDAyub1obMPkoP8QO.INode Pair(string first, string second);
        /// <summary>
        /// The two-argument overload adds a scope string, as the three-argument Resolve does.
        /// </summary>
        Buffers.IBuffer Lookup(string key);
        Buffers.IBuffer Lookup(string key, string scope);
        SnJDAyub1obMPkoP8QO.INode Resolve(string name, string value);
        SnJDAyub1obMPkoP8QO.INode Resolve(string name, string value, string scope);
        /// <summary>
        /// Unlike every other member here, it takes no input, yet it still returns a buffer.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        Buffers.IBuffer Scratch();
    }
}
