/*
 * Pressure units are numbered one to five, so a zero default names none.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
  public enum enumPressUnit
  {
    hPa = 1,
    kPa,
    mbar,
    mmHg,
    Torr,
  }
}
