// Stand-in for the commercial SmartInspect logging library (Gurock.SmartInspect): only the members
// ConfigStore calls, writing the messages to System.Diagnostics.Trace.
using System;
using System.Diagnostics;

namespace Gurock.SmartInspect
{
    public static class SiAuto
    {
        public static readonly Session Main = new Session();
    }

    public class Session
    {
        public void LogException(string title, Exception ex)
        {
            Trace.TraceError("{0}: {1}", title, ex);
        }

        public void LogWarning(string title)
        {
            Trace.TraceWarning(title);
        }
    }
}
