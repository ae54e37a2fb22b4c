using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Obrotro.GroupPolicy.ToStudioLib.Log
{
    /// <summary>
    /// Traces the entry into and the exit from the methods of the Group Policy UI.
    /// </summary>
    public static class Tracer
    {
        private static readonly TraceSource Source = new TraceSource("Obrotro.GroupPolicy.ToStudioUI", SourceLevels.Information);

        /// <summary>
        /// Traces the entry into a method, with an optional message.
        /// </summary>
        public static void TraceInformation(string message = null, [CallerMemberName] string member = null, [CallerFilePath] string file = null)
        {
            Source.TraceEvent(TraceEventType.Information, 0, Format("Enter", message, member, file));
        }

        /// <summary>
        /// Traces the exit from a method, with an optional message.
        /// </summary>
        public static void TraceExit(string message = null, [CallerMemberName] string member = null, [CallerFilePath] string file = null)
        {
            Source.TraceEvent(TraceEventType.Information, 0, Format("Exit", message, member, file));
        }

        private static string Format(string kind, string message, string member, string file)
        {
            var where = System.IO.Path.GetFileNameWithoutExtension(file ?? string.Empty) + "." + member;
            return string.IsNullOrEmpty(message) ? $"{kind} {where}" : $"{kind} {where}: {message}";
        }
    }
}
