/*
 * Parses the command-line arguments once into the static CmdParams dictionary, using
 * ResourcesUtils.GetCmdAsDictionary. CmdParams stays null until GetReader is first called with
 * non-null arguments, and later calls return the same reader.
 */
using System.Collections.Generic;

namespace ZenveNo
{
    public class CmdReader
    {
        public static Dictionary<string, string> CmdParams;

        private static CmdReader instance;
        public static CmdReader GetReader(string[] args = null)
        {
            if (instance == null && args != null)
            {
                instance = new CmdReader(args);
            }

            return instance;
        }

        private CmdReader(string[] args) 
        {
            CmdParams = ResourcesUtils.GetCmdAsDictionary(args);
        }
    }
}
