using Xunit;

// The tests share one module stand-in and its serial ports, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
