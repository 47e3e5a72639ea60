/*
 * Declares an internal class with no members or behaviour.
 */
using IPCCheckServer.CheckBizlogic;
using Newtonsoft.Json;


namespace ExtendCheck
{
    class ServiceDescription
    {

    }
}
