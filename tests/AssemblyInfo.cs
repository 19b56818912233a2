using Xunit;

// The tests share one database file, one ini file and one X display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
