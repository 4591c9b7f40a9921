/*
 * Holds one received value for an integer address, stamped with local receive time; the display
 * form of the address is computed once, in the constructor.
 */
using System;
namespace KOWatch
{
    public class CMsgIn
    {
        public int groupAdr;
        private string groupAdrStr;
        public string Value;
        public DateTime Timestamp;
        public CMsgIn(int _groupAdr, string _value)
        {
            groupAdr = _groupAdr;
            Value = _value;
            Timestamp = DateTime.Now;
            groupAdrStr = Form1.FormatGroupAdr(_groupAdr);
        }

        public String GetGroupAdr()
        {
            return groupAdrStr;
        }
    }
}
