// The iText port's static tables do not stand concurrent first use under Mono: run the tests one by one.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
