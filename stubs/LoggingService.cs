// Stand-in for the host's logging library (ICSharpCode.Core): each call writes one line, with
// its level, to standard output.
using System;

namespace ICSharpCode.Core
{
    public static class LoggingService
    {
        public static void Debug(object message) { Write("DEBUG", message); }

        public static void Warn(object message) { Write("WARN", message); }

        public static void Error(object message) { Write("ERROR", message); }

        public static void Error(object message, Exception exception) { Write("ERROR", message + " " + exception); }

        public static void DebugFormatted(string format, params object[] args) { Write("DEBUG", string.Format(format, args)); }

        public static void ErrorFormatted(string format, params object[] args) { Write("ERROR", string.Format(format, args)); }

        private static void Write(string level, object message)
        {
            Console.WriteLine("[" + level + "] " + message);
        }
    }
}
