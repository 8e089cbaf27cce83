/*
 * Bus models are numbered from zero, with Unknown as the default value.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
  public enum enumBus
  {
    Unknown,
    SB1300,
    OSB2200,
    SB1350,
  }
}
