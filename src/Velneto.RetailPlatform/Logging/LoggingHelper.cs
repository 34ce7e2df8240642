/*
 * Writes each log call as one console line made of the level word, the source name given at
 * construction, and the formatted message.
 */
namespace Velneto.RetailPlatform.Logging
{
    using System;

    // Logs to the console: level, source, message.
    public class LoggingHelper : ILoggingHelper
    {
        private readonly string _source;

        public LoggingHelper( string source ) => _source = source;

        public void LogInfo( string format, params object[] args ) => Write("INFO", format, args);
        public void LogWarn( string format, params object[] args ) => Write("WARN", format, args);
        public void LogErr( string format, params object[] args ) => Write("ERROR", format, args);

        /// <summary>
        /// String.Format throws FormatException when a placeholder index exceeds the argument
        /// count, for example "{1}" with one argument.
        /// </summary>
        private void Write( string level, string format, object[] args ) =>
            Console.WriteLine(level + " " + _source + ": " + String.Format(format, args));
    }
}
