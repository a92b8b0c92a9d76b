// Stand-in for the outside tracing library's Logger, which can't be had here: only the members
// that RTCTrace calls. A host can put the real library in its place.
using System;
using System.Diagnostics;

namespace com.ibm.team.foundation.core.tracing
{
    /// <summary>
    /// The host-wide logger: one shared instance whose trace switch sets the level for every assembly.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// The one shared logger.
        /// </summary>
        public static Logger DefaultInstance { get; } = new Logger();

        public String Timestamp { get; set; }

        /// <summary>
        /// The host-wide trace level, read from configuration as "LoggerTraceLevel".
        /// </summary>
        public TraceSwitch LastKnownTraceSwitch { get; } = new TraceSwitch("LoggerTraceLevel", "The host-wide switch");
    }
}
