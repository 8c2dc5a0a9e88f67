using Xunit;

// The WinForms tests pump messages on one UI thread: run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
