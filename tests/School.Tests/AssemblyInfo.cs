// Test classes that draw forms at the same time crash Mono's graphics library, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
