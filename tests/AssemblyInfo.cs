using Xunit;

// log4net's default repository, the thread context and the console are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
