// Stand-in for Nancy's self-host (Nancy.Hosting.Self, not served): listens on the base URIs with
// HttpListener; a request goes to a new instance of the module (in the loaded assemblies and those
// of the program folder that reference Nancy) that has its route; each request is served on a thread
// of its own, so that a busy thread pool cannot hold it up. A GET that no route takes is answered with the file of that path under the program folder,
// standing in for the program's static-content conventions (its bootstrapper is not in the sources).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Nancy.Hosting.Self
{
    public class NancyHost : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public NancyHost(params Uri[] baseUris)
        {
            foreach (Uri u in baseUris)
            {
                string s = u.ToString();
                listener.Prefixes.Add(s.EndsWith("/") ? s : s + "/");
            }
        }

        public void Start()
        {
            LoadModuleAssemblies();
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            if (listener.IsListening) listener.Stop();
        }

        public void Dispose()
        {
            Stop();
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Handle(ctx)) { IsBackground = true }.Start();
            }
        }

        private static void Handle(HttpListenerContext ctx)
        {
            try
            {
                string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
                string key = ctx.Request.HttpMethod + " " + path;
                MemoryStream body = new MemoryStream();
                ctx.Request.InputStream.CopyTo(body);
                body.Position = 0;
                foreach (Type t in AppDomain.CurrentDomain.GetAssemblies().Where(ReferencesNancy).SelectMany(Types))
                {
                    if (t.IsAbstract || !typeof(NancyModule).IsAssignableFrom(t) || t.GetConstructor(Type.EmptyTypes) == null) continue;
                    NancyModule module = (NancyModule)Activator.CreateInstance(t);
                    Func<dynamic, object> action;
                    if (!module.Routes.TryGetValue(key, out action)) continue;
                    module.Request = new Request(body);
                    Write(ctx, action(new System.Dynamic.ExpandoObject()));
                    return;
                }
                string file = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.TrimStart('/').Replace('/', Path.DirectorySeparatorChar)));
                if (ctx.Request.HttpMethod == "GET" && file.StartsWith(Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory)) && File.Exists(file))
                {
                    byte[] data = File.ReadAllBytes(file);
                    ctx.Response.ContentType = System.Web.MimeMapping.GetMimeMapping(file);
                    ctx.Response.OutputStream.Write(data, 0, data.Length);
                }
                else
                {
                    ctx.Response.StatusCode = (int)HttpStatusCode.NotFound;
                }
            }
            catch (Exception)
            {
                ctx.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
            }
            finally
            {
                ctx.Response.Close();
            }
        }

        /// <summary>Loads the program folder's assemblies that reference Nancy, as Nancy's assembly catalog does.</summary>
        private static void LoadModuleAssemblies()
        {
            var loaded = new System.Collections.Generic.HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name), StringComparer.OrdinalIgnoreCase);
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                try
                {
                    if (loaded.Contains(Path.GetFileNameWithoutExtension(dll))) continue;
                    if (System.Reflection.Assembly.ReflectionOnlyLoadFrom(dll).GetReferencedAssemblies().Any(r => r.Name == "Nancy"))
                        System.Reflection.Assembly.LoadFrom(dll);
                }
                catch (Exception)
                {
                }
            }
        }

        private static bool ReferencesNancy(System.Reflection.Assembly a)
        {
            try
            {
                return !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == "Nancy");
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static Type[] Types(System.Reflection.Assembly a)
        {
            try
            {
                return a.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null).ToArray();
            }
        }

        private static void Write(HttpListenerContext ctx, object result)
        {
            if (result is HttpStatusCode)
            {
                ctx.Response.StatusCode = (int)(HttpStatusCode)result;
                return;
            }
            if (result == null) return;
            byte[] data = Encoding.UTF8.GetBytes(result.ToString());
            ctx.Response.ContentType = "text/plain; charset=utf-8";
            ctx.Response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
