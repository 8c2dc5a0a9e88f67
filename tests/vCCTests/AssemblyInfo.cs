using Xunit;

// The WinForms tests pump messages on one UI thread: run the tests one after another, all on one
// thread (Mono's X11 driver blocks on a message sent to a window of another thread).
[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]
