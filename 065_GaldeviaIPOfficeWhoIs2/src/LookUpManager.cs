/*
 * Probes IPv4 hosts over TCP for a text reply and turns each reply entry whose class is "CPU" into
 * a LocatedIPOffice. Callers queue addresses in ipAddresses and then call SearchIPOHosts, which
 * clears the stop flag and starts a background thread. That thread takes addresses from the front
 * of the list one by one. For each it raises NoIPO, pings when more addresses remain, connects to
 * PortNo, sends one or two query strings, reads one block of at most 4000 bytes, parses it with
 * ObtainPBXInformation and raises m_ipoFound per CPU entry. StopScan sets the flag and empties the
 * queue, and the static GetIPOHostDetails does the same exchange for one address on the default
 * port, returning the result instead of raising events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Threading;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
namespace Galdevia.IPOffice.WhoIs2
{
    using  Galdevia.IPOffice.WhoIs2.Model;

    class LookUpManager
    {
        /// <summary>
        /// Work queue shared by the caller and the worker thread; the worker removes index 0 before
        /// probing it, so the address being handled is no longer counted here.
        /// </summary>
        private List<IPAddress> m_addresses = new List<IPAddress>();
        /// <summary>
        /// Set by SearchIPOHosts before Start; null until the first call and replaced by a new
        /// thread on each later call.
        /// </summary>
        private Thread th = null;

		/// <summary>
		/// Milliseconds (15 s) to wait for a TCP connect to finish, used by both lookup paths.
		/// </summary>
		static readonly int MAX_WAIT = 15000;
		/// <summary>
		/// Used only by the static single-address lookup; the worker loop connects to PortNo
		/// instead.
		/// </summary>
		static readonly ushort s_defaultPort = 50802;
		/// <summary>
		/// Static, so one port setting is shared by every LookUpManager; it is 0 until PortNo is
		/// assigned.
		/// </summary>
		static ushort m_uiPort = 0;
   
        /// <summary>
        /// Checked before each dequeue; it starts true, so the loop does nothing unless
        /// SearchIPOHosts clears it first.
        /// </summary>
        bool bTerminate = true;
        public delegate void IPOFound(object sender, LocatedIPOffice lipo);

        public static ushort DefaultPort
        {
            get
            {
                return s_defaultPort;
            }
        }

        public static ushort PortNo
        {
            get
            {
                return m_uiPort;
            }
            set
            {
                m_uiPort = value;
            }
        }


		public Thread LookupThread
		{
            get { return th; }
		}

        public List<IPAddress> ipAddresses
        {
            get { return m_addresses; }
        }
		/// <summary>
		/// True only while a worker exists and has not returned; false before the first search and
		/// after the loop has ended.
		/// </summary>
		public bool bRunning
		{
			get
			{ return (th != null) && th.IsAlive; }
		}

		public int Oustanding
		{
			get { return m_addresses.Count; }
		}

        /// <summary>
        /// The worker only sees the flag and the emptied queue at its next loop check, so a probe
        /// already under way still finishes and may still raise events.
        /// </summary>
        public void StopScan()
        {
            bTerminate = true;
            ipAddresses.Clear();
        }

        public LookUpManager()
        {

        }

        
        /// <summary>
        /// Returns null for null or empty input. Otherwise it tries six patterns in turn, each
        /// naming fewer fields than the one before, and returns the first collection that holds a
        /// match, or the empty collection from the last attempt. Every pattern requires mac, type,
        /// class, icon, ver and name in that order as key="value" with no quote or comma inside the
        /// value. Example: ` mac="a1" type="t" class="CPU" icon="i" ver="1" name="n"` matches the
        /// first pattern, with class "CPU" and optional groups such as baseport and mode empty.
        /// </summary>
        public static MatchCollection ObtainPBXInformation(String strRaw)
        {
            if (!String.IsNullOrEmpty(strRaw))
            {
                MatchCollection mcol;
                // Matches scans the whole string, so a reply holding several entries yields one
                // Match each; the repeated addr/last groups keep every capture in Group.Captures,
                // while Group.Value is only the last one.
                mcol = Regex.Matches(strRaw, "\\s*mac=\"(?<mac>[^\",]*)\"\\s*type=\"(?<type>[^\",]*)\"\\s*class=\"(?<class>[^\",]*)\"\\s*icon=\"(?<icon>[^\",]*)\"\\s*ver=\"(?<ver>[^\",]*)\"\\s*name=\"(?<name>[^\",]*)\"\\s*(licensed=\"(?<licensed>[^\",]*)\")?\\s*(requiredLicense=\"(?<requiredLicense>[^\",]*)\")?\\s*(ipsrc=\"(?<ipsrc>[^\",]*)\")?\\s*(ipadd=\"(?<ipadd>[^\",]*)\")?\\s*(ipmask=\"(?<ipmask>[^\",]*)\")?\\s*(uptime=\"(?<uptime>[^\",]*)\")?\\s*(tver=\"(?<tver>[^\",]*)\")?\\s*(tadd=\"(?<tadd>[^\",]*)\")?\\s*(branchver=\"(?<branchver>[^\",]*)\")?\\s*(state=\"(?<state>[^\",]*)\")?\\s*(base port=\"(?<baseport>[^\",]*)\")?\\s*(mode=\"(?<mode>[^\",]*)\")?\\s*(locale=\"(?<locale>[^\",]*)\")?\\s*(contact=\"(?<contact>[^\",]*)\")?\\s*(loc=\"(?<loc>[^\",]*)\")?\\s*(boot=\"(?<boot>[^\",]*)\")?\\s*(default=\"(?<default>[^\",]*)\")?\\s*(hprt=\"(?<hprt>[^\",]*)\")?\\s*(wsprt=\"(?<wsprt>[^\",]*)\")?\\s*(smprt=\"(?<smprt>[^\",]*)\")?\\s*(id=\"(?<id>[^\",]*)\")?\\s*(localtime=\"(?<localtime>[^\",]*)\")?(\\s*(addr=\"(?<addr>[^\",]*)\" last=\"(?<last>[^\",]*)\" taddr=\"(?<taddr>[^\",]*)\"))*(\\s*(addr=\"(?<addr>[^\",]*)\" last=\"(?<last>[^\",]*)\"))*");

                if ((null == mcol) || (0 == mcol.Count))                
                {
                     mcol = Regex.Matches(strRaw, "\\s*mac=\"(?<mac>[^\",]*)\"\\s*type=\"(?<type>[^\",]*)\"\\s*class=\"(?<class>[^\",]*)\"\\s*icon=\"(?<icon>[^\",]*)\"\\s*ver=\"(?<ver>[^\",]*)\"\\s*name=\"(?<name>[^\",]*)\"\\s*(licensed=\"(?<licensed>[^\",]*)\")?\\s*(requiredLicense=\"(?<requiredLicense>[^\",]*)\")?\\s*(ipsrc=\"(?<ipsrc>[^\",]*)\")?\\s*(ipadd=\"(?<ipadd>[^\",]*)\")?\\s*(ipmask=\"(?<ipmask>[^\",]*)\")?\\s*(uptime=\"(?<uptime>[^\",]*)\")?\\s*(tver=\"(?<tver>[^\",]*)\")?\\s*(tadd=\"(?<tadd>[^\",]*)\")?\\s*(branchver=\"(?<branchver>[^\",]*)\")?\\s*(state=\"(?<state>[^\",]*)\")?\\s*(base port=\"(?<baseport>[^\",]*)\")?\\s*(mode=\"(?<mode>[^\",]*)\")?\\s*(locale=\"(?<locale>[^\",]*)\")?\\s*(contact=\"(?<contact>[^\",]*)\")?\\s*(loc=\"(?<loc>[^\",]*)\")?\\s*(boot=\"(?<boot>[^\",]*)\")?\\s*(default=\"(?<default>[^\",]*)\")?\\s*(localtime=\"(?<localtime>[^\",]*)\")?(\\s*(addr=\"(?<addr>[^\",]*)\" last=\"(?<last>[^\",]*)\" taddr=\"(?<taddr>[^\",]*)\"))*(\\s*(addr=\"(?<addr>[^\",]*)\" last=\"(?<last>[^\",]*)\"))*");
                }

                if ((null == mcol) || (0 == mcol.Count))
                {
                    mcol = Regex.Matches(strRaw, "\\s*mac=\"(?<mac>[^\",]*)\"\\s*type=\"(?<type>[^\",]*)\"\\s*class=\"(?<class>[^\",]*)\"\\s*icon=\"(?<icon>[^\",]*)\"\\s*ver=\"(?<ver>[^\",]*)\"\\s*name=\"(?<name>[^\",]*)\"\\s*(licensed=\"(?<licensed>[^\",]*)\")?\\s*(requiredLicense=\"(?<requiredLicense>[^\",]*)\")?\\s*(ipsrc=\"(?<ipsrc>[^\",]*)\")?\\s*(ipadd=\"(?<ipadd>[^\",]*)\")?\\s*(ipmask=\"(?<ipmask>[^\",]*)\")?\\s*(uptime=\"(?<uptime>[^\",]*)\")?\\s*(tver=\"(?<tver>[^\",]*)\")?\\s*(branchver=\"(?<branchver>[^\",]*)\")?\\s*(state=\"(?<state>[^\",]*)\")?\\s*(base port=\"(?<baseport>[^\",]*)\")?\\s*(mode=\"(?<mode>[^\",]*)\")?\\s*(locale=\"(?<locale>[^\",]*)\")?\\s*(contact=\"(?<contact>[^\",]*)\")?\\s*(loc=\"(?<loc>[^\",]*)\")?\\s*(boot=\"(?<boot>[^\",]*)\")?\\s*(default=\"(?<default>[^\",]*)\")?(\\s*(addr=\"(?<addr>[^\",]*)\" last=\"(?<last>[^\",]*)\"))*");
                }

                if ((null == mcol) || (0 == mcol.Count))
                {
                    // From this pattern on, licensed (and here also requiredLicense) is a required
                    // field instead of an optional one.
                    mcol = Regex.Matches(strRaw, "\\s*mac=\"(?<mac>[^\",]*)\"\\s*type=\"(?<type>[^\",]*)\"\\s*class=\"(?<class>[^\",]*)\"\\s*icon=\"(?<icon>[^\",]*)\"\\s*ver=\"(?<ver>[^\",]*)\"\\s*name=\"(?<name>[^\",]*)\"\\s*licensed=\"(?<licensed>[^\",]*)\"\\s*requiredLicense=\"(?<requiredLicense>[^\",]*)\"\\s*(state=\"(?<state>[^\",]*)\")?\\s*(base port\"=(?<baseport>[^\",]*)\")?");
                }

                if ((null == mcol) || (0 == mcol.Count))
                {
                    mcol = Regex.Matches(strRaw, "\\s*mac=\"(?<mac>[^\",]*)\"\\s*type=\"(?<type>[^\",]*)\"\\s*class=\"(?<class>[^\",]*)\"\\s*icon=\"(?<icon>[^\",]*)\"\\s*ver=\"(?<ver>[^\",]*)\"\\s*name=\"(?<name>[^\",]*)\"\\s*licensed=\"(?<licensed>[^\",]*)\"\\s*(state=\"(?<state>[^\",]*)\")?\\s*(base port\"=(?<baseport>[^\",]*)\")?");
                }
                if ((null == mcol) || (0 == mcol.Count))
                {
                    mcol = Regex.Matches(strRaw, "\\s*mac=\"(?<mac>[^\",]*)\"\\s*type=\"(?<type>[^\",]*)\"\\s*class=\"(?<class>[^\",]*)\"\\s*icon=\"(?<icon>[^\",]*)\"\\s*ver=\"(?<ver>[^\",]*)\"\\s*name=\"(?<name>[^\",]*)\"\\s*(state=\"(?<state>[^\",]*)\")?\\s*(base port\"=(?<baseport>[^\",]*)\")?");
                }
                return mcol;
            }
            return null;
        }

        /// <summary>
        /// Thread entry point; any exception that escapes the loop is swallowed, so the thread just
        /// ends.
        /// </summary>
        void ThreadProc()
        {
            try
            {
                GetIPOHostDetails();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Raised on the worker thread once per CPU entry in a reply, so one host can produce
        /// several events.
        /// </summary>
        public event IPOFound m_ipoFound;

        public delegate void IPONotFound(object sender, String strHost);
        /// <summary>
        /// Raised on the worker thread with the address text for every address taken from the
        /// queue, before it is pinged or contacted and whatever the outcome.
        /// </summary>
        public event IPONotFound NoIPO;

        /// <summary>
        /// Passed as the BeginConnect callback but does nothing; completion is observed through the
        /// wait handle and IsCompleted instead.
        /// </summary>
        public void ConnectEvent(IAsyncResult res)
        {
        }

		/// <summary>
		/// Returns null when the ping fails, the connect or receive does not finish in time, a send
		/// is short, no CPU entry is found, or any exception is thrown (its message is traced).
		/// When a reply holds several CPU entries, each replaces the previous one, so the last
		/// wins.
		/// </summary>
		public static LocatedIPOffice GetIPOHostDetails(IPAddress address)
		{
            LocatedIPOffice lipo = null;
			IPEndPoint remoteEP = new IPEndPoint(address, s_defaultPort);

            try
 			{
                using (Ping ping = new Ping())
                {
                    PingReply reply = ping.Send(remoteEP.Address);

                    if (IPStatus.Success != reply.Status)
                    {
                        return lipo;
                    }
                }
                
                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    IAsyncResult asyncResult = socket.BeginConnect(remoteEP, null, null);
                    // WaitOne returns after at most 15000 ms whether or not the connect finished.
                    // A refused connect also counts as completed, and the Send below then throws
                    // into the outer catch, which returns null.
                    asyncResult.AsyncWaitHandle.WaitOne(MAX_WAIT, false);
                    
                    if (!asyncResult.IsCompleted)
                    {
                        socket.Disconnect(true);
                        return lipo;
                    }

                    byte[] szMessage = System.Text.Encoding.ASCII.GetBytes("nasystem/who_is3");
                    int send = socket.Send(szMessage);
                    if (send == szMessage.Length)
                    {
                        bool bSentSuccess = true;
                        // The second query is added only when WhoIs2.Version3Only is false, and
                        // every query sent must go out in full before a reply is read.
                        if (false == WhoIs2.Version3Only)
                        {
                            szMessage = System.Text.Encoding.ASCII.GetBytes("nasystem/who_is2");
                            send = socket.Send(szMessage);
                            bSentSuccess = (send == szMessage.Length);
                        }
                        if (bSentSuccess)
                        {
                            byte[] recvMessage = new byte[4000];
                            asyncResult = socket.BeginReceive(recvMessage, 0, 4000, SocketFlags.None, null, null);
                            // Only one read is made, with a 2000 ms wait, against the 15 s receive
                            // timeout the worker uses; the whole 4000-byte buffer is decoded, so
                            // unfilled bytes become trailing NUL characters in strRaw.
                            asyncResult.AsyncWaitHandle.WaitOne(2000, false);
                            if(!asyncResult.IsCompleted)
                            {
                                socket.Disconnect(true);
                                return lipo;
                            }
                            
                            String strRaw = System.Text.Encoding.Default.GetString(recvMessage);
                            MatchCollection mCol = ObtainPBXInformation(strRaw);

                            if ((mCol != null) && (mCol.Count > 0))
                            {
                                foreach (Match match in mCol)
                                {
                                    String Class = match.Groups["class"].Value;
                                    // The match is exact and case-sensitive; entries of any other
                                    // class in the same reply are skipped.
                                    if (Class == "CPU")
                                    {
                                        String strName = match.Groups["name"].Value;
                                        String Type = match.Groups["type"].Value;
                                        String SoftwareVersion = match.Groups["ver"].Value;
                                        String BasePort = match.Groups["baseport"].Value;
                                        String Mode = match.Groups["mode"].Value;
                                        String strPatch = match.Groups["branchver"].Value;

                                        // Groups missing from the pattern that matched give empty
                                        // strings, so BasePort, Mode or strPatch can be empty; the
                                        // full raw reply is kept as well.
                                        lipo = new LocatedIPOffice(strName, address.ToString(), BasePort, Type, SoftwareVersion, strRaw, Mode, strPatch);
                                    }
                                }
                            }
                        }
                    }
                }
			}
			catch (Exception ex)
			{
				Trace.Write(ex.Message);
			}
			
			return lipo;
		}

		/// <summary>
		/// Runs until bTerminate is set or the queue is empty. A failure inside the per-address try
		/// is traced and the loop moves on, but an exception from Ping, which sits outside that
		/// try, ends the loop.
		/// </summary>
		private void GetIPOHostDetails()
		{
			try
			{
                while (!bTerminate)
                {

                    // An empty queue ends the loop for good, so addresses added later are not
                    // probed until SearchIPOHosts is called again.
                    if (m_addresses.Count == 0)
                    {
                        break;
                    }
                    IPAddress address = m_addresses[0];
                    m_addresses.RemoveAt(0);

                    System.Diagnostics.Debug.WriteLine("Thread " + th.ManagedThreadId.ToString() + " IPO's " + m_addresses.Count.ToString());
                    if (NoIPO != null)
                    {
                        NoIPO(this, address.ToString());
                    }

                    IPEndPoint remoteEP = new IPEndPoint(address, (int)m_uiPort);

                    // The ping is skipped for the last queued address, so it always gets a connect
                    // attempt. Example: with queue [A, B], A is pinged because B remains, but B is
                    // not.
                    if (m_addresses.Count>0)
                    {
                        using (Ping ping = new Ping())
                        {
                            PingReply reply = ping.Send(remoteEP.Address);

                            if (IPStatus.Success != reply.Status)
                            {
                                continue;
                            }
                        }
                    }
                    Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    // Bounds the blocking Receive below; the connect has its own MAX_WAIT wait.
                    socket.ReceiveTimeout = 15000;
                    using (socket)
                    {
                        {
                            try
                            {
                                AsyncCallback ConnectCallBack = new AsyncCallback(ConnectEvent);
                                IAsyncResult asyncResult = socket.BeginConnect(remoteEP, ConnectCallBack, null);
                                asyncResult.AsyncWaitHandle.WaitOne(MAX_WAIT, false);
                                
                                // This continue still leaves the using block, so the socket is
                                // disposed before the next address.
                                if (!asyncResult.IsCompleted)
                                {
                                    continue;
                                }                                
                                StringBuilder sb = new StringBuilder();
                                sb.AppendFormat("Connected to host {0}", remoteEP.ToString());
                                Trace.WriteLine(sb.ToString());

                                byte[] szMessage = System.Text.Encoding.ASCII.GetBytes("nasystem/who_is3");
                                int send = socket.Send(szMessage);
                                if (send == szMessage.Length)
                                {
                                    bool bSentSuccess = true;
                                    if (false == WhoIs2.Version3Only)
                                    {
                                        szMessage = System.Text.Encoding.ASCII.GetBytes("nasystem/who_is2");
                                        send = socket.Send(szMessage);
                                        bSentSuccess = (send == szMessage.Length);
                                    }
                                    if (bSentSuccess)
                                    {
                                        byte[] recvMessage = new byte[4000];
                                        // The returned byte count is not used, so the whole
                                        // buffer, including unfilled zero bytes, goes to the
                                        // parser and into LocatedIPOffice.
                                        socket.Receive(recvMessage);
                                        String strRaw = System.Text.Encoding.Default.GetString(recvMessage);
                                        MatchCollection mCol = ObtainPBXInformation(strRaw);

                                        if ((mCol != null) && (mCol.Count > 0))
                                        {
                                            foreach (Match match in mCol)
                                            {
                                                String Class = match.Groups["class"].Value;
                                                if (Class == "CPU")
                                                {
                                                    String strName = match.Groups["name"].Value;
                                                    String Type = match.Groups["type"].Value;
                                                    String SoftwareVersion = match.Groups["ver"].Value;
                                                    String BasePort = match.Groups["baseport"].Value;
                                                    String Mode = match.Groups["mode"].Value;
                                                    String strPatch = match.Groups["branchver"].Value;

                                                    LocatedIPOffice lipo = new LocatedIPOffice(strName, address.ToString(), BasePort, Type, SoftwareVersion, strRaw, Mode, strPatch);
                                                    // Unlike the static lookup, every CPU entry is
                                                    // reported, not just the last.
                                                    if (m_ipoFound != null)
                                                    {
                                                        m_ipoFound(this, lipo);
                                                    }

                                                }
                                            }
                                        }

                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.TraceError(ex.Message);
                                StringBuilder sb = new StringBuilder();
                                sb.AppendFormat("Failed to connect to host {0}", remoteEP.ToString());
                                Trace.WriteLine(sb.ToString());
                            }
                        }
                    }
                }
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.Message);
			}
		}
		
		/// <summary>
		/// Returns true once the thread has started, or false if creating or starting it throws.
		/// Fill the queue first, because the worker exits as soon as it finds it empty. A call
		/// while a worker is alive starts a second one over the same queue, and th then refers only
		/// to the newest.
		/// </summary>
		public bool SearchIPOHosts()
		{
			bool bOk = false;

			try
			{
                bTerminate = false;
                th = new Thread(new ThreadStart(this.ThreadProc));
				th.Start();
				
				bOk = true;
			}
			catch (Exception e)
			{
				Trace.Write(e.Message);
			}
			
			return bOk;
		}
    }
}
