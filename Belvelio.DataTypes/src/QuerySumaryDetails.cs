/*
 * Plain record of a query's name, result count and severity.
 */
namespace Belvelio.DataTypes
{
    public class QuerySumaryDetails
    {
        public string Name;
        public long Count;
        public int Severity;
    }

}
