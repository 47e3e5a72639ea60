// Stand-in for Nancy's NancyModule (Nancy is not served): a module keeps its routes and the request
// being handled; with no host engine here nothing calls them.
using System;
using System.Collections.Generic;
using System.IO;

namespace Nancy
{
    /// <summary>The request a route handles.</summary>
    public class Request
    {
        public Request(string method, string path, Stream body)
        {
            Method = method;
            Path = path;
            Body = body;
        }

        public string Method { get; private set; }
        public string Path { get; private set; }
        public Stream Body { get; private set; }
    }

    public abstract class NancyModule
    {
        readonly Dictionary<string, Func<dynamic, object>> routes = new Dictionary<string, Func<dynamic, object>>();

        protected NancyModule()
        {
        }

        protected NancyModule(string modulePath)
        {
            ModulePath = modulePath;
        }

        public string ModulePath { get; private set; }

        /// <summary>The request being handled.</summary>
        public Request Request { get; set; }

        /// <summary>Registered routes, "METHOD path" → action.</summary>
        public IDictionary<string, Func<dynamic, object>> Routes
        {
            get { return routes; }
        }

        public void Get(string path, Func<dynamic, object> action)
        {
            routes["GET " + path] = action;
        }

        public void Post(string path, Func<dynamic, object> action)
        {
            routes["POST " + path] = action;
        }
    }
}

namespace Nancy.Hosting.Self
{
    /// <summary>Marks the self-host namespace; the host engine itself is not part of this stand-in.</summary>
    internal static class NamespaceMarker
    {
    }
}
