/*
 * Vacuum pump models are numbered from zero, with Unknown as the default.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
    public enum enumVacuumPump
    {
        Unknown,
        Control_Box,
        NVPV,
        DTC30DC
    }
}
