/*
 * Declares a node that exposes a version and an encoding, which can be reached both as a property
 * and through a pair of methods.
 */
using System;

namespace Declarations
{
    internal interface IDeclaration : SnJDAyub1obMPkoP8QO.INode
    {
        string Version { get; }
        [System.Runtime.CompilerServices.SpecialName]
        void WriteEncoding(string encoding);
        string Encoding { get; set; }
        [System.Runtime.CompilerServices.SpecialName]
        string ReadEncoding();
    }
}
