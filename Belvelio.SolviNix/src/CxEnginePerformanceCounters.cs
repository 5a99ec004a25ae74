/*
 * Sets up and exposes Windows performance counters that report error and request rates and the
 * average duration of each of twelve timed operations. The static constructor creates the counter
 * category on the local machine when it is absent. It then opens a writable instance for every
 * counter and stores it in a private field, which a read-only property returns. Each average is a
 * pair: a timer counter that accumulates elapsed time and a base counter that counts calls.
 * Callers capture a start time, run the operation, then pass the matching pair to
 * AdvanceAvgCounter, which adds the elapsed time and one call.
 */
using System;
using System.Diagnostics;


namespace Belvelio.SolviNix
{
    /// <summary>
    /// Holds only static state, so every caller in the process shares the same counter instances.
    /// They are created and opened once, the first time any member of the class is touched.
    /// </summary>
    public static class CxEnginePerformanceCounters
    {

        /// <summary>
        /// Writable handles to the two rate counters; callers increment them once per error or
        /// request, and the reader derives the per-second rate from successive samples.
        /// </summary>
        private static PerformanceCounter errorPerSecondCounter;
        private static PerformanceCounter requestsPerSecondCounter;

        /// <summary>
        /// Each of these pairs backs one average: the first field accumulates elapsed time and the
        /// second counts completed calls. The two must be advanced together through
        /// AdvanceAvgCounter; advancing only one skews the average that readers see.
        /// </summary>
        private static PerformanceCounter beginBuildAvgDurationCounter;
        private static PerformanceCounter beginBuildAvgDurationBaseCounter;

        private static PerformanceCounter beginBuildAndRunQueryAvgDurationCounter;
        private static PerformanceCounter beginBuildAndRunQueryAvgDurationBaseCounter;

        private static PerformanceCounter destroyEngineAvgDurationCounter;
        private static PerformanceCounter destroyEngineAvgDurationBaseCounter;

        private static PerformanceCounter getEngineCacheAvgDurationCounter;
        private static PerformanceCounter getEngineCacheAvgDurationBaseCounter;

        private static PerformanceCounter cancelAvgDurationCounter;
        private static PerformanceCounter cancelAvgDurationBaseCounter;

        private static PerformanceCounter getStatusAvgDurationCounter;
        private static PerformanceCounter getStatusAvgDurationBaseCounter;

        private static PerformanceCounter beginRunQueryAvgDurationCounter;
        private static PerformanceCounter beginRunQueryAvgDurationBaseCounter;

        private static PerformanceCounter getResultsAvgDurationCounter;
        private static PerformanceCounter getResultsAvgDurationBaseCounter;

        private static PerformanceCounter getSourceToDOMMappingAvgDurationCounter;
        private static PerformanceCounter getSourceToDOMMappingAvgDurationBaseCounter;

        private static PerformanceCounter getCPUUtilizationAvgDurationCounter;
        private static PerformanceCounter getCPUUtilizationAvgDurationBaseCounter;

        private static PerformanceCounter getNumberOfCPUsAvgDurationCounter;
        private static PerformanceCounter getNumberOfCPUsAvgDurationBaseCounter;

        private static PerformanceCounter getNumberOfActiveEnginesAvgDurationCounter;
        private static PerformanceCounter getNumberOfActiveEnginesAvgDurationBaseCounter;

        /// <summary>
        /// Returns the instance opened by the static constructor. No property creates or reopens a
        /// counter, so each one yields the same object for the life of the process.
        /// </summary>
        public static PerformanceCounter ErrorPerSecondCounter
        {
            get { return errorPerSecondCounter; }
        }

        /// <summary>
        /// A plain rate counter with no base, so a single Increment per request is all it needs.
        /// </summary>
        public static PerformanceCounter RequestsPerSecondCounter
        {
            get { return requestsPerSecondCounter; }
        }

        /// <summary>
        /// Pass this together with BeginBuildAvgDurationBaseCounter to AdvanceAvgCounter; pairing
        /// it with another operation's base would divide this operation's time by the wrong call
        /// count.
        /// </summary>
        public static PerformanceCounter BeginBuildAvgDurationCounter
        {
            get { return beginBuildAvgDurationCounter; }
        }

        /// <summary>
        /// Counts BeginBuild calls and is the divisor for the time accumulated in
        /// BeginBuildAvgDurationCounter, so it rises by exactly one per timed call.
        /// </summary>
        public static PerformanceCounter BeginBuildAvgDurationBaseCounter
        {
            get { return beginBuildAvgDurationBaseCounter; }
        }

        public static PerformanceCounter BeginBuildAndRunQueryAvgDurationCounter
        {
            get { return beginBuildAndRunQueryAvgDurationCounter; }
        }

        public static PerformanceCounter BeginBuildAndRunQueryAvgDurationBaseCounter
        {
            get { return beginBuildAndRunQueryAvgDurationBaseCounter; }
        }

        public static PerformanceCounter DestroyEngineAvgDurationCounter
        {
            get { return destroyEngineAvgDurationCounter; }
        }

        public static PerformanceCounter DestroyEngineAvgDurationBaseCounter
        {
            get { return destroyEngineAvgDurationBaseCounter; }
        }

        public static PerformanceCounter GetEngineCacheAvgDurationCounter
        {
            get { return getEngineCacheAvgDurationCounter; }
        }

        public static PerformanceCounter GetEngineCacheAvgDurationBaseCounter
        {
            get { return getEngineCacheAvgDurationBaseCounter; }
        }

        public static PerformanceCounter CancelAvgDurationCounter
        {
            get { return cancelAvgDurationCounter; }
        }

        public static PerformanceCounter CancelAvgDurationBaseCounter
        {
            get { return cancelAvgDurationBaseCounter; }
        }

        public static PerformanceCounter GetStatusAvgDurationCounter
        {
            get { return getStatusAvgDurationCounter; }
        }

        public static PerformanceCounter GetStatusAvgDurationBaseCounter
        {
            get { return getStatusAvgDurationBaseCounter; }
        }

        public static PerformanceCounter BeginRunQueryAvgDurationCounter
        {
            get { return beginRunQueryAvgDurationCounter; }
        }

        public static PerformanceCounter BeginRunQueryAvgDurationBaseCounter
        {
            get { return beginRunQueryAvgDurationBaseCounter; }
        }

        public static PerformanceCounter GetResultsAvgDurationCounter
        {
            get { return getResultsAvgDurationCounter; }
        }

        public static PerformanceCounter GetResultsAvgDurationBaseCounter
        {
            get { return getResultsAvgDurationBaseCounter; }
        }

        public static PerformanceCounter GetSourceToDOMMappingAvgDurationCounter
        {
            get { return getSourceToDOMMappingAvgDurationCounter; }
        }

        public static PerformanceCounter GetSourceToDOMMappingAvgDurationBaseCounter
        {
            get { return getSourceToDOMMappingAvgDurationBaseCounter; }
        }

        public static PerformanceCounter GetCPUUtilizationAvgDurationCounter
        {
            get { return getCPUUtilizationAvgDurationCounter; }
        }

        public static PerformanceCounter GetCPUUtilizationAvgDurationBaseCounter
        {
            get { return getCPUUtilizationAvgDurationBaseCounter; }
        }

        public static PerformanceCounter GetNumberOfCPUsAvgDurationCounter
        {
            get { return getNumberOfCPUsAvgDurationCounter; }
        }

        public static PerformanceCounter GetNumberOfCPUsAvgDurationBaseCounter
        {
            get { return getNumberOfCPUsAvgDurationBaseCounter; }
        }

        /// <summary>
        /// As with every Avg property pair here, the timer and its base share one operation name
        /// and differ only by the Base suffix, which mirrors the " base" suffix on the counter
        /// names.
        /// </summary>
        public static PerformanceCounter GetNumberOfActiveEnginesAvgDurationCounter
        {
            get { return getNumberOfActiveEnginesAvgDurationCounter; }
        }

        /// <summary>
        /// This is the last base property. The class exposes no method to reset or close counters,
        /// so the handles stay open for the process lifetime.
        /// </summary>
        public static PerformanceCounter GetNumberOfActiveEnginesAvgDurationBaseCounter
        {
            get { return getNumberOfActiveEnginesAvgDurationBaseCounter; }
        }

        /// <summary>
        /// The CLR runs this once, before the first access to any member, and blocks other threads
        /// until it finishes. If anything here throws, for example when the process lacks rights to
        /// create the category, the type stays unusable and every later access throws
        /// TypeInitializationException.
        /// </summary>
        static CxEnginePerformanceCounters()
        {
            // The category is built only when it does not yet exist, so a machine that already has
            // it keeps its old counter set. Adding, renaming or retyping a counter below takes
            // effect only after the existing category is deleted; until then, opening a name that
            // the existing category lacks fails.
            if (!PerformanceCounterCategory.Exists("CxEngineCounters"))
            {
                // Entries are registered in the order they are added, which matters for the
                // averages: each base entry has to come right after the timer entry it divides.
                CounterCreationDataCollection perfCollection = new CounterCreationDataCollection();

                //Error counter
                CounterCreationData errorCounterData = new CounterCreationData();
                // These name strings are the only link to the fields set later through GetCounter,
                // so each one here must match the name passed there character for character,
                // including spacing.
                errorCounterData.CounterName = "# errors / sec";
                errorCounterData.CounterHelp = "Number of errors per second";
                // RateOfCountsPerSecond32 stores a running count, and the reader divides the rise
                // between two samples by the time between them. For example, 30 increments over a
                // 10 second interval show as 3 per second.
                errorCounterData.CounterType = PerformanceCounterType.RateOfCountsPerSecond32;

                perfCollection.Add(errorCounterData);

                //Requests counter
                CounterCreationData requestsCounterData = new CounterCreationData();
                requestsCounterData.CounterName = "# requests / sec";
                requestsCounterData.CounterHelp = "Number of requests per second";
                requestsCounterData.CounterType = PerformanceCounterType.RateOfCountsPerSecond32;

                perfCollection.Add(requestsCounterData);


                //BeginBuild counters
                CounterCreationData beginBuildCounterData = new CounterCreationData();
                beginBuildCounterData.CounterName = "average time per BeginBuild";
                beginBuildCounterData.CounterHelp = "Average duration per BeginBuild execution";
                // AverageTimer32 is read as (change in counter / system frequency) / change in
                // base, which is the average seconds per call. Example: calls of 5 ms and 15 ms
                // add 50,000 and 150,000 at a 10 MHz frequency. That is 200,000 / 10,000,000 =
                // 0.02 s over 2 calls, shown as 0.01 s.
                beginBuildCounterData.CounterType = PerformanceCounterType.AverageTimer32;

                perfCollection.Add(beginBuildCounterData);

                CounterCreationData beginBuildBaseCounterData = new CounterCreationData();
                beginBuildBaseCounterData.CounterName = "average time per BeginBuild base";
                beginBuildBaseCounterData.CounterHelp = "Average duration per BeginBuild execution base";
                // The raw value of an AverageBase is just the call count. It is consumed as the
                // denominator of the AverageTimer32 added immediately before it, which is why it
                // follows that entry directly.
                beginBuildBaseCounterData.CounterType = PerformanceCounterType.AverageBase;

                perfCollection.Add(beginBuildBaseCounterData);


                //BeginBuildAndRunQuery counters
                CounterCreationData beginBuildAndRunQueryCounterData = new CounterCreationData();
                // BeginBuildAndRunQuery has its own pair, separate from the BeginBuild and
                // BeginRunQuery pairs, so time recorded here never enters their averages.
                beginBuildAndRunQueryCounterData.CounterName = "average time per BeginBuildAndRunQuery";
                beginBuildAndRunQueryCounterData.CounterHelp = "Average duration per BeginBuildAndRunQuery execution";
                beginBuildAndRunQueryCounterData.CounterType = PerformanceCounterType.AverageTimer32;

                perfCollection.Add(beginBuildAndRunQueryCounterData);

                CounterCreationData beginBuildAndRunQueryBaseCounterData = new CounterCreationData();
                beginBuildAndRunQueryBaseCounterData.CounterName = "average time per BeginBuildAndRunQuery base";
                beginBuildAndRunQueryBaseCounterData.CounterHelp = "Average duration per BeginBuildAndRunQuery execution base";
                beginBuildAndRunQueryBaseCounterData.CounterType = PerformanceCounterType.AverageBase;

                perfCollection.Add(beginBuildAndRunQueryBaseCounterData);


                //DestroyEngine counters
                CounterCreationData destroyEngineCounterData = new CounterCreationData();
                // From here on every operation follows the same two-entry pattern, timer then
                // base. When adding an operation, keep that pairing and order, and add a matching
                // field, property and GetCounter line.
                destroyEngineCounterData.CounterName = "average time per DestroyEngine";
                destroyEngineCounterData.CounterHelp = "Average duration per DestroyEngine execution";
                destroyEngineCounterData.CounterType = PerformanceCounterType.AverageTimer32;

                perfCollection.Add(destroyEngineCounterData);

                CounterCreationData destroyEngineBaseCounterData = new CounterCreationData();
                destroyEngineBaseCounterData.CounterName = "average time per DestroyEngine base";
                destroyEngineBaseCounterData.CounterHelp = "Average duration per DestroyEngine execution base";
                destroyEngineBaseCounterData.CounterType = PerformanceCounterType.AverageBase;

                perfCollection.Add(destroyEngineBaseCounterData);


                //GetEngineCache counters
                CounterCreationData getEngineCacheCounterData = new CounterCreationData();
                getEngineCacheCounterData.CounterName = "average time per GetEngineCache";
                getEngineCacheCounterData.CounterHelp = "Average duration per GetEngineCache execution";
                getEngineCacheCounterData.CounterType = PerformanceCounterType.AverageTimer32;

                perfCollection.Add(getEngineCacheCounterData);

                CounterCreationData getEngineCacheBaseCounterData = new CounterCreationData();
                getEngineCacheBaseCounterData.CounterName = "average time per GetEngineCache base";
                getEngineCacheBaseCounterData.CounterHelp = "Average duration per GetEngineCache execution base";
                getEngineCacheBaseCounterData.CounterType = PerformanceCounterType.AverageBase;

                perfCollection.Add(getEngineCacheBaseCounterData);


                //Cancel counters
                CounterCreationData cancelCounterData = new CounterCreationData();
                cancelCounterData.CounterName = "average time per Cancel";
                cancelCounterData.CounterHelp = "Average duration per Cancel execution";
                cancelCounterData.CounterType = PerformanceCounterType.AverageTimer32;

                perfCollection.Add(cancelCounterData);

                CounterCreationData cancelBaseCounterData = new CounterCreationData();
                cancelBaseCounterData.CounterName = "average time per Cancel base";
                cancelBaseCounterData.CounterHelp = "Average duration per Cancel execution base";
                cancelBaseCounterData.CounterType = PerformanceCounterType.AverageBase;

                perfCollection.Add(cancelBaseCounterData);


                //GetStatus counters
                CounterCreationData getStatusCounterData = new CounterCreationData();
                getStatusCounterData.CounterName = "average time per GetStatus";
                getStatusCounterData.CounterHelp = "Average duration per GetStatus execution";
                getStatusCounterData.CounterType = PerformanceCounterType.AverageTimer32;

                perfCollection.Add(getStatusCounterData);

                CounterCreationData getStatusBaseCounterData = new CounterCreationData();
                getStatusBaseCounterData.CounterName = "average time per GetStatus base";
                getStatusBaseCounterData.CounterHelp = "Average duration per GetStatus execution base";
                getStatusBaseCounterData.CounterType = PerformanceCounterType.AverageBase;

                perfCollection.Add(getStatusBaseCounterData);


                //BeginRunQuery counters
                CounterCreationData beginRunQueryCounterData = new CounterCreationData();
                beginRunQueryCounterData.CounterName = "average time per BeginRunQuery";
                beginRunQueryCounterData.CounterHelp = "Average duration per BeginRunQuery execution";
                beginRunQueryCounterData.CounterType = PerformanceCounterType.AverageTimer32;

                perfCollection.Add(beginRunQueryCounterData);

                CounterCreationData beginRunQueryBaseCounterData = new CounterCreationData();
                beginRunQueryBaseCounterData.CounterName = "average time per BeginRunQuery base";
                beginRunQueryBaseCounterData.CounterHelp = "Average duration per BeginRunQuery execution base";
                beginRunQueryBaseCounterData.CounterType = PerformanceCounterType.AverageBase;

                perfCollection.Add(beginRunQueryBaseCounterData);

                //GetResults counters
                CounterCreationData getResultsCounterData = new CounterCreationData();
                getResultsCounterData.CounterName = "average time per GetResults";
                getResultsCounterData.CounterHelp = "Average duration per GetResults execution";
                getResultsCounterData.CounterType = PerformanceCounterType.AverageTimer32;

                perfCollection.Add(getResultsCounterData);

                CounterCreationData getResultsBaseCounterData = new CounterCreationData();
                getResultsBaseCounterData.CounterName = "average time per GetResults base";
                getResultsBaseCounterData.CounterHelp = "Average duration per GetResults execution base";
                getResultsBaseCounterData.CounterType = PerformanceCounterType.AverageBase;

                perfCollection.Add(getResultsBaseCounterData);

                //GetSourceToDOMMapping counters
                CounterCreationData getSourceToDOMMappingCounterData = new CounterCreationData();
                getSourceToDOMMappingCounterData.CounterName = "average time per GetSourceToDOMMapping";
                getSourceToDOMMappingCounterData.CounterHelp = "Average duration per GetSourceToDOMMapping execution";
                getSourceToDOMMappingCounterData.CounterType = PerformanceCounterType.AverageTimer32;

                perfCollection.Add(getSourceToDOMMappingCounterData);

                CounterCreationData getSourceToDOMMappingBaseCounterData = new CounterCreationData();
                getSourceToDOMMappingBaseCounterData.CounterName = "average time per GetSourceToDOMMapping base";
                getSourceToDOMMappingBaseCounterData.CounterHelp = "Average duration per GetSourceToDOMMapping execution base";
                getSourceToDOMMappingBaseCounterData.CounterType = PerformanceCounterType.AverageBase;

                perfCollection.Add(getSourceToDOMMappingBaseCounterData);

                //GetCPUUtilization counters
                CounterCreationData getCPUUtilizationCounterData = new CounterCreationData();
                // Despite the operation name, this pair times how long GetCPUUtilization calls
                // take; it holds no CPU percentage.
                getCPUUtilizationCounterData.CounterName = "average time per GetCPUUtilization";
                getCPUUtilizationCounterData.CounterHelp = "Average duration per GetCPUUtilization execution";
                getCPUUtilizationCounterData.CounterType = PerformanceCounterType.AverageTimer32;

                perfCollection.Add(getCPUUtilizationCounterData);

                CounterCreationData getCPUUtilizationBaseCounterData = new CounterCreationData();
                getCPUUtilizationBaseCounterData.CounterName = "average time per GetCPUUtilization base";
                getCPUUtilizationBaseCounterData.CounterHelp = "Average duration per GetCPUUtilization execution base";
                getCPUUtilizationBaseCounterData.CounterType = PerformanceCounterType.AverageBase;

                perfCollection.Add(getCPUUtilizationBaseCounterData);

                //GetNumberOfCPUs counters
                CounterCreationData getNumberOfCPUsCounterData = new CounterCreationData();
                getNumberOfCPUsCounterData.CounterName = "average time per GetNumberOfCPUs";
                getNumberOfCPUsCounterData.CounterHelp = "Average duration per GetNumberOfCPUs execution";
                getNumberOfCPUsCounterData.CounterType = PerformanceCounterType.AverageTimer32;

                perfCollection.Add(getNumberOfCPUsCounterData);

                CounterCreationData getNumberOfCPUsBaseCounterData = new CounterCreationData();
                getNumberOfCPUsBaseCounterData.CounterName = "average time per GetNumberOfCPUs base";
                getNumberOfCPUsBaseCounterData.CounterHelp = "Average duration per GetNumberOfCPUs execution base";
                getNumberOfCPUsBaseCounterData.CounterType = PerformanceCounterType.AverageBase;

                perfCollection.Add(getNumberOfCPUsBaseCounterData);

                //GetNumberOfActiveEngines counters
                CounterCreationData getNumberOfActiveEnginesCounterData = new CounterCreationData();
                getNumberOfActiveEnginesCounterData.CounterName = "average time per GetNumberOfActiveEngines";
                getNumberOfActiveEnginesCounterData.CounterHelp = "Average duration per GetNumberOfActiveEngines execution";
                getNumberOfActiveEnginesCounterData.CounterType = PerformanceCounterType.AverageTimer32;

                perfCollection.Add(getNumberOfActiveEnginesCounterData);

                CounterCreationData getNumberOfActiveEnginesBaseCounterData = new CounterCreationData();
                getNumberOfActiveEnginesBaseCounterData.CounterName = "average time per GetNumberOfActiveEngines base";
                getNumberOfActiveEnginesBaseCounterData.CounterHelp = "Average duration per GetNumberOfActiveEngines execution base";
                getNumberOfActiveEnginesBaseCounterData.CounterType = PerformanceCounterType.AverageBase;

                // This is the 26th and last definition, giving two rate counters and twelve
                // timer/base pairs, all registered at once by the Create call that follows.
                perfCollection.Add(getNumberOfActiveEnginesBaseCounterData);
                // End counters

                //Create the category
                PerformanceCounterCategory.Create("CxEngineCounters", "Belvelio Engine counters collection", perfCollection);

            }


            // Opening runs whether or not the category was just created. "." is the local machine,
            // the same one the category is created on above, and no instance name is set on any
            // counter.
            errorPerSecondCounter = GetCounter("CxEngineCounters", "# errors / sec", ".");
            requestsPerSecondCounter = GetCounter("CxEngineCounters", "# requests / sec", ".");

            // Each timer and its base are opened side by side, so a field pair refers to the
            // matching pair of counter names defined above.
            beginBuildAvgDurationCounter = GetCounter("CxEngineCounters", "average time per BeginBuild", ".");
            beginBuildAvgDurationBaseCounter = GetCounter("CxEngineCounters", "average time per BeginBuild base", ".");

            beginBuildAndRunQueryAvgDurationCounter = GetCounter("CxEngineCounters", "average time per BeginBuildAndRunQuery", ".");
            beginBuildAndRunQueryAvgDurationBaseCounter = GetCounter("CxEngineCounters", "average time per BeginBuildAndRunQuery base", ".");

            destroyEngineAvgDurationCounter = GetCounter("CxEngineCounters", "average time per DestroyEngine", ".");
            destroyEngineAvgDurationBaseCounter = GetCounter("CxEngineCounters", "average time per DestroyEngine base", ".");

            getEngineCacheAvgDurationCounter = GetCounter("CxEngineCounters", "average time per GetEngineCache", ".");
            getEngineCacheAvgDurationBaseCounter = GetCounter("CxEngineCounters", "average time per GetEngineCache base", ".");

            // Cancel timing, like the others, is recorded only when callers invoke
            // AdvanceAvgCounter with this pair; nothing in this class times operations by itself.
            cancelAvgDurationCounter = GetCounter("CxEngineCounters", "average time per Cancel", ".");
            cancelAvgDurationBaseCounter = GetCounter("CxEngineCounters", "average time per Cancel base", ".");

            getStatusAvgDurationCounter = GetCounter("CxEngineCounters", "average time per GetStatus", ".");
            getStatusAvgDurationBaseCounter = GetCounter("CxEngineCounters", "average time per GetStatus base", ".");

            beginRunQueryAvgDurationCounter = GetCounter("CxEngineCounters", "average time per BeginRunQuery", ".");
            beginRunQueryAvgDurationBaseCounter = GetCounter("CxEngineCounters", "average time per BeginRunQuery base", ".");

            getResultsAvgDurationCounter = GetCounter("CxEngineCounters", "average time per GetResults", ".");
            getResultsAvgDurationBaseCounter = GetCounter("CxEngineCounters", "average time per GetResults base", ".");

            getSourceToDOMMappingAvgDurationCounter = GetCounter("CxEngineCounters", "average time per GetSourceToDOMMapping", ".");
            getSourceToDOMMappingAvgDurationBaseCounter = GetCounter("CxEngineCounters", "average time per GetSourceToDOMMapping base", ".");

            getCPUUtilizationAvgDurationCounter = GetCounter("CxEngineCounters", "average time per GetCPUUtilization", ".");
            getCPUUtilizationAvgDurationBaseCounter = GetCounter("CxEngineCounters", "average time per GetCPUUtilization base", ".");

            getNumberOfCPUsAvgDurationCounter = GetCounter("CxEngineCounters", "average time per GetNumberOfCPUs", ".");
            getNumberOfCPUsAvgDurationBaseCounter = GetCounter("CxEngineCounters", "average time per GetNumberOfCPUs base", ".");

            // All static fields are assigned here regardless of the branch above, so none stay
            // null unless this constructor throws.
            getNumberOfActiveEnginesAvgDurationCounter = GetCounter("CxEngineCounters", "average time per GetNumberOfActiveEngines", ".");
            getNumberOfActiveEnginesAvgDurationBaseCounter = GetCounter("CxEngineCounters", "average time per GetNumberOfActiveEngines base", ".");

        }

        /// <summary>
        /// Builds a counter handle from plain property values. ReadOnly must be false because
        /// Increment and IncrementBy throw on a read-only counter. The parameter names match the
        /// property names, and in the initializer each property still receives the parameter of the
        /// same name.
        /// </summary>
        private static PerformanceCounter GetCounter(string CategoryName, string CounterName, string MachineName)
        {
            return new PerformanceCounter()
            {
                CategoryName = CategoryName,
                CounterName = CounterName,
                MachineName = MachineName,
                ReadOnly = false
            };
        }

        /// <summary>
        /// AdvanceAvgCounter 
        /// </summary>
        public static void AdvanceAvgCounter(PerformanceCounter avgCounter, PerformanceCounter avgCounterBase, long startTime)
        {
            // startTime must be DateTime.Now.Ticks read just before the timed operation began, on
            // the same local clock used here. A value from DateTime.UtcNow or
            // Stopwatch.GetTimestamp gives a meaningless duration. Because endTime is read here,
            // any work the caller does between the operation finishing and this call is counted
            // too.
            long endTime = DateTime.Now.Ticks;

            // AverageTimer32 divides the counter delta by the base delta and by the system
            // performance frequency, not by 100 ns ticks. DateTime ticks are 100 ns each, so the
            // elapsed ticks are converted here to units of Stopwatch.Frequency. Example: a 5 ms
            // call is 50,000 ticks, which at a 10 MHz frequency adds 50,000 here.
            avgCounter.IncrementBy((long)((endTime - startTime) * (double)Stopwatch.Frequency / TimeSpan.TicksPerSecond));

            // Adds exactly one call to the divisor per timed call. For example, after calls of 10,
            // 20 and 30 ms, the timer has gained 600,000 units at 10 MHz and the base 3, so
            // readers see 0.02 s.
            avgCounterBase.Increment();
        }
    }
}
