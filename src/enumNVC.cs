/*
 * A two-state marker with None at zero and NVC at one.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
  public enum enumNVC
  {
    None,
    NVC,
  }
}
