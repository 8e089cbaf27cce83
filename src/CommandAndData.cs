/*
 * Pairs an enumCommand value with an untyped payload so both travel together as one object.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
    public class CommandAndData
    {
        public enumCommand Command;
        public object Data;

        public CommandAndData(enumCommand cmd, object data)
        {
            Command=cmd;
            Data = data;
        }

    }
}
