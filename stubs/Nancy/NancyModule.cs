// Stand-in for Nancy's NancyModule and self-host (Nancy is not served): a module keeps its routes;
// NancyHost (Nancy.Hosting.Self) listens on its base URIs with HttpListener and hands each request to
// the route of a module found in the loaded assemblies, as Nancy's default bootstrapper does.
using System;
using System.Collections.Generic;
using System.IO;

namespace Nancy
{
    /// <summary>The request a route handles.</summary>
    public class Request
    {
        public Request(Stream body)
        {
            Body = body;
        }

        public Stream Body { get; private set; }
    }

    /// <summary>HTTP status codes a route may return.</summary>
    public enum HttpStatusCode
    {
        OK = 200,
        NotFound = 404,
        InternalServerError = 500
    }

    public abstract class NancyModule
    {
        readonly Dictionary<string, Func<dynamic, object>> routes = new Dictionary<string, Func<dynamic, object>>(StringComparer.OrdinalIgnoreCase);

        protected NancyModule()
        {
        }

        /// <summary>The request being handled.</summary>
        public Request Request { get; set; }

        /// <summary>Registered routes, "METHOD path" → action.</summary>
        public IDictionary<string, Func<dynamic, object>> Routes
        {
            get { return routes; }
        }

        public void Post(string path, Func<dynamic, object> action)
        {
            routes["POST " + path] = action;
        }
    }
}
