using Xunit;

// The units use fixed ports (TCP monitor 13000, command host 8081, updater host 8090): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
