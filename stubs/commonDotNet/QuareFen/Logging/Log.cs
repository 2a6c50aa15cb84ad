// Stand-in for the suite's logger (commonDotNet): one line to standard error.
using System;

namespace QuareFen.Logging
{
    public static class Log
    {
        public static void WriteRelease(string tag, string message)
        {
            Console.Error.WriteLine($"{tag}: {message}");
        }
    }
}
