/*
 * Base for the serial commands. A subclass adds its aliases, IsAMatch tests the received Text
 * against them and extracts Parameter, and Process then acts using Parameter and SerialPort. Text
 * must hold the received line before IsAMatch runs, and SerialPort must be set before Process
 * writes to it.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using QUALETRO.Types;

namespace QUALETRO.Device
{
    internal abstract class RS232CommandBase
    {
        public List<string> CommandAliases { get; } = new List<string>();

        public string Parameter { get; private set; } = string.Empty;
        public string Text { get; set; } = string.Empty;

        public abstract bool Process(Pipeline pipeline, IUnitNetwork unitIPAddress, ref bool echo);
        public SerialPort SerialPort { get; set; }
        
        public bool IsAMatch()
        {
            List<string> matchList = new List<string>();
            // Only the first word and the first two words are tried, so aliases longer than two
            // words never match. For example, "Enable Streamer abc" tries "Enable" and "Enable
            // Streamer".
            string[] parameters = Text.Split(' ');
            matchList.Add(parameters[0]);
            if (parameters.Length > 1)
                matchList.Add(parameters[0] + " " + parameters[1]);

            foreach (string command in CommandAliases)
            {
                foreach (string match in matchList)
                {
                    if (String.Equals(command, match, StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Parameter is cleared on each match so a value from an earlier line
                        // cannot carry over.
                        Parameter = string.Empty;
                        // The parameter starts after the alias plus one separator. For "ES abc"
                        // the index is 3, giving "abc", and text equal to the alias alone leaves
                        // Parameter empty.
                        int index = command.Length + 1;
                        if (Text.Length > index)
                            Parameter = Text.Remove(0, index);

                        return true;
                    }
                }
            }
            return false;
        }
    }
}
