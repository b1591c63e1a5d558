using Xunit;

// The watchers and servers are timing-sensitive and share files in the output folder: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
