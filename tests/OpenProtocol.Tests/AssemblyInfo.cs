using Xunit;

// The tests open windows and sockets; they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
