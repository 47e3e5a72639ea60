// The host and handler types ScopeState carries (not in the repo; nothing in the repo reads their members).
namespace Hosting
{
    internal class HostContext
    {
    }
}

namespace Handling
{
    internal class RequestHandler
    {
    }
}
