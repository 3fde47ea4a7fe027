using Xunit;

// The stand-ins take their folders from process-wide settings (environment variables), so test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
