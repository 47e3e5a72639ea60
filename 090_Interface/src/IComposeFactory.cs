/*
 * Declares a factory contract keyed by a tag guid or an EnumApplication value: callers get
 * IMvvmData objects or created views, add and clear objects by guid, and send string-keyed tuple
 * messages.
 */
using System; 

namespace Interface
{ 
    public interface IComposeFactory
    { 
        object GetApplicationData(EnumApplication ae, object[] args = null); 
        IMvvmData GetViewVmModel(string tagguid, FactoryEnum fe = FactoryEnum.GcData, object[] args = null, int level2 = 0);
       
        void SetJsshTag(string tagguid);
        bool ClearData(string guid);
        void AddGcToFactory(string guid,object gc);
         bool SendMessage(string guid, FactoryEnum fe, Tuple<string, object> args);

         bool SendMessage(EnumApplication ea, Tuple<string, object> args);
        object GetCreatedView(EnumApplication enumApp);
    } 
}
