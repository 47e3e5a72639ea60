/*
 * Receives a message as a string key plus object payload, returning bool.
 */
using System; 

namespace Interface
{ 
    public interface IMessage
    { 
        bool ReceiveMessage(Tuple<string,object> args); 
    }
}
