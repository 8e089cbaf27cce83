/*
 * A set or reset state; Reset is zero and therefore the default.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
  public enum enumSetReset
  {
    Reset,
    Set,
  }
}
