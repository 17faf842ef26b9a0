using Xunit;

// The tests share the program's static configuration, its settings and one scratch HOME (test.runsettings).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
