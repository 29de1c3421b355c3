using Xunit;

// The game tests share one screen and the app tests one console, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
