/*
 * Plain record of an id plus two flags for viewing pre-scan and post-scan actions.
 */
namespace Belvelio.DataTypes
{
    public class Permission
    {
        public long Id { get; set; }
        public bool ViewPreScanActions { get; set; }
        public bool ViewPostScanActions { get; set; }
    }
}
