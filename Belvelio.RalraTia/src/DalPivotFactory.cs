/*
 * Maps a PivotViewType to a newly created DAL_PivotTableActions subclass, one per listed view.
 * GetPivotActionsObject is static, so it does not use the Instance singleton. Every call returns a
 * fresh object.
 */
using Belvelio.DataTypes;

namespace Belvelio.RalraTia
{
    public class DalPivotFactory
    {
        public static DalPivotFactory Instance = new DalPivotFactory();

        private DalPivotFactory()
        {
        }

        public static DAL_PivotTableActions GetPivotActionsObject(PivotViewType type)
        {
            DAL_PivotTableActions obj = null;

            switch (type)
            {
                case PivotViewType.AllProjectScans:

                    obj = new DAL_PivotTableAllProjectScansViewActions();

                    break;

                case PivotViewType.LastMonthProjectScans:

                    obj = new DAL_PivotTableLastMonthProjectScansViewActions();

                    break;
                case PivotViewType.ProjectsLastScan:

                    obj = new DAL_PivotTableProjectsLastScanViewActions();

                    break;
                case PivotViewType.LastWeekOWASPTop10:

                    obj = new DAL_PivotTableLastWeekOWASPTop10ViewActions();

                    break;

                // Any unlisted PivotViewType value gets the all-project-scans actions instead of
                // null.
                default:

                    obj = new DAL_PivotTableAllProjectScansViewActions();

                    break;
            }

            return obj;
        }
    }
}
