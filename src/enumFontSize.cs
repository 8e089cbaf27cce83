/*
 * Font sizes start at one, so a zero default matches no name.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
    enum enumFontSize
    {
        Small=1,
        Mideam,
        Large,
     }
}
