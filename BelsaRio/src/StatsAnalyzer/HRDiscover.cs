/*
 * Finds radars on the local network by one of two routes and keeps them in one list keyed by name.
 * When the Bonjour wrapper reports a service, a _hr._tcp browse adds each hit unresolved. Each
 * later browse or resolve completion calls resolveNext, which resolves entries one at a time until
 * none is left untried; then searchComplete fires. Otherwise a six-byte UDP request goes out per
 * usable interface, and each valid reply is added already resolved. peerDiscovered is raised only
 * for UDP peers that are newly added or mDNS peers that are newly resolved.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Linq.Expressions;
using Bonjour;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Collections.Generic;
using BelsaRio.Models;

namespace BelsaRio.StatsAnalyzer
{
  /// <summary>  
  /// Asynchronously browses for Fenbedex Radar service discoveries.  
  /// </summary>  
  public class HRDiscover
  {
    /// <summary>  
    /// This class provides mDNS services for the app
    /// </summary>  
    private class mDNSResolveSpeedlane
    {
      private DNSSDEventManager m_eventManager;
      private DNSSDService m_service;
      private DNSSDService m_browser;
      private DNSSDService m_resolver;
      /// <summary>
      /// The one peer in progress; ServiceFound overwrites it and ResolveThisRadar sets it, so only
      /// one resolve can be in flight at a time.
      /// </summary>
      private PeerData peer;
      /// <summary>
      /// A Windows Forms timer, so its Tick runs through the UI message loop; it is created lazily
      /// and shared by browse and resolve, and isBrowsing tells browseTimeoutEvent which completion
      /// to raise.
      /// </summary>
      private System.Windows.Forms.Timer timer;
      bool isBrowsing = false;
      String chosenSpeedlane = null;

      /// <summary>
      /// HRDiscover uses this to choose between the Bonjour browse and the UDP request.
      /// </summary>
      public bool bonjourAvailable { get { return (m_service != null); } }

      /// <summary>
      /// Each live operation is stopped in its own try, so a failure on one still lets the later
      /// ones stop.
      /// </summary>
      public void Stop()
      {
        if (timer != null)
        {
          timer.Stop();
        }
        if (m_resolver != null)
        {
          try { m_resolver.Stop(); }
          catch
          {
            Console.WriteLine("Exception stopping resolver");
          }
        }
        if (m_browser != null)
        {
          try { m_browser.Stop(); }
          catch
          {
            Console.WriteLine("Exception stopping browser");
          }
        }
        if (m_service != null)
        {
          try { m_service.Stop(); }
          catch
          {
            Console.WriteLine("Exception stoping mDNS service");
          }
        }
      }
      /// <summary>
      /// Called for each browse hit; the peer has no address, port 0 and a fixed version string
      /// until it is resolved, and peerDiscovered lets HRDiscover queue it.
      /// </summary>
      public void ServiceFound(DNSSDService sref, DNSSDFlags flags, uint ifIndex, String serviceName, String regType, String domain)
      {
        peer = new PeerData(ifIndex, serviceName, regType, domain, null, 0, "0.0.0");
        Console.WriteLine("ServiceFound: {0}", serviceName);
        if (peerDiscovered != null)
        {
          peerDiscovered(peer);
        }
      }

      /// <summary>
      /// Clearing peer means a resolve answer that arrives later is reported as null.
      /// </summary>
      public void ServiceLost(DNSSDService sref, DNSSDFlags flags, uint ifIndex, String serviceName, String regType, String domain)
      {
        if (timer != null) { timer.Stop(); }
        Console.WriteLine("ServiceLost: {0}", serviceName);
        peer = null;
        if (browseComplete != null) { browseComplete(); }
      }

      /// <summary>
      /// First of two resolve steps: the service answer gives host name and port, then an A-record
      /// query on that host name yields the IPv4 address in QueryAnswered.
      /// </summary>
      public void ServiceResolved(DNSSDService sref, DNSSDFlags flags, uint ifIndex,
      String fullName, String hostName, ushort port, TXTRecord txtRecord)
      {
        m_resolver.Stop();
        if (peer == null)
        {
          Console.WriteLine("ServiceResolved: no peer");
          if (peerResolved != null) { peerResolved(null); }
          return;
        }
        peer.Port = port;
        Console.WriteLine("ServiceResolved: {0}:{1}", peer.Name, port);
        // The old resolver was stopped above before m_resolver is replaced by the query, so it is
        // not left running.
        try { m_resolver = m_service.QueryRecord(0, ifIndex, hostName, DNSSDRRType.kDNSSDType_A, DNSSDRRClass.kDNSSDClass_IN, m_eventManager); }
        catch
        {
          Console.WriteLine("QueryRecord Failed");
          if (peerResolved != null) { peerResolved(null); }
        }
      }

      public void QueryAnswered(DNSSDService service, DNSSDFlags flags, uint ifIndex,
      String fullName, DNSSDRRType rrtype, DNSSDRRClass rrclass, Object rdata, uint ttl)
      {
        // Stopping the timer here keeps browseTimeoutEvent from raising a second resolveComplete
        // for the same resolve.
        if (timer != null) { timer.Stop(); }
        m_resolver.Stop();
        if (peer == null)
        {
          Console.WriteLine("QueryAnswered: NULL peer");
          if (peerResolved != null) { peerResolved(null); }
          return;
        }
        // rdata holds the four A-record bytes in network order, which IPAddress(long) expects; on
        // a little-endian host, bytes 192,168,1,20 read as one integer still give 192.168.1.20.
        IPAddress p = new IPAddress(BitConverter.ToUInt32((byte[])rdata, 0));
        Console.WriteLine("QueryAnswered: {0} {1}", p.ToString(), peer.Name);
        peer.Address = p;
        if (peerResolved != null) { peerResolved(peer); }
        // HRDiscover's resolveComplete handler moves straight on to the next unresolved entry.
        if (resolveComplete != null) { resolveComplete(); }
      }
      /// <summary>
      /// Any DNS-SD error ends the browse: the null peer is ignored by HRDiscover, and
      /// browseComplete lets it start resolving what it already holds.
      /// </summary>
      public void OperationFailed(DNSSDService service, DNSSDError error)
      {
        if (timer != null) { timer.Stop(); }
        Console.WriteLine("Operation returned an error code " + error, "Error");
        if (peerDiscovered != null) { peerDiscovered(null); }
        if (browseComplete != null) { browseComplete(); }
      }
      public delegate void mDNSResolveResultsDelegate(PeerData peer);
      public event mDNSResolveResultsDelegate peerDiscovered;
      public event mDNSResolveResultsDelegate peerResolved;

      public delegate void mDNSSearchDoneDelegate();
      public event mDNSSearchDoneDelegate browseComplete;
      public event mDNSSearchDoneDelegate resolveComplete;

      /// <summary>
      /// Fires one second after a browse or resolve starts. Both HRDiscover handlers call
      /// resolveNext, so a resolve that times out leaves its entry tried but unresolved, and the
      /// next entry is tried.
      /// </summary>
      void browseTimeoutEvent(object source, EventArgs e)
      {
        timer.Stop();
        Console.WriteLine("mDNS Browse Timeout");
        if (m_browser != null)
        {
          try { m_browser.Stop(); }
          catch (Exception ex) { Console.WriteLine("Browse stop threw ex:{0}", ex.Message); }
        }
        if (isBrowsing && (browseComplete != null)) { browseComplete(); }
        if (!isBrowsing && (resolveComplete != null)) { resolveComplete(); }
      }

      /// <summary>
      /// Clearing isBrowsing makes a timeout report resolveComplete; if Resolve throws,
      /// resolveComplete is raised at once and re-enters HRDiscover.resolveNext synchronously.
      /// </summary>
      public void ResolveThisRadar(PeerData findpeer)
      {
        Console.WriteLine("Browse _hr._tcp - chosen {0}", findpeer.Name);
        peer = findpeer;
        if (timer == null)
        {
          timer = new System.Windows.Forms.Timer();
          timer.Tick += new EventHandler(browseTimeoutEvent);
        }
        // The interval is set on every call because the timer is shared; 1000 ms is the whole
        // window for the answer.
        timer.Interval = 1000;
        try
        {
          m_resolver = m_service.Resolve(0, findpeer.InterfaceIndex, findpeer.Name, findpeer.Type, findpeer.Domain, m_eventManager);
          isBrowsing = false;
          timer.Start();      // Allow a bit for them to send it
        }
        catch
        {
          Console.WriteLine("Unable to Resolve service");
          peer = null;
          if (resolveComplete != null) { resolveComplete(); }
        }
      }

      /// <summary>
      /// Interface index 0 and a null domain browse every interface in the default domains; the
      /// browse does not end by itself, so the timer ends it and raises browseComplete.
      /// </summary>
      public void FindAllLocalNetworkRadars()
      {
        Console.WriteLine("Browse _hr._tcp");
        if (timer == null)
        {
          timer = new System.Windows.Forms.Timer();
          timer.Tick += new EventHandler(browseTimeoutEvent);
        }
        timer.Interval = 1000;
        try
        {
          m_browser = m_service.Browse(0, 0, "_hr._tcp", null, m_eventManager);
          isBrowsing = true;
          timer.Start();      // Allow a bit for them to send it
        }
        catch
        {
          Console.WriteLine("mDNS Browse Failed");
          if (browseComplete != null) { browseComplete(); }
        }
      }
    }


    // class variables
    public static UInt32 HRDISC_COOKIE = 0x48524450;    // "HRDP"
    /// <summary>
    /// Header fields: a reply must carry the same version and have the RSP bit set in its type
    /// byte.
    /// </summary>
    public static byte HRDISC_VER = 0x01;
    public static byte HRDISC_REQ = 0x01;
    public static byte HRDISC_RSP = 0x02;
    public static string HRDISC_MCADDR = "226.1.1.1";
    public static int HRDISC_PORT = 5126;
    /// <summary>
    /// isTried is set once resolveNext starts a resolve for the entry, so within one search it is
    /// never tried again.
    /// </summary>
    private class discoveredRadars
    {
      public PeerData peer { get; set; }
      public bool isResolved { get; set; }
      public bool isTried { get; set; }
      public discoveredRadars(PeerData newpeer, bool resolved)
      {
        peer = newpeer;
        isResolved = resolved;
      }
    }

    /// <summary>  
    /// The constructor  
    /// </summary>  
    public HRDiscover()
    {
      // This wrapper only records whether Bonjour is present; each search builds a fresh one, but
      // isBonjour keeps the value from construction, and StopSearch checks it.
      mDNSspeedlane = new mDNSResolveSpeedlane();
      isBonjour = mDNSspeedlane.bonjourAvailable;
      radars = new List<discoveredRadars>();
    }

    /// <summary>  
    /// This provides a delegate for any event
    /// </summary>  
    public delegate void HRDiscoverResultsDelegate(PeerData peer);

    public event HRDiscoverResultsDelegate peerDiscovered;
    public event EventHandler searchComplete;

    List<discoveredRadars> radars;

    private bool isBonjour;
    private mDNSResolveSpeedlane mDNSspeedlane;

    /// <summary>  
    /// This property gets the Peer at the specified index  
    /// </summary>  
    public PeerData this[int index] 
    { 
      get
      {
        // The index follows discovery order; an mDNS entry may still lack an address until it is
        // resolved.
        return radars[index].peer;
      }
    }

    /// <summary>  
    /// This method gets the number of radars in the radars list  
    /// </summary>  
    public int Count()
    {
      if (radars != null)
      {
        return radars.Count;
      }
      else
      {
        return 0;
      }
    }
    /// <summary>
    /// Sends one request out of the given interface, then blocks collecting replies until a receive
    /// gets nothing for 500 ms.
    /// </summary>
    private void findRadarsIf(int ifindex)
    {
      UdpClient client;
      IPEndPoint end_point, end_pointrcv;
      int localport = StatsAnalyzerConfig.DiscoveryPort;
      end_point = new IPEndPoint(IPAddress.Parse(StatsAnalyzerConfig.DiscoveryAddress), localport);
      end_pointrcv = new IPEndPoint(IPAddress.Any, localport);
      client = new UdpClient();
      // The reuse options must come before Send binds the socket implicitly; ExclusiveAddressUse
      // cannot be changed once it is bound.
      client.Client.SetSocketOption(
        SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
      client.ExclusiveAddressUse = false;


      // The interface is given as an index in network byte order; index 0 is passed for a
      // single-host target.
      client.Client.SetSocketOption(SocketOptionLevel.IP,
          SocketOptionName.MulticastInterface,
          IPAddress.HostToNetworkOrder(ifindex));
      // The request is the cookie as BitConverter writes it (host byte order), the version, then
      // the REQ type.
      byte[] msg = new byte[6];
      Array.Copy(BitConverter.GetBytes(HRDISC_COOKIE), 0, msg, 0, 4);
      msg[4] = HRDISC_VER;
      msg[5] = HRDISC_REQ;
      client.Send(msg, msg.Length, end_point);
      // The timeout applies to each Receive; a silent 500 ms throws a SocketException, which ends
      // the loop below.
      client.Client.ReceiveTimeout = 500;
      while (true)
      {
        try
        {
          // end_pointrcv is overwritten with each sender, and that address becomes the peer's IP.
          byte[] rcv = client.Receive(ref end_pointrcv);
          if (rcv != null)
          {
            UInt32 cookie = BitConverter.ToUInt32(rcv, 0);
            int ver = rcv[4];
            int flags = rcv[5];
            // RSP is tested as a bit mask, so a reply with extra flag bits is still accepted.
            if (cookie == HRDISC_COOKIE && ver == HRDISC_VER && (flags & HRDISC_RSP) == HRDISC_RSP)
            {
              // The reply holds the port at offset 6, room 20 bytes at 8, name 32 bytes at 28 and
              // version 13 bytes at 60, so it needs 73 bytes; a shorter reply throws and ends the
              // loop as a timeout does. Port bytes 0x9C,0x40 read as -25536, and the UInt16 cast
              // below restores 40000.
              int port = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(rcv, 6));
              string room = System.Text.Encoding.ASCII.GetString(rcv, 8, 20);
              string name = System.Text.Encoding.ASCII.GetString(rcv, 28, 32);
              string version = System.Text.Encoding.ASCII.GetString(rcv, 60, 13);
              // Fixed-width fields are NUL-padded; Trim drops padding at both ends.
              room = room.Trim('\0');
              name = name.Trim('\0');
              version = version.Trim('\0');
              PeerData peer;
              bool found;
              string service = string.Empty;
              // For UDP peers the room fills the type slot and the domain is empty.
              peer = new PeerData((uint)ifindex, name, room, service, end_pointrcv.Address, (UInt16)port, version);
              found = false;
              // Duplicates are matched by name only, so a same-named radar seen on another
              // interface is dropped.
              foreach (discoveredRadars devfound in radars)
              {
                if (devfound.peer.Name == peer.Name)
                {
                  found = true;
                }
              }
              if (!found)
              {
                radars.Add(new discoveredRadars(peer, true));
                peerDiscovered(peer);
              }
            }
          }
        }
        catch (Exception e)
        {
          Console.WriteLine("HRDiscover done: msg=" + e.Message);
          break;          // If we time out then we are finished
        }
      }
      client.Close();
    }

    /// <summary>  
    /// This method finds all radars on the network
    /// </summary>  
    public void FindRadarsHRDiscover()
    {
      // A multicast group (224.0.0.0/4) is asked on every interface; any other address (a setting
      // such as 127.0.0.1) names one host, which is asked once.
      bool multicast = (IPAddress.Parse(StatsAnalyzerConfig.DiscoveryAddress).GetAddressBytes()[0] & 0xF0) == 0xE0;
      if (!multicast)
      {
        findRadarsIf(0);
      }
      // In the single-host case the empty array skips the loop, so searchComplete is still raised
      // below.
      foreach (NetworkInterface ni in (multicast ? NetworkInterface.GetAllNetworkInterfaces() : new NetworkInterface[0]))
      {
        IPInterfaceProperties ipProperties = ni.GetIPProperties(); // Work with ips
        // GetIPv4Properties below is null for an interface without IPv4, which the next test
        // checks.
        if (ni.GetIPProperties().MulticastAddresses.Count == 0
          || !ni.SupportsMulticast
          || OperationalStatus.Up != ni.OperationalStatus)
        {
          continue;
        }
        IPv4InterfaceProperties p = ni.GetIPProperties().GetIPv4Properties();
        // Interfaces whose description contains any listed name are skipped; p.Index is the IPv4
        // interface index handed to the socket option.
        if( (null != p)
          && (!ni.Description.Contains("Loopback"))
          && (!ni.Description.Contains("Hamachi"))
          && (!ni.Description.Contains("VirtualBox")
          && (!ni.Description.Contains("VMnet"))))
        {
          Console.WriteLine("Try if {0}, {1}", p.Index, ni.Description);
          findRadarsIf(p.Index);
        }
      }
      Console.WriteLine("Done.");
      // This runs only after every interface has been queried in turn, each blocking for at least
      // its receive timeout.
      if(null != searchComplete)
      {
        searchComplete(this, new EventArgs());
      }
    }

    /// <summary>
    /// The Bonjour path returns at once and reports through events, while the UDP path blocks until
    /// searchComplete has fired.
    /// </summary>
    public void FindalAllLocalNetworkRadars()
    {
      // discover iPad speedlanes
      radars.Clear();
      mDNSspeedlane = new mDNSResolveSpeedlane();
      if (mDNSspeedlane.bonjourAvailable)
      {
        mDNSspeedlane.peerDiscovered += new mDNSResolveSpeedlane.mDNSResolveResultsDelegate(mDNSspeedlane_peerDiscovered);
        mDNSspeedlane.peerResolved += new mDNSResolveSpeedlane.mDNSResolveResultsDelegate(mDNSspeedlane_peerResolved);
        mDNSspeedlane.browseComplete += new mDNSResolveSpeedlane.mDNSSearchDoneDelegate(mDNSspeedlane_browseComplete);
        mDNSspeedlane.resolveComplete += new mDNSResolveSpeedlane.mDNSSearchDoneDelegate(mDNSspeedlane_resolveComplete);
        mDNSspeedlane.FindAllLocalNetworkRadars();
      }
      else
      {
        FindRadarsHRDiscover();
      }
    }
    
     /// <summary>
     /// The search ends only when resolveNext finds no entry left to try.
     /// </summary>
     private void mDNSspeedlane_resolveComplete()
     {
       if (!resolveNext() && (searchComplete != null))
       {
         searchComplete(this, new EventArgs());
       }
     }

    private void mDNSspeedlane_browseComplete()
    {
      if (!resolveNext() && (searchComplete != null))
      {
        searchComplete(this, new EventArgs());
      }
    }

    /// <summary>
    /// The UDP path is already finished by the time its search call returns, so nothing is stopped
    /// for it.
    /// </summary>
    public void StopSearch()
    {
      if (isBonjour)
      {
        mDNSspeedlane.Stop();
      }
    }
    /// <summary>
    /// The resolved peer replaces the browse-only entry of the same name, and peerDiscovered is
    /// raised only the first time.
    /// </summary>
    private void mDNSspeedlane_peerResolved(PeerData peer)
    {
      if (peer == null)
      {
        return;
      }
      for (int i = 0; i < radars.Count; i++)
      {
        if (radars[i].peer.Name == peer.Name)
        {
          if (radars[i].isResolved)
          {
            return;       // Already done (due to NAK query replies)
          }
          radars[i].isResolved = true;
          radars[i].peer = peer;
          if (peerDiscovered != null)
          {
            peerDiscovered(peer);
          }
        }
      }
    }

    /// <summary>
    /// A browse hit is added once per name, unresolved; nothing is raised outside until it
    /// resolves.
    /// </summary>
    private void mDNSspeedlane_peerDiscovered(PeerData peer)
    {
      if (peer != null)
      {
        foreach(discoveredRadars devfound in radars)
        {
          if(devfound.peer.Name == peer.Name)
          {
            return;
          }
        }
        radars.Add(new discoveredRadars(peer, false));
      }
    }
    /// <summary>
    /// The entry is marked tried before its resolve starts, so a synchronous failure that calls
    /// back in here moves past it; returns false when every entry is resolved or tried.
    /// </summary>
    private bool resolveNext()
    {
      for (int i = 0; i < radars.Count; i++)
      {
        if (!radars[i].isResolved && !radars[i].isTried)
        {
          radars[i].isTried = true;
          mDNSspeedlane.ResolveThisRadar(radars[i].peer);
          return true;
        }
      }
      return false;
    }


  }
}
