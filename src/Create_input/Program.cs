/*
 * Maps exactly eleven positional command-line arguments onto static Reader settings and then runs
 * Reader.CreateFile; any other argument count prints the usage text and returns 1, otherwise Main
 * returns 0.
 */
using System;

namespace Create_input
{
    class Program
    {
        internal static int Main(string[] args)
        {
            if (args.Length != 11)
            {
                Console.WriteLine("Usage: Create_input InputPath FileName OutputPath FileEnding PhysicsPath SaveResPath ReactorPath MultKoef Output InitValuesPath McnpName");
                return 1;
            }
            Reader.InputPath = args[0];
            Reader.FileName = args[1];
            Reader.OutputPath = args[2];
            Reader.FileEnding = args[3];
            Reader.PhysicsPath = args[4];
            Reader.SaveResPath = args[5];
            Reader.ReactorPath = args[6];
            Reader.MultKoef = args[7];
            Reader.Output = args[8];
            Reader.InitValuesPath = args[9];
            Reader.McnpName = args[10];
            // Called only after every setting above is assigned, because the settings are shared
            // static state.
            Reader.CreateFile();
            return 0;
        }
    }
}
