using Xunit;

namespace qualelia.Tests.Utilities012
{
    // xunit runs tests on thread-pool threads: the sleeps and waits here would hold back other
    // parts' timers, so part 012 runs alone, after the parallel tests.
    [CollectionDefinition("012", DisableParallelization = true)]
    public class Serial { }
}
