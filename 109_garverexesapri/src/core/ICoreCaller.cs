/*
 * Contract that both native bindings chosen by CoreWapper implement.
 */
namespace garverex.esa.pri.core
{
    internal interface ICoreCaller
    {

        void call_init(string inputReserve, string outputReserve);
        string call_hdlReqU16_pussy(string reqName, string req);
    }
}
