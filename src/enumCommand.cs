/*
 * Command codes have explicit numbers, leaving 2 and 5 through 18 unassigned.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
    public enum enumCommand
    {
        ModelName = 0,
        SoftVersion = 1,
        ConnectEquipment = 3,
        SerialNo = 4,

        Alarm = 19,
        OpeMode = 20,
        ElaspedTime = 21,
        Pressure = 22,
        VaporTemp = 23,
        Rotation = 24,
        BusTemp = 25,
        CoolantTemp = 26,
        MarkPress = 27,
        MarkTemp = 28,
        /// <summary>
        /// A negative sentinel that lies outside every assigned command code.
        /// </summary>
        UnDefine = -1
    }
}
