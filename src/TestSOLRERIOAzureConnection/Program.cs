/*
 * Reads a base URL from app settings, appends a device ID taken from the station config (or a
 * fallback), sends one web request, and turns the outcome into the process exit code: 0 on
 * success, -1 when the URL setting is missing, -2 on a web error and -3 on any other exception.
 */
namespace TestSOLRERIOAzureConnection
{
    using Velneto.RetailPlatform.Config;
    using Velneto.RetailPlatform.Logging;
    using System;
    using System.Configuration;
    using System.Net;
    using System.Text;

    class Program
    {
        /// <summary>
        /// Section and key names that Cfg.GetString uses to look up the device ID.
        /// </summary>
        private const string CLIENT_INFO_CONFIG = "DeviceClientInfo";
        private const string DEVICE_ID = "DeviceId";

        static private ILoggingHelper _logHelper =
            new LoggingHelper("TestSOLRERIOAzureConnection");

        static int Main( string[] args )
        {
            _logHelper.LogInfo("Program starting.");

            // Get the URL to test from the app.config file.
            string testURL = System.Configuration.ConfigurationManager.AppSettings["testURL"];

            int retVal = 0;
            WebResponse response = null;
            try
            {
                // Valid URL configured?
                if (!String.IsNullOrEmpty(testURL))
                {
                    // Get Device ID from station config file. If that fails
                    // then just use 12345678 anyway.
                    string deviceID = Cfg.GetString(CLIENT_INFO_CONFIG, DEVICE_ID);
                    // A null and an empty value both fall back to the default ID, so the request
                    // is still sent.
                    if (String.IsNullOrEmpty(deviceID))
                    {
                        _logHelper.LogWarn("Device ID (K#) not configured.  Using '12345678'.");
                        deviceID = "12345678";
                    }

                    // Build the complete URL.
                    StringBuilder url = new StringBuilder(testURL);
                    // The ID is appended directly with no separator, so testURL must already end
                    // with whatever the ID has to follow.
                    url.Append(deviceID);

                    _logHelper.LogInfo("Request URL = {0}",url.ToString());

                    // Send request, get response.
                    response = WebRequest.Create(url.ToString()).GetResponse();
                }
                else
                {
                    _logHelper.LogErr("Contact URL missing from app.config file!");
                    retVal = -1;
                }
            }
            catch(WebException exc)
            {
                // Sits before the general catch, so connection failures and HTTP error statuses
                // raised by GetResponse give -2 rather than -3.
                _logHelper.LogErr("WebException: {0}", exc.ToString());
                retVal = -2;
            }
            catch(Exception exc)
            {
                _logHelper.LogErr("Exception: {0}", exc.ToString());
                retVal = -3;
            }
            finally
            {
                // Close response if response was created.
                if (response != null) response.Close();
            }

            // retVal is still 0 only when a response came back without an exception.
            if (retVal == 0)
            {
                _logHelper.LogInfo("Program completed successfully.");
            }
            else
            {
                _logHelper.LogErr("Program failed!");
            }

            return retVal;
        }//end main
    }//end program
}//end namespace
