/*
 * Keeps per-address state for incoming values and pushes it to the form. Messages from the packet
 * thread go through Add for live values or AddInitReceived for initial values. Either one
 * registers a first-seen address through AddInit, which the XML load also calls for each address
 * it reads. Add then checks GAFilter and record, builds a protocol row from the address
 * properties, and appends it to FilteredList and to the enabled loggers before showing it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
namespace KOWatch
{
    /// <summary>
    /// Per-address state keyed by the integer address. It is called from the packet thread and the
    /// XML load thread, and UI changes go through Master.Invoke, which waits for the UI thread.
    /// Add, AddInitReceived and AddInit run one at a time, so the check-then-add and the
    /// dictionaries are never changed by both threads at once.
    /// </summary>
    public class CMsgMain
    {
        public Form1 Master;
        public Dictionary<int, DateTime> MsgTimestamps = new Dictionary<int, DateTime>();
        public Dictionary<int, int> MsgCount = new Dictionary<int, int>();
        public Dictionary<int, string> MsgLastVal = new Dictionary<int, string>();
        public List<String[]> FilteredList = new List<string[]>();
        public List<int> GAReceived = new List<int>();
        public List<int> GAFilter = new List<int>();
        public bool filterEnabled = true;
        public bool record = true;
        public List<String[]> SortedList = new List<string[]>();
        public int FilteredListCountSinceLastRefresh;

        /// <summary>
        /// The Synchronized lock is reentrant, so Add can call AddInit while holding it, and the
        /// lock stays held while Master.Invoke waits for the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Add(CMsgIn _msg)
        {
            if (!GAReceived.Contains(_msg.groupAdr))
            {
                // A first-seen address gets its list row through AddInit before UpdateEntry runs
                // for it.
                AddInit(_msg, Master.udpRecv.gaProperties.Properties);
            }

            Master.Invoke(new Form1.UpdateEntryDelegate(Master.UpdateEntry), new object[] { _msg.groupAdr.ToString(), _msg.Value, _msg.Timestamp.ToLongTimeString() });

            // A message is recorded only when its address is in GAFilter or filtering is off, and
            // only while record is true; the UpdateEntry call above runs either way.
            if (GAFilter.Contains(_msg.groupAdr) || (!filterEnabled))
            {
                if (record)
                {
                    String[] ret = null;
                    String Timestampstr = _msg.Timestamp.ToLongTimeString();

                    // Property arrays come from CXMLProp, where index 0 is the name and index 1
                    // the format text. Properties is null until an XML load assigns it, and
                    // unknown addresses get empty strings in those columns.
                    Dictionary<string, string[]> PropertiesGA = Master.udpRecv.gaProperties.Properties;
                    if (PropertiesGA != null && PropertiesGA.ContainsKey(_msg.groupAdr.ToString()))
                    {
                        ret = new string[] { Timestampstr, _msg.GetGroupAdr(), _msg.Value, Master.udpRecv.gaProperties.Properties[_msg.groupAdr.ToString()][0], Master.udpRecv.gaProperties.Properties[_msg.groupAdr.ToString()][1] };
                        FilteredList.Add(ret);

                        // Database and CSV logging each have their own static switch and receive
                        // the same five fields as the row; the CSV call also gets an empty sixth
                        // field.
                        if (CDBLog.shouldLog)
                        {
                            CDBLog.insertRow(_msg.Timestamp, _msg.GetGroupAdr(), _msg.Value, Master.udpRecv.gaProperties.Properties[_msg.groupAdr.ToString()][0], Master.udpRecv.gaProperties.Properties[_msg.groupAdr.ToString()][1]);
                        }
                        if (CCsvWriter.shouldLog)
                        {
                            CCsvWriter.write(_msg.Timestamp, _msg.GetGroupAdr(), _msg.Value, Master.udpRecv.gaProperties.Properties[_msg.groupAdr.ToString()][0], Master.udpRecv.gaProperties.Properties[_msg.groupAdr.ToString()][1], "");
                        }
                    }
                    else
                    {
                        ret = new string[] { Timestampstr, _msg.GetGroupAdr(), _msg.Value, "", "" };
                        FilteredList.Add(ret);
                        if (CDBLog.shouldLog)
                        {
                            CDBLog.insertRow(_msg.Timestamp, _msg.GetGroupAdr(), _msg.Value, "", "");
                        }
                        if (CCsvWriter.shouldLog)
                        {
                            CCsvWriter.write(_msg.Timestamp, _msg.GetGroupAdr(), _msg.Value, "", "", "");
                        }
                    }

                    
                    
                    // The form receives the same array that was added to FilteredList.
                    Master.Invoke(new Form1.AddToProtcolDelegate(Master.AddToProtcol), new object[] { ret });
                }
            }
        }

        /// <summary>
        /// Handles initial values (packet type 2). It registers the address as Add does, but shows
        /// the value through UpdateEntryDefault and never filters, records or logs it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddInitReceived(CMsgIn _msg)
        {
            if (!GAReceived.Contains(_msg.groupAdr))
            {
                AddInit(_msg, Master.udpRecv.gaProperties.Properties);
            }

            Master.Invoke(new Form1.UpdateEntryDefaultDelegate(Master.UpdateEntryDefault), new object[] { _msg.groupAdr.ToString(), _msg.Value, _msg.Timestamp.ToLongTimeString() });
        }

        /// <summary>
        /// Registers an address by setting its count to 0, its timestamp to MinValue and its last
        /// value, then adding a 10-column row to the form. It does not check GAReceived itself. Add
        /// and AddInitReceived call it only for unseen addresses, while the XML load calls it for
        /// each address it reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddInit(CMsgIn _msg, Dictionary<string, string[]> PropertiesGA)
        {
            GAReceived.Add(_msg.groupAdr);
            MsgTimestamps[_msg.groupAdr] = System.DateTime.MinValue;
            MsgLastVal[_msg.groupAdr] = _msg.Value;
            MsgCount[_msg.groupAdr] = 0;

            string LastTimeStamp = "";

            if (MsgTimestamps[_msg.groupAdr] != System.DateTime.MinValue)
            {
                LastTimeStamp = MsgTimestamps[_msg.groupAdr].ToLongTimeString();
            }

            string g = _msg.groupAdr.ToString();
            

            // The last column holds flags: "S " when property 4 (step) is not "0", and "L" when
            // property 5 (list) is non-empty. For example, step "1" with list "" gives "S ", and
            // step "0" with a list gives "L". Column 8 holds the unformatted integer address text.
            if (PropertiesGA != null && PropertiesGA.ContainsKey(g))
            {
                Master.Invoke(new Form1.AddNewEntryDelegate(Master.AddNewEntry), new object[] { new string[10] { Form1.FormatGroupAdr(g), PropertiesGA[g][0], MsgCount[_msg.groupAdr].ToString(), LastTimeStamp, MsgLastVal[_msg.groupAdr], PropertiesGA[g][1], PropertiesGA[g][2], PropertiesGA[g][3], g, (PropertiesGA[g][4] == "0" ? "" : "S ") + (PropertiesGA[g][5] == "" ? "" : "L") } });
            }
            else
            {
                Master.Invoke(new Form1.AddNewEntryDelegate(Master.AddNewEntry), new object[] { new string[10] { Form1.FormatGroupAdr(g), "", MsgCount[_msg.groupAdr].ToString(), LastTimeStamp, MsgLastVal[_msg.groupAdr], "", "", "", g, "" } });
            }
        }

        /// <summary>
        /// Filter entries are integer addresses from Form1.GroupAdrToInt. List.Add allows
        /// duplicates, and neither filter method takes the lock.
        /// </summary>
        public void AddToFilter(String _grpad)
        {
            GAFilter.Add(Form1.GroupAdrToInt(_grpad));
        }

        public void RemoveFromFilter(String _grpad)
        {
            // List.Remove drops only the first match, so an address added twice still passes the
            // filter after one removal.
            GAFilter.Remove(Form1.GroupAdrToInt(_grpad));
        }
    }
}
