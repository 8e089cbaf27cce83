/*
 * A start or stop request; Start is zero and therefore the default.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
    public enum enumOperate
    {
        Start,
        Stop
    }
}
