using Xunit;

// The engine stand-in is one static world, as Unity's is: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
