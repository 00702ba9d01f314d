using System;

namespace TalroLix.Client
{
    /// <summary>
    /// The client could not be opened from its configuration files.
    /// </summary>
    public class ConfigException : Exception
    {
        public ConfigException(string message) : base(message) {}
    }
}
