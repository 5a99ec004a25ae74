
/*
 * Keeps one database handle from DBFactory, shared by all instances.
 */
namespace Belvelio.RalraTia
{
    public class DAL_UserRolesActions
    {
        private static IDataBase database;

        /// <summary>
        /// Runs once, before the first instance is created.
        /// </summary>
        static DAL_UserRolesActions() {
            database = DBFactory.GetDB();
        }

        public DAL_UserRolesActions() {
        }
    }
}
