/*
 * Declares three logging levels, each taking a composite format string and its arguments.
 */
namespace Velneto.RetailPlatform.Logging
{
    // The logger the program calls.
    public interface ILoggingHelper
    {
        void LogInfo( string format, params object[] args );
        void LogWarn( string format, params object[] args );
        void LogErr( string format, params object[] args );
    }
}
