/*
 * Seeds a fresh database per test, drives ResultClassificationManager to add and remove labels,
 * and then checks the outcome two ways: through DAL_ClassificationActions.GetDisabledResults for
 * project 5 and through direct row counts in Results_Labels. The tests share the AppDomain-wide
 * DataDirectory setting, so the assembly attribute runs them one at a time.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Belvelio.CxSourceAnalyzerManager;
using Belvelio.DataTypes;
using Belvelio.RalraTia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs on a new database holding one scan result (id 1) of project 5 with three paths:
/// paths 1 and 2 share similarity hash 77, path 3 has 88.
/// </summary>
public class ResultClassificationManagerTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own uniquely named folder
    /// and starts from an empty database.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "labels-" + Guid.NewGuid().ToString("N"));
    readonly ResultClassificationManager manager = new ResultClassificationManager("1");

    public ResultClassificationManagerTests()
    {
        Directory.CreateDirectory(dir);
        // DataDirectory is set for the whole AppDomain, and it must be set before the first Sql
        // call so that the seed rows land in this test's folder.
        AppDomain.CurrentDomain.SetData("DataDirectory", dir);
        Sql("INSERT INTO [ResultCollection] ([ProjectId], [RunId]) VALUES (5, 'run1')");
        Sql("INSERT INTO [PathResults] ([Id], [Path_Id], [Similarity_Hash]) VALUES (1, 1, 77), (1, 2, 77), (1, 3, 88)");
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Asserting on ExecuteCommand's result makes a failed seed statement fail the test during
    /// setup, before any behaviour is checked.
    /// </summary>
    static void Sql(string sql)
    {
        IDataBase db = DBFactory.GetDB();
        using (IDbConnection con = db.GetDBConnection())
            Assert.True(db.ExecuteCommand(con, sql));
    }

    /// <summary>
    /// Counts label rows of one type with a bound parameter. Convert.ToInt64 takes whatever numeric
    /// type the scalar comes back as.
    /// </summary>
    static long Labels(ResultLabelTypeEnum type)
    {
        IDataBase db = DBFactory.GetDB();
        using (IDbConnection con = db.GetDBConnection())
            return Convert.ToInt64(db.ExecuteScalarReturnObject(con, "SELECT COUNT(*) FROM [Results_Labels] WHERE [LabelType] = @T",
                db.GetDbParameter("@T", DbType.Int32, (int)type)));
    }

    static ResultClassificationDetails Value(string data)
    {
        return new ResultClassificationDetails { CreatedBy = "ann", Data = data };
    }

    [Fact]
    public void LatestStateValueDecidesWhetherAPathIsDisabled()
    {
        manager.AddClassification(ResultLabelTypeEnum.State, 1, 1, Value("1"));
        // Labelling path 1 reports similarity hash 77, not the path id, so the disabled list is
        // keyed by hash.
        Assert.Equal(new object[] { 77L }, DAL_ClassificationActions.GetDisabledResults(5).ToArray());

        // A second State value on the same path replaces the first: the list empties and the row
        // count stays at 1.
        manager.AddClassification(ResultLabelTypeEnum.State, 1, 1, Value("0"));
        Assert.Empty(DAL_ClassificationActions.GetDisabledResults(5));
        Assert.Equal(1, Labels(ResultLabelTypeEnum.State));
    }

    [Fact]
    public void RemovingALabelAlsoRemovesItFromSimilarPaths()
    {
        foreach (long path in new long[] { 1, 2, 3 })
            manager.AddClassification(ResultLabelTypeEnum.State, 1, path, Value("1"));

        // Path 2 shares hash 77 with path 1, so removing its label also clears path 1 and leaves
        // only 88 (path 3).
        manager.RemoveClassification(ResultLabelTypeEnum.State, 1, 2, Value("1"), "ann", 5);
        Assert.Equal(new object[] { 88L }, DAL_ClassificationActions.GetDisabledResults(5).ToArray());
    }

    [Fact]
    public void RemovingAllLabelsOfATypeKeepsOtherTypes()
    {
        manager.AddClassification(ResultLabelTypeEnum.State, 1, 1, Value("1"));
        manager.AddClassification(ResultLabelTypeEnum.State, 1, 3, Value("1"));
        manager.AddClassification(ResultLabelTypeEnum.Remark, 1, 1, Value("checked"));

        // Removes every State label of project 5. The Remark row on path 1 survives, which shows
        // the removal is filtered by type.
        manager.RemoveAllClassifications(5, ResultLabelTypeEnum.State, "ann");
        Assert.Equal(0, Labels(ResultLabelTypeEnum.State));
        Assert.Equal(1, Labels(ResultLabelTypeEnum.Remark));
    }
}
