/*
 * Dispatches the command line to one of twelve part entry points. The first argument picks a Run
 * delegate from the fixed table, the remaining arguments go to it, and its result becomes the exit
 * code. A missing or unknown part prints the known keys to standard error and exits with 2.
 */
using System;
using System.Collections.Generic;

namespace example
{
    /// <summary>Plays the host program for each part: example.exe &lt;part&gt; [args].</summary>
    internal static class Program
    {
        private static readonly Dictionary<string, Func<string[], int>> Parts = new Dictionary<string, Func<string[], int>>
        {
            ["001"] = Part001.Run,
            ["002"] = Part002.Run,
            ["003"] = Part003.Run,
            ["004"] = Part004.Run,
            ["005"] = Part005.Run,
            ["006"] = Part006.Run,
            ["007"] = Part007.Run,
            ["008"] = Part008.Run,
            ["009"] = Part009.Run,
            ["010"] = Part010.Run,
            ["011"] = Part011.Run,
            ["012"] = Part012.Run,
        };

        private static int Main(string[] args)
        {
            if (args.Length == 0 || !Parts.TryGetValue(args[0], out var run))
            {
                Console.Error.WriteLine("usage: example.exe <part> [args]; parts: " + string.Join(", ", Parts.Keys));
                return 2;
            }
            // This holds everything after the part key; when only the key is given, rest is an
            // empty array rather than null.
            var rest = new string[args.Length - 1];
            Array.Copy(args, 1, rest, 0, rest.Length);
            return run(rest);
        }
    }
}
