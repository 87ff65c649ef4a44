using Xunit;

// Mono's test host now and then crashes when test classes start and reap processes at the same
// time, and a crash leaves the TCP monitor responder holding its fixed port 13000: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
