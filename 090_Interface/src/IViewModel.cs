/*
 * A tagged, disposable view-model object that loads data for a guid string.
 */
namespace Interface
{ 
    public interface IViewModel:IMvvmData
    { 
        void LoadData(string guid); 
    }
}
