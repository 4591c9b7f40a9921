/*
 * Keeps a TCP session with a remote server and moves messages between it and CMsgMain on three
 * threads. workRecv connects, sends the key, and cuts the byte stream into '\0'-terminated packets
 * of up to three '|' fields; it then queues every non-ping packet on packetQueue. workPacket turns
 * type "1" and type "2" packets into CMsgIn and passes them to Add or AddInitReceived. workSend
 * writes queued strings and, after each quiet interval, sends a ping if one arrived; if none did,
 * it closes the socket, and workRecv then reconnects. setRemoteIP and cmsgMain must be set before
 * run, which also schedules the XML address load.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace KOWatch
{
    public class CUDPRecv
    {
        private string remoteIP = "";
        private int remotePort = 0;
        private string remoteKey = "";

        private Socket hsSock;

        private Thread recvThread;
        private Thread sendThread;
        private Thread packetThread;
        private Boolean canRun = true;
        /// <summary>
        /// Holds outgoing strings; send adds to it only while connected, and workSend clears it
        /// each time its outer loop restarts.
        /// </summary>
        private BlockingQueue sendQueue;
        private BlockingQueue packetQueue;
        /// <summary>
        /// Serves as the Dequeue wait for both worker queues; in workSend it is also the ping
        /// interval.
        /// </summary>
        private TimeSpan pingTO = new TimeSpan(0, 0, 8); //seconds
        /// <summary>
        /// Set by workRecv on connect and on each "99" packet, and cleared by workSend when it
        /// replies, so each interval needs a fresh ping to keep the link.
        /// </summary>
        private Boolean pingReceived = false;
        public Boolean isConnected = false;

        public string ConnectionInfoStr = "";
        private Encoding myEncoding;
        private string remoteHttpPort = "0";

        public CMsgMain cmsgMain;
        public CXMLProp gaProperties;
        private System.Threading.Timer XMLRefreshTimer;

        public CUDPRecv()
        {
            sendQueue = new BlockingQueue();
            packetQueue = new BlockingQueue();
        }

        public void setRemoteIP(string _ip, int _port, string _key, string _httpPort)
        {
            remoteIP = _ip;
            remotePort = _port;
            remoteKey = _key;
            remoteHttpPort = _httpPort;
        }

        public void run()
        {
            CLog.logMsg("start networkthreads");
            // The timer period is Infinite, so ResetProperties(object) runs once, on a pool
            // thread, 2000 ms after run.
            XMLRefreshTimer = new System.Threading.Timer(ResetProperties, null, 2000, Timeout.Infinite);
            ResetProperties();
            // Code page 1252 is used for both sending and decoding received bytes.
            myEncoding = Encoding.GetEncoding(1252);
            isConnected = false;
            recvThread = new Thread(new ThreadStart(workRecv)); recvThread.Start();
            sendThread = new Thread(new ThreadStart(workSend)); sendThread.Start();
            packetThread = new Thread(new ThreadStart(workPacket)); packetThread.Start();
        }

        /// <summary>
        /// canRun is cleared first so the loops and their catch blocks stop retrying. Closing the
        /// socket ends a blocked Receive, and each thread is then aborted and joined in turn.
        /// canRun is set back to true afterwards so run can start the threads again.
        /// </summary>
        public void halt()
        {
            CLog.logMsg("stop networkthreads");
            try
            {
                if (canRun)
                {
                    canRun = false;
                    try { sendQueue.Abort(); } catch { }
                    try { hsSock.Close(); } catch { }
                    recvThread.Abort(); recvThread.Join();
                    sendThread.Abort(); sendThread.Join();
                    packetThread.Abort(); packetThread.Join();
                    hsSock = null;
                }
            }
            catch 
            { 
            }

            canRun = true;
            // The aborted workRecv does not reach its own last line, which sets this.
            ConnectionInfoStr = "Nicht Verbunden/Not connected";
        }

        /// <summary>
        /// Data sent while not connected is dropped, not kept for later.
        /// </summary>
        public void send(String _data)
        {
            if (isConnected)
            {
                sendQueue.Enqueue(_data);
            }
        }

        /// <summary>
        /// A new CXMLProp replaces gaProperties at once. Its Properties stays null until readXML
        /// assigns it, and CMsgMain checks for that null.
        /// </summary>
        public void ResetProperties(object _arg)
        {
            gaProperties = new CXMLProp(remoteIP, remoteHttpPort, cmsgMain);
            gaProperties.readXML();
        }

        public void ResetProperties()
        {
        }

        /// <summary>
        /// Each null from Dequeue marks an interval without outgoing data. That is when the ping
        /// reply is sent, or the link is dropped if no ping came in.
        /// </summary>
        protected void workSend()
        {
            while (canRun)
            {
                try
                {
                    // Strings queued for a dropped connection are discarded before the next one is
                    // served.
                    sendQueue.Clear();
                    while (canRun)
                    {
                        String data = (String)sendQueue.Dequeue(pingTO);
                        if (isConnected)
                        {
                            if (data != null)
                            {
                                hsSock.Send(myEncoding.GetBytes(data + '\0'));
                            }
                            else if (pingReceived)
                            {
                                pingReceived = false;
                                hsSock.Send(myEncoding.GetBytes("99||" + '\0'));
                            }
                            else
                            {
                                // The progress text restarts when it lacks "Versuche" or already
                                // ends in eight dots, so the dot count cycles from 1 to 8. For
                                // example, seven dots become eight, and the next call resets the
                                // text to a single dot.
                                if ((!ConnectionInfoStr.Contains("Versuche")) || (ConnectionInfoStr.EndsWith("........")))
                                {
                                    ConnectionInfoStr = "Versuche zu Verbinden/Try to connect ";
                                }
                                ConnectionInfoStr += ".";
                                cmsgMain.Master.UpdateConnectionInfo();
                                // Closing the socket makes workRecv's Receive fail, which sends
                                // workRecv back to its reconnect loop; the break leaves this inner
                                // loop so the queue is cleared.
                                abort();
                                break;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    if (canRun)
                    {
                        abort();
                    }
                }
            }
        }

        /// <summary>
        /// Packet fields are type, address and value, and trailing '\0' characters are trimmed from
        /// the value. Any exception, such as a non-numeric address, lands in the outer catch; the
        /// loop then restarts and clears packetQueue, dropping packets still waiting. Types other
        /// than "1" and "2" are ignored.
        /// </summary>
        protected void workPacket()
        {
            while (canRun)
            {
                try
                {
                    packetQueue.Clear();
                    while (canRun)
                    {
                        String[] packet = (String[])packetQueue.Dequeue(pingTO);
                        if (packet != null)
                        {
                            //Leitwert, Adresse, Wert
                            if (packet[0] == "1")
                            {
                                CMsgIn cmsgIn = new CMsgIn(int.Parse(packet[1]), packet[2].TrimEnd(new char[] { '\0' }));
                                // Message Log
                                cmsgMain.Add(cmsgIn);
                                Console.WriteLine(cmsgIn.GetGroupAdr());
                                Console.WriteLine(cmsgIn.groupAdr.ToString());
                                Console.WriteLine(cmsgIn.Value);
                                
                            }
                            else if (packet[0] == "2")
                            {
                                CMsgIn cmsgIn = new CMsgIn(int.Parse(packet[1]), packet[2].TrimEnd(new char[] { '\0' }));
                                cmsgMain.AddInitReceived(cmsgIn);
                                Console.WriteLine("INIT");
                                Console.WriteLine(cmsgIn.GetGroupAdr());
                                Console.WriteLine(cmsgIn.groupAdr.ToString());
                                Console.WriteLine(cmsgIn.Value);
                            }
                            
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// This acts only while isConnected is true, so the socket is closed once per connection,
        /// and workSend stops writing as soon as the flag is cleared.
        /// </summary>
        private void abort()
        {
            if (isConnected)
            {
                isConnected = false;
                try { hsSock.Close(); hsSock = null; }
                catch { }
            }
        }

        /// <summary>
        /// Each pass of the outer loop is one connection attempt: it updates the status text, waits
        /// 2 s, closes the previous socket, then connects and reads until the link fails.
        /// </summary>
        protected void workRecv()
        {
            char[] charSep = { '\0' };
            char[] charSepH = { '|' };
            string buffer = "";
            byte[] Data = new byte[8000];
            while (canRun)
            {
                if ((!ConnectionInfoStr.Contains("Versuche")) || (ConnectionInfoStr.EndsWith("........")))
                {
                    ConnectionInfoStr = "Versuche zu Verbinden/Try to connect ";
                }
                ConnectionInfoStr += ".";
                cmsgMain.Master.UpdateConnectionInfo();
                try
                {
                    isConnected = false;
                    Thread.Sleep(2000);
                    // The socket of the last attempt is closed before a new one is made.
                    try { hsSock.Close(); } catch { }
                    hsSock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    hsSock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                    hsSock.NoDelay = true;
                    hsSock.Connect(System.Net.IPAddress.Parse(remoteIP), remotePort);
                    try
                    {
                        // The key, terminated by '\0', is the first thing sent on each new
                        // connection.
                        lock (hsSock) { hsSock.Send(myEncoding.GetBytes(remoteKey + '\0')); }
                        // A partial packet of an earlier connection is dropped.
                        buffer = "";

                        isConnected = true;
                        // Starting with pingReceived true keeps the first workSend timeout from
                        // dropping a fresh connection.
                        pingReceived = true;
                        while (canRun)
                        {
                            try
                            {
                                // Receive returns 0 when the peer closes, which leads to abort and
                                // a new attempt.
                                int length = hsSock.Receive(Data);
                                if (length > 0)
                                {
                                    buffer += myEncoding.GetString(Data, 0, length);
                                    // Only complete packets are processed. For example, buffer
                                    // "1|5|on\0" + "2|6|" splits into "1|5|on" and "2|6|"; the
                                    // first is handled, and "2|6|" stays in buffer until its
                                    // terminator arrives.
                                    String[] dataPackets = buffer.Split(charSep);
                                    for (int p = 0; p < dataPackets.Length - 1; p++)
                                    {
                                        // With a limit of 3, "1|2563|a|b" gives "1", "2563" and
                                        // "a|b", so the value may contain '|'. Packets with fewer
                                        // than three fields are skipped.
                                        String[] hsPacket = dataPackets[p].Split(charSepH, 3);
                                        if (hsPacket.Length == 3)
                                        {
                                            Console.WriteLine("HS Recv: " + hsPacket[2]);
                                            if (hsPacket[0] == "99")
                                            {
                                                pingReceived = true;
                                                ConnectionInfoStr = "Verbunden/Connected";
                                                cmsgMain.Master.UpdateConnectionInfo();
                                            }
                                            else
                                            {
                                                packetQueue.Enqueue(hsPacket);
                                                if (ConnectionInfoStr != "Verbunden/Connected")
                                                {
                                                    ConnectionInfoStr = "Verbunden/Connected";
                                                    cmsgMain.Master.UpdateConnectionInfo();
                                                }
                                            }
                                        }
                                    }
                                    buffer = dataPackets[dataPackets.Length - 1]; 
                                }
                                else
                                {
                                    abort();
                                    break;
                                }
                            }
                            catch (Exception)
                            {
                                if (canRun)
                                {
                                    abort();
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            ConnectionInfoStr = "Nicht Verbunden/Not connected";
        }


        /// <summary>
        /// Converts slash notation to an integer: "1/2/3" gives 1*2048 + 2*256 + 3 = 2563, and
        /// "1/5" gives 2048 + 5 = 2053. Any other shape or a parse error gives 0, the same result
        /// as "0/0/0".
        /// </summary>
        public static int hsKey2Int(string _key)
        {
            try
            {
                String[] nums = _key.Split(new char[] { '/' });
                if (nums.Length == 3)
                {
                    return Int32.Parse(nums[0]) * 2048 + Int32.Parse(nums[1]) * 256 + Int32.Parse(nums[2]);
                }
                else if (nums.Length == 2)
                {
                    return Int32.Parse(nums[0]) * 2048 + Int32.Parse(nums[1]);
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Accepts only three parts within 0..199, 0..7 and 0..255. For example, "199/7/255" gives
        /// 199*2048 + 7*256 + 255 = 409599. Otherwise it returns -1, and the out values keep
        /// whatever was parsed before the check or the failure.
        /// </summary>
        public static int splitGrpAdr(string _grpAdr, out int _grp1, out int _grp2, out int _grp3)
        {
            int ret = -1;
            _grp1 = 0;
            _grp2 = 0;
            _grp3 = 0;
            try
            {
                string[] nums = _grpAdr.Split(new char[] { '/' });
                if (nums.Length == 3)
                {
                    _grp1 = Int32.Parse(nums[0]);
                    _grp2 = Int32.Parse(nums[1]);
                    _grp3 = Int32.Parse(nums[2]);
                    if ((_grp1 >= 0 && _grp1 <= 199) && (_grp2 >= 0 && _grp2 <= 7) && (_grp3 >= 0 && _grp3 <= 255))
                    {
                        ret = (_grp1 * 2048 + _grp2 * 256 + _grp3);
                    }
                }
            }
            catch { }
            return ret;
        }
    }
}
