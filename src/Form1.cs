/*
 * Links the window to the receiver and the message handler. The constructor points cmsgMain back
 * at the form and hands it to udpRecv. The event handlers turn button and checkbox changes into
 * calls on CUDPRecv, CMsgMain, CDBLog and CCsvWriter. AddNewEntry, UpdateEntry, UpdateEntryDefault
 * and AddToProtcol change the list views directly, so they must run on the UI thread; the four
 * delegate types match their signatures. Closing the form stops the receiver, the database logging
 * and the CSV file.
 */
using System;
using System.Windows.Forms;

namespace KOWatch
{
    /// <summary>
    /// Main window: the address list with one row per group address (keyed by its number), the
    /// protocol of recorded telegrams, and the connection, send and logging controls.
    /// </summary>
    public partial class Form1 : Form
    {
        public delegate void UpdateEntryDelegate(string _ga, string _value, string _time);
        public delegate void UpdateEntryDefaultDelegate(string _ga, string _value, string _time);
        public delegate void AddNewEntryDelegate(string[] _values);
        public delegate void AddToProtcolDelegate(string[] _values);

        public static bool Listview1SortingRev = false;
        public CUDPRecv udpRecv = new CUDPRecv();
        private CMsgMain cmsgMain = new CMsgMain();
        private int sortColumn = -1;

        public Form1()
        {
            InitializeComponent();
            cmsgMain.Master = this;
            udpRecv.cmsgMain = cmsgMain;
            // The combo lists the enum names in declaration order, so its SelectedIndex is cast
            // straight to the enum here and in buttonDBStart_Click; this holds only while the
            // values run 0, 1, 2 in that order.
            comboBoxDBSource.Items.AddRange(Enum.GetNames(typeof(CDBLog.DataSource)));
            comboBoxDBSource.SelectedIndex = (int)CDBLog.DataSource.MYSQL;
        }

        /// <summary>
        /// 2563 gives "1/2/3": 2048 per main group, 256 per middle group.
        /// </summary>
        public static string FormatGroupAdr(int _ga)
        {
            // 4097 gives 4097 / 2048 = 2, 4097 % 2048 / 256 = 0 and 4097 % 256 = 1, so "2/0/1".
            return (_ga / 2048) + "/" + (_ga % 2048 / 256) + "/" + (_ga % 256);
        }

        public static string FormatGroupAdr(string _ga)
        {
            // Int32.Parse throws on text that is not a plain integer, such as an address already
            // in "1/2/3" form.
            return FormatGroupAdr(Int32.Parse(_ga));
        }

        public static int GroupAdrToInt(string _ga)
        {
            return CUDPRecv.hsKey2Int(_ga);
        }

        public void AddNewEntry(string[] _values)
        {
            // Rows are keyed by element 8, the Number column. The string indexer gives null when
            // no row has that key, so a new row is added; otherwise every column of the existing
            // row is overwritten in place.
            ListViewItem item = listView1.Items[_values[8]];
            if (item == null)
            {
                item = new ListViewItem(_values);
                item.Name = _values[8];
                listView1.Items.Add(item);
                return;
            }
            for (int i = 0; i < _values.Length; i++)
            {
                item.SubItems[i].Text = _values[i];
            }
        }

        public void UpdateEntry(string _ga, string _value, string _time)
        {
            // _ga must be the row key used by AddNewEntry. Subitem 2 is Count, raised by one after
            // parsing its text. Subitem 3 is Time and 4 is Value.
            ListViewItem item = listView1.Items[_ga];
            item.SubItems[2].Text = (Int64.Parse(item.SubItems[2].Text) + 1).ToString();
            item.SubItems[3].Text = _time;
            item.SubItems[4].Text = _value;
        }

        public void UpdateEntryDefault(string _ga, string _value, string _time)
        {
            // Sets only the Value column and leaves Count and Time unchanged.
            listView1.Items[_ga].SubItems[4].Text = _value;
        }

        public void AddToProtcol(string[] _values)
        {
            listView2.Items.Add(new ListViewItem(_values)).EnsureVisible();
        }

        /// <summary>
        /// Called from the worker threads too, so it hands itself on to the UI thread.
        /// </summary>
        public void UpdateConnectionInfo()
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns without waiting for it.
                BeginInvoke(new MethodInvoker(UpdateConnectionInfo));
                return;
            }
            labelInfo.Text = udpRecv.ConnectionInfoStr + (CDBLog.shouldLog ? (CDBLog.isConnected ? "   DB: Verbunden/Connected" : "   DB: Nicht Verbunden/Not connected") : "");
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            int port;
            if (!Int32.TryParse(textBoxPort.Text, out port))
            {
                MessageBox.Show("Ungültiger TCP Port/Invalid TCP port");
                return;
            }
            // The port is checked first, so a bad entry leaves the current connection running.
            // halt comes before setRemoteIP, so the settings change only once the old connection
            // has stopped.
            udpRecv.halt();
            udpRecv.setRemoteIP(textBoxIP.Text, port, textBoxKey.Text, textBoxHttpPort.Text);
            udpRecv.run();
        }

        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            udpRecv.halt();
            UpdateConnectionInfo();
        }

        private void checkBoxFilter_CheckedChanged(object sender, EventArgs e)
        {
            cmsgMain.filterEnabled = checkBoxFilter.Checked;
        }

        private void checkBoxRecord_CheckedChanged(object sender, EventArgs e)
        {
            cmsgMain.record = checkBoxRecord.Checked;
        }

        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                cmsgMain.AddToFilter(e.Item.Text);
            }
            else
            {
                cmsgMain.RemoveFromFilter(e.Item.Text);
            }
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // A new column starts with Listview1SortingRev true, and each further click on the
            // same column flips it. For example, two clicks on column 2 give true, then false.
            // Assigning a new comparer makes the list re-sort at once.
            Listview1SortingRev = e.Column != sortColumn || !Listview1SortingRev;
            sortColumn = e.Column;
            listView1.ListViewItemSorter = new ListViewItemComparer(e.Column);
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                textBoxSendGA.Text = listView1.SelectedItems[0].Text;
            }
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            int grp1, grp2, grp3;
            // A result of -1 means splitGrpAdr rejected the text. Otherwise the message is "1|",
            // the integer address, "|" and the raw value text.
            int ga = CUDPRecv.splitGrpAdr(textBoxSendGA.Text, out grp1, out grp2, out grp3);
            if (ga == -1)
            {
                MessageBox.Show("Ungültige Gruppenadresse/Invalid group address");
                return;
            }
            udpRecv.send("1|" + ga + "|" + textBoxSendValue.Text);
        }

        private void buttonDBStart_Click(object sender, EventArgs e)
        {
            // Any running logger is halted before init, so the new settings take effect from a
            // fresh start.
            CDBLog.halt();
            CDBLog.init(textBoxDBConn.Text, (CDBLog.DataSource)comboBoxDBSource.SelectedIndex, textBoxDBTable.Text, checkBoxDBCreate.Checked, this);
            CDBLog.run();
        }

        private void buttonDBStop_Click(object sender, EventArgs e)
        {
            CDBLog.halt();
            UpdateConnectionInfo();
        }

        private void buttonCsvStart_Click(object sender, EventArgs e)
        {
            CCsvWriter.open(textBoxCsvFile.Text);
        }

        private void buttonCsvStop_Click(object sender, EventArgs e)
        {
            CCsvWriter.close();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            udpRecv.halt();
            CDBLog.halt();
            CCsvWriter.close();
        }
    }
}
