/*
 * Gives the program one shared client, created from the config files on first access and reused
 * after that. Any failure while opening is surfaced as a ConfigException.
 */
using System;

using log4net;

namespace TalroLix.Client
{
    public class LanveTiaClient
    {
        private static ILanveTiaClient instance = null;

        private static readonly ILog logger = LogManager.GetLogger(typeof(LanveTiaClient));

        private LanveTiaClient()
        {
        }

        /// <summary>
        /// Retrieves the singleton instance of this client.
        /// </summary>
        /// <returns>An <c>ILanveTiaClient</c> instance.</returns>
        public static ILanveTiaClient Instance
        {
            get
            {
                try
                {
                    // The client is opened only on the first successful access; if Open throws,
                    // the next access tries again.
                    if (instance == null) instance = TalroLix.Client.Impl.LanveTia.Open();

                    return instance;
                }
                catch (ConfigException e)
                {
                    // Configuration errors raised by Open pass through as they are.
                    throw e;
                }
                catch (Exception e)
                {
                    // Other exceptions become ConfigException, preferring the inner exception's
                    // message, such as the cause behind an XmlSerializer failure.
                    if (e.InnerException != null) throw new ConfigException(e.InnerException.Message);
                    else throw new ConfigException(e.Message);
                }
            }
        }

    }
}
