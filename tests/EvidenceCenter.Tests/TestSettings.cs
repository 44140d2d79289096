using Xunit;

// Many jobs keep process-wide settings (Fennetor.IO.Configuration, ApplicationEnvironment), so test classes run one
// after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
