/*
 * Writes colored console messages and mirrors most of them to the log file through a shared static
 * Logger. It also prints a help screen built from the parameter list. Info, Success and Special
 * log at INFO level, Warning logs at WARNING, and Error logs with the stack trace, while
 * ConsoleMessage and Help only write to the console. The console color set by each call stays in
 * effect for later output.
 */
using System;
using System.Collections.Generic;
using Ralvorix.GatherLogs.Domain;

namespace Ralvorix.GatherLogs.Util
{
    internal class Print
    {
        private static Logger Logger = new Logger();

        internal void Help()
        {
            Console.WriteLine("Gather LogFiles Help");
            Console.WriteLine(string.Empty);

            List<InputParameter> inputParameters = InputParameters.GetAllInputParameters();

            Console.WriteLine("1. Format");
            Console.Write("\tGatherLogs ");

            // Index 0 ends the first line, each odd index starts a tabbed line that the next even
            // index ends, and only the last key lacks ' <param>'. With four keys the output is 'k0
            // <param>', then '\tk1 <param>k2 <param>', then '\tk3'.
            for (int index = 0; index < inputParameters.Count; index++)
            {
                Console.Write((index == 0 || index % 2 == 0 ? string.Empty : "\t") + inputParameters[index].InputKey + (index < inputParameters.Count - 1 ? " <param>" : string.Empty));
                if (index == 0 || index % 2 == 0) { Console.WriteLine(); }
            }

            Console.WriteLine(string.Empty);
            Console.WriteLine("2. Options");
            foreach (var parameter in inputParameters)
            {
                // Pads each key to a 25-character column; a key longer than 25 characters makes
                // the string constructor throw ArgumentOutOfRangeException.
                Console.WriteLine("\t" + parameter.InputKey + new string(' ', 25 - parameter.InputKey.Length) + parameter.Description);
            }

            Console.WriteLine(string.Empty);
            Console.WriteLine("3. Examples");

            {
                var programLocation = "\"C:\\Program Files (x86)\\Ralvorix\\\"";

                Console.WriteLine("\tGatherLogs " + new string(' ', 30) + "-->" + " Create from " + programLocation);
                Console.WriteLine("\tGatherLogs /location" + new string(' ', 15) + "-->" + " Auto-locate Ralvorix folder");
                Console.WriteLine("\tGatherLogs " + InputParameters.EventViewer.InputKey + new string(' ', 30 - InputParameters.EventViewer.InputKey.Length) + "-->" + " Create including a Windows eventviewer logfile from " + programLocation);
                Console.WriteLine(string.Empty);
            }
        }

        internal void Error(Exception ex)
        {
            Logger.Error(ex);
            Console.ForegroundColor = ConsoleColor.Red;

            // This is an exact type comparison, so only CustomException itself prints its message
            // with the [!] marker. Derived types take the generic branch.
            if (ex.GetType() == typeof(CustomException))
            {
                Console.WriteLine("[!] " + ex.Message);
            }
            else
            {
                Console.WriteLine("Ouch, something unexpected happened:");
                Console.WriteLine(ex.Message);
            }

            Console.WriteLine();
        }

        internal void Info(string input)
        {
            Logger.Info(input);
            Console.ForegroundColor = ConsoleColor.Blue;
            Console.WriteLine("[#] " + input);
        }

        internal void Success(string input)
        {
            Logger.Info(input);
            Console.ForegroundColor = ConsoleColor.Green;
            Console.WriteLine("[=] " + input);
        }

        internal void Special(string input, string tag)
        {
            Logger.Info(input);
            Console.ForegroundColor = ConsoleColor.Magenta;
            Console.WriteLine(tag + " " + input);
        }

        internal void Warning(string input)
        {
            Logger.Warning(input);
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.WriteLine("[*] " + input);
        }

        internal void ConsoleMessage(string input)
        {
            // Unlike the other methods, this one logs nothing.
            Console.ForegroundColor = ConsoleColor.White;
            Console.WriteLine(input);
        }
    }
}
