/*
 * Plain data holders for timing statistics. One holds statistics for a named section: total,
 * minimum, maximum and average. The other holds them for a step named by source file, function and
 * display name.
 */
namespace DTDashboard
{
    public class Point2TimeRecord
    {
        public string SectionName;

        public long TotalTime;
        public long MinTime;
        public long MaxTime;
        public long AverageTime;
    }


    public class StepTimeRecord
    {
        public string SourceFileName;
        public string FuncName;
        public string StepDisplayName;

        public long MinTime;
        public long MaxTime;
        public long AverageTime;
    }
}
