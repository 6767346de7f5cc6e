using Xunit;

// The game's singletons and the engine stand-in's scene are process-wide: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
