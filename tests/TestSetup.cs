using Xunit;

// The engine stand-in is one global world (as Unity's is), so tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
