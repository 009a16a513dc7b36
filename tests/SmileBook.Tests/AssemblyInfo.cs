using Xunit;

// The program keeps its documents, history and database connection in static classes.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
