/*
 * Plain record of one job: owner, type, parameters, priority and originating request.
 */
using System;

namespace Belvelio.DataTypes
{
    public class Job
    {
        public long Id;
        public string Owner;
        public JobType Type;
        public string Parameters;
        public int priority;
        public DateTime Created;
        public long RequestId;
    }
}
