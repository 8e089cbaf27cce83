/*
 * Evaporator models are numbered from zero, with Unknown as the default value.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
  public enum enumEvaporator
  {
    Unknown,
    N1300,
    N1210,
    N2110,
  }
}
