/*
 * Gathers diagnostic items into a zip file as the command line asks. Main clears the log and walks
 * the arguments. Each one is checked against the known parameters: help prints and exits,
 * destination and config file consume a following value, and any other parameter is collected. It
 * then marks each parameter as scanned or not. Only after parsing succeeds does it create the temp
 * directory and run the Gatherer, which scans and saves into the output directory. Every exception
 * is printed rather than rethrown, and the temp directory is removed in every case.
 */
using Ralvorix.GatherLogs.BL;
using Ralvorix.GatherLogs.Domain;
using Ralvorix.GatherLogs.Enums;
using Ralvorix.GatherLogs.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Ralvorix.GatherLogs
{
    public static class Program
    {
        private static readonly Logger Logger = new Logger();
        private static readonly Print PConsole = new Print();

        /// <summary>
        /// Reads the input parameters, gathers the chosen items and saves them in a zip file.
        /// </summary>
        public static void Main(string[] args)
        {
            Logger.ClearLog();

            try
            {
                // The output goes to the current directory unless the destination parameter gives
                // another.
                var outputDirectory = Directory.GetCurrentDirectory();
                var inputParameters = InputParameters.GetAllInputParameters();
                var chosenParameters = new List<InputParameter>();

                // The condition reads args.Length on each pass, so the entries that a config file
                // appends are parsed in the same loop.
                for (var index = 0; index < args.Length; index++)
                {
                    var inputKey = args[index];
                    // a parameter that the config file (-c) holds comes as -addData followed by the parameter (Utils.ReadFromConfigurationFile)
                    if (inputKey == "-addData" && index + 1 < args.Length) inputKey = args[++index];
                    // Every parameter sharing the key is kept and added.
                    var found = inputParameters.Where(parameter => parameter.InputKey == inputKey).ToList();

                    // Thrown as a CustomException and printed by the catch below, so no scan runs.
                    if (found.Count == 0) throw new CustomException($"Unknown parameter '{inputKey}', use {InputParameters.Help.InputKey} for the list of parameters");

                    if (inputKey == InputParameters.Help.InputKey)
                    {
                        PConsole.Help();
                        // Returning still runs the finally block, which removes a temp directory
                        // that was never created.
                        return;
                    }

                    if (inputKey == InputParameters.Destination.InputKey || inputKey == InputParameters.ConfigFile.InputKey)
                    {
                        // The value is the next argument; a trailing destination or config key
                        // with nothing after it ends the run with this error.
                        if (++index == args.Length) throw new CustomException($"Parameter '{inputKey}' needs a value");

                        if (inputKey == InputParameters.Destination.InputKey) outputDirectory = args[index];
                        else args = args.Concat(Utils.ReadFromConfigurationFile(args[index])).ToArray();
                        continue;
                    }

                    chosenParameters.AddRange(found);
                }

                // Without scan parameters everything but the event viewer logs is gathered (see the examples in the help).
                inputParameters.ForEach(parameter => parameter.IsSetToScan = chosenParameters.Count == 0 ? parameter.ScanItem != ScanItem.EventViewerLogs : chosenParameters.Contains(parameter));

                // Created only after every argument has been accepted.
                Utils.AddTempDir();
                var gatherer = new Gatherer(outputDirectory, inputParameters);
                gatherer.PerformScans();
                gatherer.SaveScans();
            }
            catch (Exception ex)
            {
                PConsole.Error(ex);
            }
            finally
            {
                // Runs on success, on help and on failure alike.
                Utils.RemoveTempDir();
            }
        }
    }
}
