/*
 * Checks RTCTrace. Msg writes when the assembly level or the host-wide Logger switch allows its
 * level, writes an Error even with both Off, uses a category ending in the assembly name, and
 * hands listeners the object itself. Exception writes the type, message and stack trace with both
 * switches Off. The constructor sets both static switches to Off so each test starts from the same
 * state. CapturingListener records only categorized WriteLine calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using com.ibm.team.foundation.core.tracing;
using Xunit;

// The tests share Trace.Listeners and the static switches.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace com.ibm.team.RTC.NET.diagnostic
{
    public class RTCTraceTests : IDisposable
    {
        readonly CapturingListener listener = new CapturingListener();

        public RTCTraceTests()
        {
            Trace.Listeners.Add(listener);
            RTCTrace.AssemblyTraceLevel = TraceLevel.Off;
            Logger.DefaultInstance.LastKnownTraceSwitch.Level = TraceLevel.Off;
        }

        public void Dispose()
        {
            Trace.Listeners.Remove(listener);
        }

        [Fact]
        public void MsgIsWrittenWhenEitherSwitchAllowsItsLevel()
        {
            // Info passes the assembly level; Verbose passes neither; Warning passes the Logger
            // switch alone; Info then passes neither; Error is written with both Off.
            RTCTrace.AssemblyTraceLevel = TraceLevel.Info;
            RTCTrace.Msg(TraceLevel.Info, "assembly");
            RTCTrace.Msg(TraceLevel.Verbose, "neither");
            RTCTrace.AssemblyTraceLevel = TraceLevel.Off;
            Logger.DefaultInstance.LastKnownTraceSwitch.Level = TraceLevel.Warning;
            RTCTrace.Msg(TraceLevel.Warning, "logger");
            RTCTrace.Msg(TraceLevel.Info, "neither");
            Logger.DefaultInstance.LastKnownTraceSwitch.Level = TraceLevel.Off;
            RTCTrace.Msg(TraceLevel.Error, "error");

            Assert.Equal(new Object[] { "assembly", "logger", "error" }, listener.Messages);
            Assert.All(listener.Categories, c => Assert.EndsWith(" ProcessSatResources", c));
        }

        [Fact]
        public void MsgHandsTheObjectItselfToTheListeners()
        {
            Object o = new Object();
            RTCTrace.Msg(TraceLevel.Error, o);

            Assert.Same(o, Assert.Single(listener.Messages));
        }

        [Fact]
        public void ExceptionIsWrittenWithBothSwitchesOff()
        {
            // The exception is thrown rather than only constructed, so ex.StackTrace is filled in
            // for the check below.
            try
            {
                throw new InvalidOperationException("boom");
            }
            catch (InvalidOperationException ex)
            {
                RTCTrace.Exception(ex);
                String written = (String)Assert.Single(listener.Messages);
                Assert.Contains("System.InvalidOperationException", written);
                Assert.Contains("boom", written);
                Assert.Contains(ex.StackTrace, written);
            }
        }
    }

    /// <summary>
    /// Keeps what is traced, with its category.
    /// </summary>
    class CapturingListener : TraceListener
    {
        /// <summary>
        /// Objects are kept as given, so a test can check identity rather than text.
        /// </summary>
        public List<Object> Messages = new List<Object>();
        public List<String> Categories = new List<String>();

        public override void WriteLine(Object o, String category)
        {
            Messages.Add(o);
            Categories.Add(category);
        }

        /// <summary>
        /// Forwards, so string and object writes land in the same lists.
        /// </summary>
        public override void WriteLine(String message, String category)
        {
            WriteLine((Object)message, category);
        }

        /// <summary>
        /// Uncategorized writes are dropped.
        /// </summary>
        public override void Write(String message) { }

        public override void WriteLine(String message) { }
    }
}
