/*
 * Units start at one, so a zero-initialized TempAndUnit has no named unit.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
  public enum enumTempUnit
  {
    Celsius = 1,
    Kelvin,
  }
}
