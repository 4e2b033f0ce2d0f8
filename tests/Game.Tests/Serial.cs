using Xunit;

// The engine and Global are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
