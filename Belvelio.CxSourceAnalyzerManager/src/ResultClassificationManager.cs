/*
 * Passes classification changes for analysis results straight to static DAL_ClassificationActions
 * methods, with one call per method and no state kept here beyond what the base constructor
 * receives.
 */
using System;

using Belvelio.DataTypes;
using Belvelio.RalraTia;
using Belvelio.SolviNix;

namespace Belvelio.CxSourceAnalyzerManager
{
    public class ResultClassificationManager : GeneralManager
    {
        public ResultClassificationManager(String pId)
            : base(pId)
        {
        }

        public void AddClassification(ResultLabelTypeEnum pLabelType, long pResultId, long pPathId, ResultClassificationDetails pResultClassificationDetails)
        {
            // The label type is cast to its int value here, while both removal calls pass the enum
            // unconverted.
            DAL_ClassificationActions.AddClassification((int)pLabelType, pResultId, pPathId, pResultClassificationDetails);
        }

        public void RemoveClassification(ResultLabelTypeEnum pLabelType, long pResultId, long pPathId, ResultClassificationDetails pResultClassificationDetails, String pUser, long pProjectId)
        {
            DAL_ClassificationActions.RemoveClassification(pLabelType, pResultId, pPathId, pResultClassificationDetails , pUser, pProjectId);
        }

        public void RemoveAllClassifications(long pProjectId, ResultLabelTypeEnum pResultClassificationEnum, string pUser)
        {
            // Removes by project and label type rather than by result and path.
            DAL_ClassificationActions.RemoveAllProjectClassifications(pProjectId, pResultClassificationEnum, pUser);
        }
    }
}
