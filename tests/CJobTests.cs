using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Finisar.SQLite;
using KOWatch.Stubs;
using MySql.Data.MySqlClient;
using Xunit;

namespace KOWatch.Tests
{
    /// <summary>
    /// The main window on its own UI thread, connected to the server stand-in with its sample
    /// object list, as a user connects it.
    /// </summary>
    public class CConnectedForm : IDisposable
    {
        public Form1 Form;
        public CServerStub Stub;
        private Thread uiThread;

        public CConnectedForm()
        {
            // Ports and key must match the values typed into the window below; the object list
            // path climbs four folders up from the test output directory to the stubs folder.
            Stub = new CServerStub(17003, 18080, "geheim", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/cobjects.xml"));
            ManualResetEvent shown = new ManualResetEvent(false);
            // Application.Run gets its own thread so the test thread stays free; waiting for Shown
            // ensures the window handle exists before the first Form.Invoke, which would throw
            // without one.
            uiThread = new Thread(() =>
            {
                Form = new Form1();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            uiThread.Start();
            shown.WaitOne();
            Ui(() => Control("textBoxPort").Text = "17003");
            Ui(() => Control("textBoxHttpPort").Text = "18080");
            Ui(() => Control("textBoxKey").Text = "geheim");
            Click("buttonConnect");
            // Row keys are numeric group addresses, so 2563 is 1/2/3 (1·2048 + 2·256 + 3); its
            // name column filling in shows that the object list has loaded.
            WaitFor(() => Cell("2563", 1) == "Temperatur Wohnen");
        }

        /// <summary>
        /// Invoke runs the delegate on the UI thread and blocks until it returns, so the controls
        /// are never touched from the test thread.
        /// </summary>
        public T Ui<T>(Func<T> _f)
        {
            return (T)Form.Invoke(_f);
        }

        public void Ui(Action _a)
        {
            Form.Invoke(_a);
        }

        /// <summary>
        /// Searches child controls at every depth; a name that is not found throws
        /// IndexOutOfRangeException rather than giving null.
        /// </summary>
        public Control Control(string _name)
        {
            return Form.Controls.Find(_name, true)[0];
        }

        public void Click(string _button)
        {
            Ui(() => ((Button)Control(_button)).PerformClick());
        }

        public ListView List(int _n)
        {
            return (ListView)Control("listView" + _n);
        }

        /// <summary>
        /// Looks the row up by its key in listView1: null means there is no row for that address;
        /// otherwise it returns the text of the given column (in these tests 1 is the name, 2 the
        /// telegram count and 4 the last value).
        /// </summary>
        public string Cell(string _ga, int _column)
        {
            return Ui(() => List(1).Items[_ga] == null ? null : List(1).Items[_ga].SubItems[_column].Text);
        }

        /// <summary>
        /// Joins columns 1 to 3 of the newest listView2 row with semicolons, giving for example
        /// "1/2/3;im Filter;Temperatur Wohnen" (address, value, name); an empty protocol gives "".
        /// </summary>
        public string LastProtocolRow()
        {
            return Ui(() => List(2).Items.Count == 0 ? "" : String.Join(";", new[] { 1, 2, 3 }.Select(i => List(2).Items[List(2).Items.Count - 1].SubItems[i].Text)));
        }

        /// <summary>
        /// Polls every 50 ms for up to 20 seconds and then fails the test with "timed out";
        /// conditions that read controls go through Ui themselves.
        /// </summary>
        public void WaitFor(Func<bool> _condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!_condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Closing the form ends Application.Run, so the UI thread finishes before Join returns.
        /// </summary>
        public void Dispose()
        {
            Ui(Form.Close);
            uiThread.Join();
        }
    }

    /// <summary>
    /// One CConnectedForm is built for the whole collection and disposed after its last test.
    /// </summary>
    [CollectionDefinition("form")]
    public class CFormCollection : ICollectionFixture<CConnectedForm>
    {
    }

    [Collection("form")]
    public class CJobTests
    {
        private CConnectedForm ui;

        public CJobTests(CConnectedForm _ui)
        {
            ui = _ui;
        }

        private void Check(string _name, bool _checked)
        {
            ui.Ui(() => ((CheckBox)ui.Control(_name)).Checked = _checked);
        }

        /// <summary>
        /// Sends a telegram from the server and waits until its row has counted it.
        /// </summary>
        private void Telegram(string _ga, string _value)
        {
            // Waits on the count rather than the value, so a repeated value still counts as
            // arrived.
            string count = ui.Cell(_ga, 2);
            ui.Stub.broadcast("1|" + _ga + "|" + _value);
            ui.WaitFor(() => ui.Cell(_ga, 2) != count);
        }

        [Fact]
        public void ObjectListTelegramsAndInitialValuesFillTheRows()
        {
            // Column 9 holds what the sample object list gives each address; 4096 (2/0/0) has no
            // entry there, so it has no row.
            Assert.Equal("S ", ui.Cell("2563", 9));
            Assert.Equal("L", ui.Cell("2564", 9));
            Assert.Null(ui.Cell("4096", 0));
            string count = ui.Cell("2058", 2);
            ui.Stub.broadcast("1|2058|1");
            ui.WaitFor(() => ui.Cell("2058", 4) == "1");
            Assert.Equal((Int32.Parse(count) + 1).ToString(), ui.Cell("2058", 2));
            Assert.NotEqual("", ui.Cell("2058", 3));
            ui.Stub.broadcast("2|2564|3");
            ui.WaitFor(() => ui.Cell("2564", 4) == "3");
            Assert.Equal("0", ui.Cell("2564", 2));
            // 2070 is 1/0/22, which is not in the object list; a telegram for it adds a new row
            // titled with its address.
            ui.Stub.broadcast("1|2070|neu");
            ui.WaitFor(() => ui.Cell("2070", 0) == "1/0/22");
            Assert.Equal("Verbunden/Connected", ui.Ui(() => ui.Control("labelInfo").Text));
        }

        [Fact]
        public void RowIsReplacedWhenItsNumberIsAddedAgain()
        {
            int rows = ui.Ui(() => ui.List(1).Items.Count);
            // 4/0/0 is 8192 (4·2048); the second call must replace that row rather than duplicate
            // it, and the last name added wins.
            ui.Ui(() => ui.Form.AddNewEntry(new string[] { "4/0/0", "a", "0", "", "", "", "", "", "8192", "" }));
            ui.Ui(() => ui.Form.AddNewEntry(new string[] { "4/0/0", "b", "0", "", "", "", "", "", "8192", "" }));
            Assert.Equal(rows + 1, ui.Ui(() => ui.List(1).Items.Count));
            Assert.Equal("b", ui.Cell("8192", 1));
        }

        [Fact]
        public void SentValueComesBackAsTelegram()
        {
            string count = ui.Cell("2057", 2);
            ui.Ui(() => ui.Control("textBoxSendGA").Text = "1/0/9");
            ui.Ui(() => ui.Control("textBoxSendValue").Text = "gesendet");
            ui.Click("buttonSend");
            ui.WaitFor(() => ui.Cell("2057", 4) == "gesendet");
            Assert.Equal((Int32.Parse(count) + 1).ToString(), ui.Cell("2057", 2));
        }

        [Fact]
        public void ProtocolFollowsFilterAndRecord()
        {
            // Ticking row 2563 puts it in the filter while 2058 (1/0/10) stays outside, so with
            // the filter on only the second telegram is recorded.
            Check("checkBoxRecord", true);
            Check("checkBoxFilter", true);
            ui.Ui(() => ui.List(1).Items["2563"].Checked = true);
            int rows = ui.Ui(() => ui.List(2).Items.Count);
            Telegram("2058", "gefiltert");
            Telegram("2563", "im Filter");
            Assert.Equal(rows + 1, ui.Ui(() => ui.List(2).Items.Count));
            Assert.Equal("1/2/3;im Filter;Temperatur Wohnen", ui.LastProtocolRow());
            Check("checkBoxFilter", false);
            Telegram("2058", "alle");
            Assert.Equal("1/0/10;alle;Licht Flur", ui.LastProtocolRow());
            // With recording off the telegram still counts in its row but adds no protocol row, so
            // three rows are added in all.
            Check("checkBoxRecord", false);
            Telegram("2058", "nicht aufgezeichnet");
            Check("checkBoxRecord", true);
            Telegram("2058", "wieder");
            Assert.Equal(rows + 3, ui.Ui(() => ui.List(2).Items.Count));
            Assert.Equal("1/0/10;wieder;Licht Flur", ui.LastProtocolRow());
            // Unticked again because later tests share this window.
            ui.Ui(() => ui.List(1).Items["2563"].Checked = false);
        }

        [Fact]
        public void ColumnClickSortsAndSecondClickReverses()
        {
            // OnColumnClick is protected, so reflection raises the ColumnClick event as a header
            // click would.
            Func<string> order = () => ui.Ui(() => String.Join(" ", ui.List(1).Items.Cast<ListViewItem>().Select(i => i.Text)));
            MethodInfo click = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            ui.Ui(() => click.Invoke(ui.List(1), new object[] { new ColumnClickEventArgs(0) }));
            // A text sort would put 1/0/10 before 1/0/9, so this order shows the address column
            // sorts by number; the second click puts the same pair last in reverse.
            Assert.StartsWith("1/0/9 1/0/10 ", order());
            ui.Ui(() => click.Invoke(ui.List(1), new object[] { new ColumnClickEventArgs(0) }));
            Assert.EndsWith(" 1/0/10 1/0/9", order());
        }

        /// <summary>
        /// Local MariaDB server and account used by the database tests.
        /// </summary>
        private const string MariaDb = "Server=127.0.0.1;Database=kowatch;Uid=kowatch;Pwd=kowatch;";

        /// <summary>
        /// Starts database logging as the window does and waits for its connection state.
        /// </summary>
        private void StartDBLog(CDBLog.DataSource _source, string _connection, string _table, string _state)
        {
            Check("checkBoxFilter", false);
            // The combo index is the enum value, so the combo items must stay in DataSource order;
            // the filter is turned off so every telegram reaches the log.
            ui.Ui(() => ((ComboBox)ui.Control("comboBoxDBSource")).SelectedIndex = (int)_source);
            ui.Ui(() => ui.Control("textBoxDBConn").Text = _connection);
            ui.Ui(() => ui.Control("textBoxDBTable").Text = _table);
            ui.Click("buttonDBStart");
            // labelInfo ends with "DB: " and the connection state, which is also how a failed
            // login shows.
            ui.WaitFor(() => ui.Ui(() => ui.Control("labelInfo").Text).EndsWith("DB: " + _state));
        }

        private void Recorded(string _value)
        {
            // Waits for the protocol row, so recording must be switched on.
            ui.Stub.broadcast("1|2563|" + _value);
            ui.WaitFor(() => ui.LastProtocolRow() == "1/2/3;" + _value + ";Temperatur Wohnen");
        }

        private string WaitForRow(IDbCommand _select)
        {
            object row = null;
            // Errors such as a table that does not exist yet count as not ready; logging stops
            // once the first column of the first row has been read.
            ui.WaitFor(() => { try { row = _select.ExecuteScalar(); } catch (Exception) { } return row != null; });
            ui.Click("buttonDBStop");
            return (string)row;
        }

        [Fact]
        public void RecordedTelegramGoesToMariaDbAndCsv()
        {
            // Naming the table from the clock ticks keeps each run apart from rows left by earlier
            // runs.
            string table = "log" + DateTime.Now.Ticks;
            string csv = Path.GetTempFileName();
            ui.Ui(() => ui.Control("textBoxCsvFile").Text = csv);
            ui.Click("buttonCsvStart");
            StartDBLog(CDBLog.DataSource.MYSQL, MariaDb, table, "Verbunden/Connected");
            // In C# this is O'Neil\1, a quote and a backslash, which must arrive unchanged in both
            // the CSV line and the table.
            Recorded("O'Neil\\1");
            ui.Click("buttonCsvStop");
            // Single requires exactly one CSV line; only the part from the address on is checked,
            // ending with the type column and a trailing separator.
            Assert.EndsWith(";1/2/3;O'Neil\\1;Temperatur Wohnen;%.1f °C;", File.ReadAllLines(csv).Single());
            using (MySqlConnection connection = new MySqlConnection(MariaDb))
            {
                connection.Open();
                Assert.Equal("1/2/3;O'Neil\\1;Temperatur Wohnen;%.1f °C", WaitForRow(new MySqlCommand("select concat(ga, ';', value, ';', name, ';', type) from " + table, connection)));
            }
        }

        [Fact]
        public void RecordedTelegramGoesToNewSqliteFile()
        {
            // A new file for each run; New=True in the connection string lets the provider create
            // it.
            string file = Path.Combine(Path.GetTempPath(), "kowatch" + DateTime.Now.Ticks + ".db");
            StartDBLog(CDBLog.DataSource.SQLLITE, "Data Source=" + file + ";Version=3;New=True;", "log", "Verbunden/Connected");
            Recorded("sqlite");
            SQLiteConnection connection = new SQLiteConnection("Data Source=" + file + ";Version=3;");
            connection.Open();
            // Reads the row back through the Finisar wrapper from the table named log in the same
            // file.
            Assert.Equal("1/2/3;sqlite;Temperatur Wohnen", WaitForRow(new SQLiteCommand("select ga || ';' || value || ';' || name from log", connection)));
            connection.Close();
        }

        [Fact]
        public void WrongDatabasePasswordShowsNotConnectedWhileWatching()
        {
            // With the wrong password the state reads not connected, yet the telegram below still
            // reaches the protocol, so watching goes on without a database.
            StartDBLog(CDBLog.DataSource.MYSQL, MariaDb.Replace("Pwd=kowatch", "Pwd=falsch"), "log", "Nicht Verbunden/Not connected");
            Recorded("ohne DB");
            ui.Click("buttonDBStop");
        }
    }
}
