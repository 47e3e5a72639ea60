/*
 * Extends DomNode with a read-only Version, a settable Encoding property, and SpecialName-marked
 * GetEncoding and SetEncoding methods.
 */
using System;
using System.Text;

namespace EncodingSettings
{
    internal interface IEncodingSettings : KFmi4ZjSdQJniPJgRps.DomNode
    {
        string Version { get; }

        string Encoding { get; set; }

        [System.Runtime.CompilerServices.SpecialName]
        string GetEncoding();

        [System.Runtime.CompilerServices.SpecialName]
        void SetEncoding(string 值);
    }
}
