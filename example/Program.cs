/*
 * Stores a window handle, session ID and command words from the command line as the active record,
 * reads it back through a second shared-memory instance, tries to bring that window to the front,
 * then clears the record and prints it again.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.UICPP.Example
{
    /// <summary>
    /// Stores the active window's record, reads it back, activates the window and clears the record.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: Example <window-handle> <session-id> [command args...]");
                return 1;
            }

            using (CASPSharedMemory writer = new CASPSharedMemory())
            using (CASPSharedMemory reader = new CASPSharedMemory())
            using (CWindowPositionMoverInternal mover = new CWindowPositionMoverInternal())
            {
                // For "Example 1234 3 -tag FIC100" the record holds handle 1234, session 3 and
                // arguments "-tag FIC100"; with exactly two arguments the join covers zero items
                // and the arguments are empty.
                writer.SetActiveASPWindowInfo(new CASPSharedData(
                    new IntPtr(long.Parse(args[0])),
                    string.Join(" ", args, 2, args.Length - 2),
                    int.Parse(args[1])));

                CASPSharedData read = reader.GetActiveASPWindowInfo();
                Print("Stored", read);
                Console.WriteLine("Activated: " + mover.ActivateASPWindow(read.ActiveWindowHandle));

                writer.SetEmptyActiveASPWindowInfo();
                Print("Cleared", reader.GetActiveASPWindowInfo());
            }
            return 0;
        }//Main

        private static void Print(string title, CASPSharedData data)
        {
            Console.WriteLine("{0}: handle {1}, arguments \"{2}\", session {3}",
                title, data.ActiveWindowHandle, data.CommandArgs, data.SessionID);
        }//Print
    }
}
