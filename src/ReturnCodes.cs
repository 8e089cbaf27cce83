/*
 * Named integer results for a display change: zero succeeds, one asks for a restart, and negatives
 * mark failures.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
    public enum ReturnCodes
    {
        DISP_CHANGE_SUCCESSFUL = 0,
        DISP_CHANGE_BADDUALVIEW = -6,
        DISP_CHANGE_BADFLAGS = -4,
        DISP_CHANGE_BADMODE = -2,
        DISP_CHANGE_BADPARAM = -5,
        DISP_CHANGE_FAILED = -1,
        DISP_CHANGE_NOTUPDATED = -3,
        DISP_CHANGE_RESTART = 1,
    }
}
