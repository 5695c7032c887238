// Stand-in for a downloaded product installer: appends its file name and arguments to the file
// named in STUB_PRODUCT_LOG and exits with the code given as /exit=N (0 without it).
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace StubProduct
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string log = Environment.GetEnvironmentVariable("STUB_PRODUCT_LOG");
            if (!string.IsNullOrEmpty(log))
            {
                File.AppendAllText(log, Path.GetFileName(Assembly.GetEntryAssembly().Location) + " " + string.Join(" ", args) + Environment.NewLine);
            }
            string exit = args.FirstOrDefault(a => a.StartsWith("/exit="));
            return exit != null ? int.Parse(exit.Substring("/exit=".Length)) : 0;
        }
    }
}
