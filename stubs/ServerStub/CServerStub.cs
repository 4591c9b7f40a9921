// Stand-in for the home-automation server that KOWatch watches, on 127.0.0.1 only. It is not the
// real server: it keeps the values written to it and serves the group object list from a file.
// Usage: ServerStub.exe tcpPort httpPort key cobjects.xml
// Each line typed on standard input (for example 1|2563|21.5) goes to every client as one packet.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace KOWatch.Stubs
{
    public class CServerStub
    {
        private Encoding myEncoding = Encoding.GetEncoding(1252);
        private string key;
        private string xmlFile;
        private TcpListener tcpListener;
        private HttpListener httpListener = new HttpListener();
        private List<Socket> clients = new List<Socket>();
        private Dictionary<string, string> values = new Dictionary<string, string>();

        public CServerStub(int _tcpPort, int _httpPort, string _key, string _xmlFile)
        {
            key = _key;
            xmlFile = _xmlFile;
            tcpListener = new TcpListener(IPAddress.Loopback, _tcpPort);
            tcpListener.Start();
            httpListener.Prefixes.Add("http://127.0.0.1:" + _httpPort + "/");
            httpListener.Start();
            startThread(workAccept);
            startThread(workHttp);
        }

        public static void Main(string[] _args)
        {
            CServerStub stub = new CServerStub(Int32.Parse(_args[0]), Int32.Parse(_args[1]), _args[2], _args[3]);
            Console.WriteLine("listening on 127.0.0.1, TCP " + _args[0] + ", HTTP " + _args[1]);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                stub.broadcast(line);
            }
            Thread.Sleep(Timeout.Infinite);
        }

        private static void startThread(ThreadStart _work)
        {
            Thread t = new Thread(_work);
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Sends a packet to every client; a type 1 value is kept for the clients that come later.
        /// </summary>
        public void broadcast(string _packet)
        {
            string[] fields = _packet.Split(new char[] { '|' }, 3);
            lock (clients)
            {
                if (fields.Length == 3 && fields[0] == "1")
                {
                    values[fields[1]] = fields[2];
                }
                foreach (Socket client in clients.ToArray())
                {
                    sendTo(client, _packet);
                }
            }
        }

        private void sendTo(Socket _client, string _packet)
        {
            lock (clients)
            {
                try { _client.Send(myEncoding.GetBytes(_packet + '\0')); }
                catch { }
            }
        }

        private void workHttp()
        {
            while (true)
            {
                HttpListenerContext context = httpListener.GetContext();
                byte[] body = new byte[0];
                if (context.Request.Url.PathAndQuery == "/hscl?sys/cobjects.xml")
                {
                    body = File.ReadAllBytes(xmlFile);
                    context.Response.ContentType = "text/xml";
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private void workAccept()
        {
            while (true)
            {
                Socket client = tcpListener.AcceptSocket();
                startThread(() => workClient(client));
            }
        }

        /// <summary>
        /// The first packet is the key; a wrong one closes the connection. Then the values held
        /// go out as type 2, pings are answered and written values are passed on to all.
        /// </summary>
        private void workClient(Socket _client)
        {
            string buffer = "";
            byte[] data = new byte[8000];
            bool keyChecked = false;
            try
            {
                int length;
                while ((length = _client.Receive(data)) > 0)
                {
                    buffer += myEncoding.GetString(data, 0, length);
                    string[] packets = buffer.Split('\0');
                    buffer = packets[packets.Length - 1];
                    for (int p = 0; p < packets.Length - 1; p++)
                    {
                        string[] fields = packets[p].Split(new char[] { '|' }, 3);
                        if (!keyChecked)
                        {
                            if (packets[p] != key)
                            {
                                throw new IOException("wrong key");
                            }
                            keyChecked = true;
                            lock (clients)
                            {
                                clients.Add(_client);
                                foreach (KeyValuePair<string, string> value in values)
                                {
                                    sendTo(_client, "2|" + value.Key + "|" + value.Value);
                                }
                            }
                        }
                        else if (fields[0] == "99")
                        {
                            sendTo(_client, "99||");
                        }
                        else if (fields[0] == "1" && fields.Length == 3)
                        {
                            broadcast(packets[p]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            lock (clients)
            {
                clients.Remove(_client);
            }
            _client.Close();
        }
    }
}
