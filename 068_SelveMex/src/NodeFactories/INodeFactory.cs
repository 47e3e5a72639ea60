/*
 * Extends DomNode with string-driven factories that each return a DomNode: elements, comments,
 * text, attributes, CDATA, entity references and namespaced variants. It also declares lookup
 * methods.
 */
namespace NodeFactories
{
    internal interface INodeFactory : KFmi4ZjSdQJniPJgRps.DomNode
    {
        KFmi4ZjSdQJniPJgRps.DomNode CreateElement(string 类型名);

        KFmi4ZjSdQJniPJgRps.DomNode CreateComment(string 类型名);

        KFmi4ZjSdQJniPJgRps.DomNode CreateText(string 类型名);

        KFmi4ZjSdQJniPJgRps.DomNode CreateAttribute(string 类型名);

        KFmi4ZjSdQJniPJgRps.DomNode CreateCData(string p0);

        KFmi4ZjSdQJniPJgRps.DomNode CreateElementNs(string 类型名, string 成员名, string 区分大小写);

        KFmi4ZjSdQJniPJgRps.DomNode CreateAttributeNs(string 类型名, string 成员名, string 调用约定, string 区分大小写);

        KFmi4ZjSdQJniPJgRps.DomNode CreateEntityReference(string 成员名, string 类型名);

        /// <summary>
        /// SelectNode, SelectNodeNs and GetBuilder return INodeAttachment, which ties this contract
        /// to NodeAttachments, whereas SelectSingleNode and SelectSingleNodeNs return a plain
        /// DomNode.
        /// </summary>
        NodeAttachments.INodeAttachment SelectNode(string 类型名);

        NodeAttachments.INodeAttachment SelectNodeNs(string 类型名, string 成员名);

        KFmi4ZjSdQJniPJgRps.DomNode SelectSingleNode(string 类型名, string 成员名);

        KFmi4ZjSdQJniPJgRps.DomNode SelectSingleNodeNs(string 类型名, string 成员名, string 对象列表);

        [System.Runtime.CompilerServices.SpecialName]
        NodeAttachments.INodeAttachment GetBuilder();
    }
}
