/*
 * Pairs a temperature value with the unit it is expressed in.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
    public struct TempAndUnit
    {
        public enumTempUnit Unit;
        public float Temp;
    }
}
