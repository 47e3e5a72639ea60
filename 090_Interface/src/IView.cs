/*
 * A tagged, disposable view object with a parameterless CreateVm operation.
 */
namespace Interface
{ 
    public interface IView:IMvvmData
    { 
        void CreateVm();
    } 
}
