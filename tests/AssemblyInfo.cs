using Xunit;

// The tests share the program's static configuration, its settings and one scratch HOME (test.runsettings),
// so they run one after another as one collection. With xunit.runner.json's "aggressive" algorithm they also
// run on one worker thread, as the program's UI does: Mono's WinForms hands every posted callback (a download's
// completion, a query's result) to the first thread that made a control, and a test on another thread waits forever.
[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly, MaxParallelThreads = 1)]
