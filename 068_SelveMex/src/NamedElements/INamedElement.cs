/*
 * Extends DomNode with a read-only Name and three SpecialName-marked string readers: ReadKey,
 * ReadValue and ReadTitle.
 */
namespace NamedElements
{
    internal interface INamedElement : KFmi4ZjSdQJniPJgRps.DomNode
    {
        string Name { get;}

        [System.Runtime.CompilerServices.SpecialName]
        string ReadKey();

        [System.Runtime.CompilerServices.SpecialName]
        string ReadValue();

        [System.Runtime.CompilerServices.SpecialName]
        string ReadTitle();
    }
}
