using Xunit;

// The clients keep process-wide state (static configuration, ServicePointManager, the
// configuration system Mono reads lazily), so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
