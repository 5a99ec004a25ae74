/*
 * Turns a stored result summary into two derived views: per-severity counts with risk and quantity
 * scores, and the five queries with the largest counts among severities other than 0 and 1. Both
 * methods load the summary through DAL_ResultActions.GetResultSummaryById, passing true and false
 * respectively as its third argument, and share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.CompilerServices;


using Belvelio.DataTypes;


namespace Belvelio.RalraTia
{
    public class DAL_Utilities
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static VulnerabilityIndicator CalculateVulnerability(long resultId)
        {
            var vulnerabilityIndicator = new VulnerabilityIndicator();
            var resultSummary = DAL_ResultActions.GetResultSummaryById(resultId, null, true);

            // When no summary is found, the newly constructed indicator is returned without any
            // counts or levels being set.
            if (resultSummary != null)
            {
                // False positives are dropped and counts are summed per severity, so several
                // detail rows with the same severity add up; severities outside 0 to 3 match no
                // branch below and are ignored.
                var summaryDetailses = resultSummary.ResultSummary_Array
                    .Where(summaryDetails => summaryDetails.IsFalsePositive == false)
                    .GroupBy(summaryDetails => summaryDetails.Severity)
                    .Select(g =>
                            new
                                {
                                    Severity = g.Key,
                                    Count = g.Sum(sd => sd.Count),
                                });

                foreach (var summaryDetailse in summaryDetailses)
                {
                    if (summaryDetailse.Severity == 0)
                    {
                        vulnerabilityIndicator.Information += (int)summaryDetailse.Count;
                    }

                    if (summaryDetailse.Severity == 1)
                    {
                        vulnerabilityIndicator.Low += (int)summaryDetailse.Count;
                    }

                    if (summaryDetailse.Severity == 2)
                    {
                        vulnerabilityIndicator.Medium += (int)summaryDetailse.Count;
                    }

                    if (summaryDetailse.Severity == 3)
                    {
                        vulnerabilityIndicator.High += (int)summaryDetailse.Count;
                    }
                }

                // High scores 3 each up to 60, and every high beyond 20 adds 1.5 more, capped at
                // 100; for example High 30, Medium 4, Low 5 gives 60+15, then 6, then 2 (2.5
                // truncated), so RiskLevel is 83.
                var highValue = Math.Min(60, vulnerabilityIndicator.High * 3);

                if (vulnerabilityIndicator.High > 20)
                {
                    highValue += (int)Math.Min(100, (vulnerabilityIndicator.High - 20) * 1.5);
                }

                var mediumValue = Math.Min(30, (int)(vulnerabilityIndicator.Medium * 1.5));
                var lowValue = Math.Min(10, (int)(vulnerabilityIndicator.Low * 0.5));

                // Presence of each severity adds a fixed share of 50, 25 and 10, so the level is
                // at most 85 before the adjustment below.
                vulnerabilityIndicator.QuantityLevel = vulnerabilityIndicator.High > 0 ? 50 : 0;
                vulnerabilityIndicator.QuantityLevel = vulnerabilityIndicator.Medium > 0 ? vulnerabilityIndicator.QuantityLevel + 25 : vulnerabilityIndicator.QuantityLevel;
                vulnerabilityIndicator.QuantityLevel = vulnerabilityIndicator.Low > 0 ? vulnerabilityIndicator.QuantityLevel + 10 : vulnerabilityIndicator.QuantityLevel;

                if (vulnerabilityIndicator.High > 50)
                {
                    // Each high above 50 raises the level by one, capped at 100; for example all
                    // three severities present with High 60 gives 85+10=95.
                    vulnerabilityIndicator.QuantityLevel = Math.Min(vulnerabilityIndicator.QuantityLevel + vulnerabilityIndicator.High - 50, 100);
                }

                vulnerabilityIndicator.RiskLevel = Math.Min(100, (highValue + mediumValue + lowValue));
            }

            return vulnerabilityIndicator;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<QuerySumaryDetails> CalculateScanTopFiveQueries(long resultId)
        {
            // This result is enumerated directly with no null check.
            var resultSummary = DAL_ResultActions.GetResultSummaryById(resultId, null, false);
            // Severities 0 and 1 are excluded and rows are sorted by ascending count, so the
            // largest counts come last.
            var summaryDetailses = resultSummary
                .Select(summaryDetails => new
                            {
                                QueryName = summaryDetails.QueryName,
                                Count = summaryDetails.Count,
                                Severity = summaryDetails.Severity,
                            })
                .Where(summaryDetails => summaryDetails.Severity != 0 && summaryDetails.Severity != 1)
                .OrderBy(summaryDetails => summaryDetails.Count);

            // Skipping all but the last five keeps the five largest counts, still ascending; with
            // 7 rows two are skipped, and with fewer than five rows all are kept.
            var topFiveQuerySumaryDetailses = summaryDetailses.Count() >= 5 ? summaryDetailses.Skip(summaryDetailses.Count() - 5).Take(5) : summaryDetailses;

            List<QuerySumaryDetails> querySumaryDetailses = new List<QuerySumaryDetails>();

            foreach (var summaryDetailse in topFiveQuerySumaryDetailses)
            {
                // Underscores in the query name become spaces in the returned name.
                querySumaryDetailses.Add(new QuerySumaryDetails
                                             {
                                                 Name = summaryDetailse.QueryName.Replace('_', ' '),
                                                 Count = summaryDetailse.Count,
                                                 Severity = summaryDetailse.Severity,
                                             });
            }

            return querySumaryDetailses;
        }
    }
}
