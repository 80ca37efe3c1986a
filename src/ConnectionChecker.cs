/*
 * Builds a SqlNetConnector from proxy options, uses it to test whether one fixed site answers, and
 * writes the options into application settings. CreateConnector is static, so other code, such as
 * the synchronize button of DeviceForm, picks a connector by the same rules.
 */
using System;

namespace CrimpConnect
{
    /// <summary>
    /// Checks that the maker's site answers through the connection options
    /// </summary>
    public class ConnectionChecker
    {
        private SqlNetOptions options;

        public ConnectionChecker(SqlNetOptions options)
        {
            this.options = options;
        }

        /// <summary>
        /// The connector to the maker's database through the given options
        /// </summary>
        internal static SqlNetConnector CreateConnector(SqlNetOptions options)
        {
            // Without a proxy the default connector is used; with proxyDefault only the
            // credentials are passed; otherwise the proxy address is passed along with them.
            if (options.proxyUse)
            {
                if (options.proxyDefault)
                {
                    return new SqlNetConnector(options.Username, options.Password);
                }
                return new SqlNetConnector(options.proxyAddress, options.Username, options.Password);
            }
            return new SqlNetConnector();
        }

        public bool CheckConnection()
        {
            try
            {
                // Any exception, whether from building the connector or from probing, is logged
                // and returned as false, the same as a site that does not answer.
                return CreateConnector(options).ConnectionAvailable("http://www.toolmaker.example/");
            }
            catch (Exception e)
            {
                Logger.log("ConnectionChecker: " + e.Message + " in CheckConnection");
                return false;
            }
        }

        public void SaveNetOptions(SqlNetOptions netOptions)
        {
            Properties.Settings.Default.proxyUse = netOptions.proxyUse;
            Properties.Settings.Default.proxyDefault = netOptions.proxyDefault;
            Properties.Settings.Default.proxyAddress = netOptions.proxyAddress;
            Properties.Settings.Default.proxyUsername = netOptions.Username;
            Properties.Settings.Default.proxyPassword = netOptions.Password;
            // Save persists the five values for later runs, and none of them is validated first.
            Properties.Settings.Default.Save();
        }
    }
}
