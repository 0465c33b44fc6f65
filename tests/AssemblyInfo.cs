using Xunit;

// The scripts and the engine's stand-in share static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
