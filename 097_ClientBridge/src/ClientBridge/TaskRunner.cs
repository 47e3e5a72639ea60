// The task that TaskForwarder runs (an obfuscator-renamed own class, missing). The fragment shows
// only its one call, so it is the plain base a task derives from.
namespace gJ2WiAeNkOU0AmQhyR
{
    internal abstract class TaskRunner
    {
        public abstract void Run();
    }
}
