using Xunit;

// log4net's configuration and its LogFile property are global to the process: the test classes that
// configure a Logger (Tests.PrintUip, Tests.ProfibusUip's logger tests) must not run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
