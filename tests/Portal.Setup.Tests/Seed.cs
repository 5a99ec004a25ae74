/// <summary>The query library an installed server has (the site's backend starts with none): a Cx group of two queries, a corporate group of one and a CWE text.</summary>
static class Seed
{
    /// <summary>
    /// This is the folder of the site seeded last. It is static, so it outlives each test class
    /// instance, and the rows are inserted once per site.
    /// </summary>
    static string s_Folder;

    public static void Queries(PortalSite site)
    {
        // Returning early keeps the fixed QueryId and PackageId rows from being inserted twice
        // into the same database.
        if (s_Folder == site.Folder) return;
        // UseDatabase must come first, so that the DAL in this process writes to the site's
        // database.
        site.UseDatabase();
        // This is package 1, a Cx group at severity 3, and the queries 100 and 101 belong to it.
        PortalSite.Sql("INSERT INTO QueryGroup ([PackageId], [Name], [Language], [LanguageName], [PackageType], [PackageTypeName], [FileName], [Description], [Severity]) " +
            "VALUES (1, 'CSharp_High_Risk', 1, 'CSharp', 0, 'Cx', 'a.xml', '', 3)");
        PortalSite.Sql("INSERT INTO Query ([QueryId], [Name], [Source], [Cwe], [isExecutable], [Comments], [Severity], [PackageId]) VALUES (100, 'SQL_Injection', 'result = All.FindSqlInjections();', 89, 1, '', 3, 1)");
        PortalSite.Sql("INSERT INTO Query ([QueryId], [Name], [Source], [Cwe], [isExecutable], [Comments], [Severity], [PackageId]) VALUES (101, 'Reflected_XSS', 'result = All.FindXss();', 79, 1, '', 3, 1)");
        // Package 2 is the corporate group, which holds query 200.
        PortalSite.Sql("INSERT INTO QueryGroup ([PackageId], [Name], [Language], [LanguageName], [PackageType], [PackageTypeName], [FileName], [Description], [Severity]) " +
            "VALUES (2, 'CSharp_Corp', 1, 'CSharp', 1, 'Corporate', 'b.xml', '', 2)");
        PortalSite.Sql("INSERT INTO Query ([QueryId], [Name], [Source], [Cwe], [isExecutable], [Comments], [Severity], [PackageId]) VALUES (200, 'Hardcoded_Password', 'result = All.FindPasswords();', 259, 1, '', 2, 2)");
        // CWE 89 matches SQL_Injection's Cwe column and is stored for language 1033.
        PortalSite.Sql("INSERT INTO Cwe ([CweId], [Description], [LanguageId]) VALUES (89, '<h2>SQL Injection</h2><a href=\"#top\">top</a>', 1033)");
        // The folder is recorded only after every insert has passed its assertion.
        s_Folder = site.Folder;
    }
}
