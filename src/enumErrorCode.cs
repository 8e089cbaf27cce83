/*
 * Error results are numbered from zero, with OK as the default value.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
    public enum enumErrorCode
    {
        OK,
        UnDefine,
        InvalidData,
        Busy,
        OtherError
    }
}
