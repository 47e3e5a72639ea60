// Stands in for the mshtml interop types (IE DOM): HTMLDocument, IHTMLElement, IHTMLDOMNode,
// IHTMLStyle, IHTMLElementCollection, DispHTMLDocument, HTMLAnchorElement and HTMLAnchorElementClass, with the members the callers use.
using System.Collections;

namespace mshtml
{
    public interface IHTMLElement
    {
        object getAttribute(string strAttributeName, int lFlags = 0);
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1);
        bool removeAttribute(string strAttributeName, int lFlags = 1);
        string tagName { get; }
        string innerHTML { get; set; }
        string innerText { get; set; }
        object all { get; }
        object children { get; }
        IHTMLElement parentElement { get; }
        IHTMLStyle style { get; }
    }

    /// <summary>An element's inline style.</summary>
    public interface IHTMLStyle
    {
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1);
    }

    public interface IHTMLDOMNode
    {
        IHTMLDOMNode parentNode { get; }
        IHTMLDOMNode appendChild(IHTMLDOMNode newChild);
        IHTMLDOMNode removeChild(IHTMLDOMNode oldChild);
        IHTMLDOMNode cloneNode(bool fDeep);
    }

    public interface IHTMLElementCollection : IEnumerable
    {
        int length { get; set; }
        object item(object name, object index);
    }

    public interface HTMLDocument
    {
        IHTMLElementCollection getElementsByTagName(string v);
        IHTMLElement getElementById(string v);
        IHTMLElement createElement(string eTag);
    }

    /// <summary>The document's dispatch interface (the same members as HTMLDocument).</summary>
    public interface DispHTMLDocument : HTMLDocument
    {
    }

    /// <summary>An anchor (a) element as an element.</summary>
    public interface HTMLAnchorElement : IHTMLElement
    {
        string href { get; set; }
    }

    /// <summary>An anchor (a) element.</summary>
    public class HTMLAnchorElementClass
    {
        public virtual string href { get; set; }

        public virtual void IHTMLElement_set_innerText(string p)
        {
        }
    }
}
