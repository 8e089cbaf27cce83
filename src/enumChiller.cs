/*
 * Chiller models are numbered from zero, with Unknown as the default value.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
  public enum enumChiller
  {
    Unknown,
    CA1116A,
    CCA1112A,
    CA1330A,
  }
}
