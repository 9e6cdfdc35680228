/*
 * Returns the running program's folder, from its command-line path, with a trailing backslash.
 */
using System;
using System.IO;

namespace FCTerm2
{
    public class Global
    {
        public static string ExecPath()
        {
            return System.IO.Path.GetDirectoryName(
                System.Environment.GetCommandLineArgs()[0]) + "\\";
        }
    }
}
