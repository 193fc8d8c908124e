// Stand-in for Bonjour's DNS-SD COM interop (not served here): the types HRDiscover names. The
// program never creates a DNSSDService, so it sees Bonjour as absent and uses its own multicast
// discovery; an operation asked of a service here reports that Bonjour is not present.
using System;

namespace Bonjour
{
    public enum DNSSDFlags
    {
    }

    public enum DNSSDError
    {
    }

    public enum DNSSDRRType
    {
        kDNSSDType_A = 1
    }

    public enum DNSSDRRClass
    {
        kDNSSDClass_IN = 1
    }

    public class TXTRecord
    {
    }

    public class DNSSDEventManager
    {
    }

    public class DNSSDService
    {
        public DNSSDService Browse(DNSSDFlags flags, uint ifIndex, string regtype, string domain, DNSSDEventManager eventManager)
        {
            throw new NotSupportedException("Bonjour is not present.");
        }

        public DNSSDService Resolve(DNSSDFlags flags, uint ifIndex, string serviceName, string regtype, string domain, DNSSDEventManager eventManager)
        {
            throw new NotSupportedException("Bonjour is not present.");
        }

        public DNSSDService QueryRecord(DNSSDFlags flags, uint ifIndex, string fullname, DNSSDRRType rrtype, DNSSDRRClass rrclass, DNSSDEventManager eventManager)
        {
            throw new NotSupportedException("Bonjour is not present.");
        }

        public void Stop()
        {
        }
    }
}
