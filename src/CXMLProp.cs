/*
 * Fetches the object list from the server's HTTP port and builds the address property map. readXML
 * downloads cobjects.xml and keeps each cobject that has cogws or cogwr equal to "1" and a
 * non-empty ganum. It stores seven attribute strings under the ganum text and registers the
 * address with CMsgMain.AddInit, so the address is listed before any value arrives. isWorking is
 * true while a read runs.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using System.IO;
using System.Threading;

namespace KOWatch
{
    public class CXMLProp
    {
        string ip = "";
        /// <summary>
        /// port is set only by TryParse in readXML.
        /// </summary>
        int port;
        string portStr = "";
        public Dictionary<string, string[]> Properties;
        CMsgMain Main;
        public Boolean isWorking = false;

        public CXMLProp(string _hsip, string _port, CMsgMain _main)
        {
            port = 0;
            ip = _hsip;
            Main = _main;
            portStr = _port;
        }

        public void readXML()
        {
            CLog.logMsg("read KOs");
            isWorking = true;
            string responseStr = "";
            // A non-numeric port skips the download completely, leaving Properties as it was,
            // which is null for a fresh instance.
            if (Int32.TryParse(portStr, out port))
            {
                HttpWebResponse response = null;
                try
                {
                    WebRequest request = WebRequest.Create("http://" + ip + ":" + port.ToString() + "/hscl?sys/cobjects.xml");
                    // GetResponse waits at most 5000 ms.
                    request.Timeout = 5000;
                    request.Credentials = CredentialCache.DefaultCredentials;
                    response = (HttpWebResponse)request.GetResponse();
                    Console.WriteLine("XML Data - " + response.StatusDescription);
                    // Get the stream containing content returned by the server. 
                    Stream dataStream = response.GetResponseStream();
                    // Open the stream using a StreamReader for easy access. 
                    StreamReader reader = new StreamReader(dataStream);
                    // Read the content. 
                    responseStr = reader.ReadToEnd();
                    // Clean up the streams and the response. 
                    reader.Close();
                    dataStream.Close();
                    response.Close();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    // Closing the response also closes its stream and frees the connection.
                    try { response.Close(); } catch { }
                    isWorking = false;
                    return;
                }
                XmlDocument xDoc = new XmlDocument();

                try
                {
                    // Each read builds a new dictionary, and it is assigned to Properties before
                    // parsing starts.
                    Properties = new Dictionary<string, string[]>();
                    xDoc.LoadXml(responseStr);
                    foreach (XmlNode xn in xDoc.DocumentElement.SelectNodes("cobjects/cobject"))
                    {
                        try
                        {
                            XmlAttributeCollection attColl = xn.Attributes;
                            // GetNamedItem returns null for a missing attribute; the resulting
                            // exception is caught below and only that node is skipped.
                            if (attColl.GetNamedItem("cogws").Value == "1" || attColl.GetNamedItem("cogwr").Value == "1")
                            {
                                if (attColl.GetNamedItem("ganum").Value != "")
                                {
                                    // The array order is name, fmtex, min, max, step, list, cogwr,
                                    // and CMsgMain reads it by these indexes. A duplicate ganum
                                    // makes Add throw, so that node is skipped without AddInit.
                                    Properties.Add(attColl.GetNamedItem("ganum").Value, new string[] { attColl.GetNamedItem("name").Value, attColl.GetNamedItem("fmtex").Value, attColl.GetNamedItem("min").Value, attColl.GetNamedItem("max").Value, attColl.GetNamedItem("step").Value, attColl.GetNamedItem("list").Value, attColl.GetNamedItem("cogwr").Value });
                                    int gaAdr = Int32.Parse(attColl.GetNamedItem("ganum").Value);
                                    // The value is empty because nothing has been received yet,
                                    // and the dictionary still being filled is passed along for
                                    // the row's columns.
                                    Main.AddInit(new CMsgIn(gaAdr, ""), Properties);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e.Message);
                        }
                    }
                    Console.WriteLine("XML Datenstruktur abgerufen.");
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            isWorking = false;
        }
    }
}
