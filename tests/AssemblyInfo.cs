using Xunit;

// The engine stand-in and UserPrefs are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
