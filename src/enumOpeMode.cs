/*
 * Operating modes are numbered zero to four, with Stop as the default.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
    public enum enumOpeMode
    {
        Stop,
        Manual,
        Auto,
        Program,
        Step
    }
}
