using Xunit;

// The tests share one X display, the printer and per-process settings, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
