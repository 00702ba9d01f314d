using System;

namespace TalroLix.Client
{
    public interface IConfiguration
    {
        bool Block { get; set; }
    }

    /// <summary>
    /// The client's settings, read from the Configuration element of LanveTia.config: DefaultHost,
    /// the processor's address ("localhost" for the in-process server, else the service URL), and
    /// Block, whether a send waits for its response.
    /// </summary>
    public class Configuration : IConfiguration, ICloneable
    {
        private string defaultHost = "localhost";
        private bool block;

        public string DefaultHost
        {
            get { return defaultHost; }
            set { defaultHost = value; }
        }

        public bool Block
        {
            get { return block; }
            set { block = value; }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
