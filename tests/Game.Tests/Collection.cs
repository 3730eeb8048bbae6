using Xunit;

// The stand-in engine is static: tests that use it run one at a time.
[CollectionDefinition("engine", DisableParallelization = true)]
public class EngineCollection { }
