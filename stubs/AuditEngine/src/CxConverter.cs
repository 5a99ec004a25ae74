// Stand-in for the engine-side converter (not in the tree) between the query environment and the
// simple QueryCollection of Belvelio.DataTypes; maps the members both have (names, language, source).
using System.Linq;
using Belvelio.DataTypes;
using Belvelio.Query;

namespace Belvelio.Utilities
{
    public static class CxConverter
    {
        public static QueryCollection QueryEnvironment_to_SimpleQueryEnvironment(QueryEnvironment env)
        {
            return new QueryCollection
            {
                Group_Array = env.Groups.Select(g => new SimpleQueryGroup
                {
                    Name = g.Name,
                    Language = g.Language,
                    Query_Array = g.Queries.Select(q => new SimpleQuery { Name = q.Key, Source = q.Value }).ToArray()
                }).ToArray()
            };
        }

        public static QueryEnvironment SimpleQueryEnvironment_to_QueryEnvironment(QueryCollection collection)
        {
            QueryEnvironment env = new QueryEnvironment();
            foreach (SimpleQueryGroup g in collection)
            {
                QueryGroup group = new QueryGroup { Name = g.Name, Language = g.Language };
                foreach (SimpleQuery q in g)
                {
                    group.Queries[q.Name] = q.Source;
                }
                env.Groups.Add(group);
            }
            return env;
        }
    }
}
