/*
 * Shared base for IView and IViewModel: a settable tag guid, plus disposal.
 */
using System; 

namespace Interface
{ 
    public interface IMvvmData:IDisposable
    { 
        String tagGuid { get; set; } 
    } 
}
