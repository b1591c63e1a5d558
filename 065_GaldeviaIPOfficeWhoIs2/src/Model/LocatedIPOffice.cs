/*
 * Immutable record of one IP Office unit found by the who-is probe: the constructor fills every
 * property, and the private setters keep them fixed afterwards.
 */
using System;

namespace Galdevia.IPOffice.WhoIs2.Model
{
    /// <summary>
    /// An IP Office unit that answered the who-is probe, with the details parsed from its reply.
    /// </summary>
    public class LocatedIPOffice
    {
        /// <summary>
        /// All details, the port included, are kept as strings, and RawReply keeps the unparsed
        /// reply alongside them.
        /// </summary>
        public LocatedIPOffice(String name, String ipAddress, String basePort, String type, String version, String rawReply, String mode, String patch)
        {
            Name = name;
            IPAddress = ipAddress;
            BasePort = basePort;
            Type = type;
            Version = version;
            RawReply = rawReply;
            Mode = mode;
            Patch = patch;
        }

        public String Name { get; private set; }

        public String IPAddress { get; private set; }

        public String BasePort { get; private set; }

        public String Type { get; private set; }

        public String Version { get; private set; }

        public String RawReply { get; private set; }

        public String Mode { get; private set; }

        public String Patch { get; private set; }
    }
}
