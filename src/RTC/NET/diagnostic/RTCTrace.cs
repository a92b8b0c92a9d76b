using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.Windows;
using com.ibm.team.foundation.core.tracing;

namespace com.ibm.team.RTC.NET.diagnostic
{
    /// <summary>
    /// RTCTrace provides tracing facilities designed to make the referencing of tracing simpler.  Because RTCTrace only exposes class
    /// methods, any code can access tracing without having a handle on an instance of a class.
    /// <p>
    /// RTCTrace holds one static TraceSwitch for the assembly.  Each trace is prepended with a timestamp and the assembly name.
    /// <p>
    /// The TraceSwitch is named [assemblyname minus extension]TraceLevel.
    /// For example with an assembly of TestAssembly.dll, the switch is "TestAssemblyTraceLevel".  Valid values for this switch are
    /// Off, Error, Warning, Info and Verbose.  The Msg(level, message) method checks to see if the TraceSwitch for the
    /// assembly <em>OR</em> the default Logger's trace switch is set to allow the tracing to occur.  Errors are always traced.
    /// <p>
    /// Usage is simple:
    /// <pre>
    /// RTCTrace.Msg(TraceLevel.Info,"Test message, did this work?");
    /// </pre>
    /// </summary>
    class RTCTrace
    {

        static private string switchName = null;
        static private AssemblyName assemblyName = null;

        public static String Timestamp { get; set; }

        /// <summary>
        /// Backing switch for AssemblyTraceLevel, created once in the static constructor, so the
        /// property is always usable after type initialization.
        /// </summary>
        private static TraceSwitch traceSwitch;
        internal static TraceLevel AssemblyTraceLevel
        {
            get
            {
                return traceSwitch.Level;
            }
            set
            {
                traceSwitch.Level = value;
            }
        }

        static RTCTrace()
        {
            assemblyName = Assembly.GetExecutingAssembly().GetName();
            // Switch name is the assembly's simple name plus "TraceLevel"; for an assembly
            // TestAssembly.dll this gives "TestAssemblyTraceLevel", which is the key read from
            // configuration.
            switchName = assemblyName.Name + "TraceLevel";
            traceSwitch = new TraceSwitch(switchName, "The Switch for assemly" + assemblyName.FullName);
            // Copied once at type initialization, so later changes to the default Logger's
            // Timestamp are not seen here.
            Timestamp = Logger.DefaultInstance.Timestamp;
        }

        /// <summary>
        /// Traces an exception.  This should be called from all handled Exception catch blocks so that assemblies can track all exceptions
        /// caught during runtime.
        /// </summary>
        /// <param name="ex">The exception object that was caught.</param>
        internal static void Exception(Exception ex)
        {
            // The timestamp is computed per call in a fixed month-first, 24-hour format,
            // independent of the Timestamp property.
            String stamp = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            String category = stamp + " " + assemblyName.Name;
            // Exceptions are written unconditionally, with no switch check, so they appear even at
            // trace level Off.
            Trace.WriteLine("Exception " + ex.GetType().ToString() + " occurred; Message: " + ex.Message + "; Stack Trace: " + ex.StackTrace, category);
        }

        /// <summary>
        /// Send a message to the Trace Mechanism
        /// </summary>
        internal static void Msg(TraceLevel level, String s)
        {
            String stamp = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            String category = stamp + " " + assemblyName.Name;
            // A message is written when either switch allows its level; Error passes even when
            // both switches are Off. The timestamp and assembly name go out as the trace category.
            Trace.WriteLineIf(traceSwitch.Level >= level || Logger.DefaultInstance.LastKnownTraceSwitch.Level >= level || level == TraceLevel.Error, s, category);
        }

        internal static void Msg(TraceLevel level, Object o)
        {
            String stamp = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
            String category = stamp + " " + assemblyName.Name;
            // Same filter as the string overload; the object is passed through so the trace
            // listeners decide how to render it.
            Trace.WriteLineIf(traceSwitch.Level >= level || Logger.DefaultInstance.LastKnownTraceSwitch.Level >= level || level == TraceLevel.Error, o, category);
        }

    }
}
