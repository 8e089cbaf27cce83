/*
 * Holds process-wide lock objects, one per piece of shared state, for lock statements taken from
 * different threads. Each field is its own object, so holding one never blocks code that locks
 * another; only code that locks the same field is serialized.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
    public static class LockClass
    {
        public static object _lock_DisplayData = new object();

        /// <summary>
        /// Axis start, end and span values each have their own lock, so work on one axis bound does
        /// not wait on another; code that holds several of these at once must take them in one
        /// fixed order, or two threads can deadlock.
        /// </summary>
        public static object _lock_XTimeSpan = new object();
        public static object _lock_StartXAx = new object();
        public static object _lock_EndXAx = new object();
        public static object _lock_YTSpanNow = new object();
        public static object _lock_YRSpanNow = new object();
        public static object _lock_YPSpanNow = new object();
        public static object _lock_StartYTAx = new object();
        public static object _lock_EndYTAx = new object();
        public static object _lock_StartYRAx = new object();
        public static object _lock_EndYRAx = new object();
        public static object _lock_StartYPAx = new object();
        public static object _lock_EndYPAx = new object();
        public static object _lock_WholeData = new object();
        public static object _lock_ExAllData = new object();
        public static object _lock_YAxP = new object();
        public static object _lock_YAxT = new object();
        public static object _lock_YAxR = new object();
        public static object _lock_TabSets = new object();
        public static object _lock_NvcMon = new object();
        public static object _lock_warnning_box = new object();
        public static object _lock_llst = new object();




    }
}
