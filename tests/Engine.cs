using Xunit;

// The engine stand-in is one shared state: tests never run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
