/*
 * Alarm kinds are numbered upward from zero, with None as the default value.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
  public enum enumAlarm
  {
    None,
    PowerFailure,
    VaporSensor,
    PressureSensor,
    Leak,
    HighPressure,
    EepromData,
    EepromWrite,
    Communication,
    NVC_NVC,
    InverterPump,
    ControlValve,
    SystemAlarm,
    DecompressionCapacityShortage,
    PressureDrop,
    PressureRise,
    GradientPressureDrop,
    GradientPressureRise,
    SlopeDecompressionCapacityShortage,
    K1LDetect,
    /// <summary>
    /// This is an alias sharing DecompressionCapacityShortage's value, so both names compare equal
    /// and ToString may return either.
    /// </summary>
    PumpOverCurrent = DecompressionCapacityShortage,
  }
}
