/*
 * Extends DomNode with Attach taking a DomNode, a string-to-string Transform, and a
 * SpecialName-marked IsActive flag.
 */
namespace NodeAttachments
{
    internal interface INodeAttachment : KFmi4ZjSdQJniPJgRps.DomNode
    {
        void Attach(KFmi4ZjSdQJniPJgRps.DomNode 派生类名称);

        string Transform(string 类型名);

        [System.Runtime.CompilerServices.SpecialName]
        bool IsActive();
    }
}
