/*
 * Buffers KNX data rows from callers and writes them on a background thread into a table in SQL
 * Server, MySQL or SQLite. Callers store settings with init, start the worker with run, hand rows
 * to insertRow, and stop everything with halt. The worker opens the connection through connect,
 * then takes rows from a shared queue and turns each into one INSERT in _insertRow. A failed
 * insert clears isConnected, which ends the inner loop so the worker reconnects. All state is
 * static and shared between the calling thread and the worker, steered by the canRun, isConnected
 * and tryreconnect flags.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.Sockets;
using MySql.Data.MySqlClient;
using Finisar.SQLite;
using System.Globalization;
using System.Threading;

namespace KOWatch {
    //db logger for knx daemon
    class CDBLog
    {

        /// <summary>
        /// Selects both the provider classes and the SQL dialect used in connect and _insertRow.
        /// </summary>
        public enum DataSource { MSSQL, MYSQL, SQLLITE};
        public static DataSource dSource = DataSource.MSSQL;
        protected static IDbConnection mverbindung = null;
        /// <summary>
        /// Replaced on each connect, closed by halt and then set to null.
        /// </summary>
        protected static IDbConnection verbindung = null;  // Datenbankverbindung
        protected static string tableName = "";   // Name der Tabelle mit KNX Daten
        /// <summary>
        /// Each item is an object array of five elements, built by insertRow and unpacked by
        /// workRecv.
        /// </summary>
        private static BlockingQueue packetQueue = null;  // Puffer der Packet
        private static Thread recvThread = null;
        /// <summary>
        /// Condition of the worker's outer loop; halt clears it, then sets it back to true after
        /// the thread has ended so run can start a new worker.
        /// </summary>
        private static bool canRun = true; // läuft Thread?
        /// <summary>
        /// Starts true; a failed open or insert sets it false, which sends the worker back to
        /// connect.
        /// </summary>
        public static bool isConnected = true;
        public static string connectionString = "";
        public static bool shouldLog = false;
        private static CultureInfo ci;
        private static Form1 master = null;
        private static bool createNewTable = false;
        /// <summary>
        /// While true, the worker calls connect on each outer pass and connect notifies master;
        /// halt clears it so nothing reconnects or touches the form after stop.
        /// </summary>
        private static bool tryreconnect = false;

        /// <summary>
        /// Only stores settings and enables logging; no connection is made until the worker thread
        /// calls connect.
        /// </summary>
        public static void init(string _connectionString, CDBLog.DataSource _dSource, String _tableName, bool _createNewTable, Form1 _master)
        {
            CLog.logMsg("init databaselogging");
            try
            {
                connectionString = _connectionString;
                dSource = _dSource;
                tableName = _tableName;
                shouldLog = true;
                master = _master;
                createNewTable = _createNewTable;
                ci = new CultureInfo("de-DE");
                tryreconnect = true;
            }
            catch (Exception E)
            {
                CLog.logError(E.ToString());
            }
        }

        public static void run()
        {
            CLog.logMsg("start databaseloggingthread");
            recvThread = new Thread(new ThreadStart(workRecv));
            recvThread.Start();
            packetQueue = new BlockingQueue(200);
        }

        public static void halt()
        {
            CLog.logMsg("stop databaseloggingthread");
            try
            {
                if (canRun)
                {
                    // Both flags are cleared first so the worker, once out of its inner loop,
                    // neither reconnects nor starts another pass.
                    tryreconnect = false;
                    canRun = false; // setzt Stopp des Recv Threads
                    try
                    {
                        packetQueue.Clear();
                    }
                    catch { }
                    try
                    {
                        verbindung.Close();
                    }
                    catch { }
                    isConnected = false;
                    // Abort interrupts a worker blocked in Dequeue or Sleep; Join waits for it to
                    // end before the shared state below is reset.
                    recvThread.Abort();
                    recvThread.Join();
                    // warten auf Stop des Recv Threads
                }
            }
            catch { }// in jedem Fall den Lauf Status beenden
            canRun = true; // setzt Stopp des Recv Threads zurück (erlaubt Neustart des Servers ohne neue Instanz zu erstellen)
            verbindung = null;

            shouldLog = false;

        }

        public static void connect()
        {
            //make the connections
            try
            {
                // A connection of an earlier attempt is closed before it is replaced.
                try { verbindung.Close(); } catch { }
                // The provider class is chosen here, and every later command casts verbindung back
                // to the same class.
                switch (dSource)
                {
                    case DataSource.MSSQL:
                        verbindung = new SqlConnection(connectionString);
                        break;
                    case DataSource.MYSQL:
                        verbindung = new MySqlConnection(connectionString);
                        break;
                    case DataSource.SQLLITE:
                        verbindung = new SQLiteConnection(connectionString);
                        break;
                }
                verbindung.Open();
                isConnected = true;
            }
            catch
            {
                // Returning here skips table creation; the worker sleeps and tries again on its
                // next outer pass.
                isConnected = false;
                if(tryreconnect)
                {
                    master.UpdateConnectionInfo();
                }
                return;
            }
            if(tryreconnect)
            {
                master.UpdateConnectionInfo();
            }
            
            // Runs after every successful connect, reconnects included. Only the MySQL statement
            // has "if not exists", so on SQL Server and SQLite a second run fails and the message
            // is just printed.
            if (createNewTable)
            {
                string cmd = "create table if not exists " + tableName + " (`id` INT AUTO_INCREMENT PRIMARY KEY, `time` TIMESTAMP,`ga` TEXT, `value` TEXT, `name` TEXT, `type` TEXT);";
                IDbCommand sqlCmd = null;
                switch (dSource)
                {
                    case DataSource.MSSQL:
                        cmd = "create table " + tableName + " (id INT IDENTITY(1,1) Primary Key, time TEXT,ga TEXT, value TEXT, name TEXT, type TEXT);";
                        sqlCmd = new SqlCommand(cmd, (SqlConnection)verbindung);
                        break;
                    case DataSource.MYSQL:
                        sqlCmd = new MySqlCommand(cmd, (MySqlConnection)verbindung);
                        break;
                    case DataSource.SQLLITE:
                        cmd = "CREATE TABLE "+tableName+" (id INTEGER PRIMARY KEY, time TIMESTAMP,ga TEXT, value TEXT, name TEXT, type TEXT);";
                        sqlCmd = new SQLiteCommand(cmd, (SQLiteConnection)verbindung);
                        break;
                }
                try
                {
                    sqlCmd.ExecuteNonQuery();
                }
                catch (Exception E)
                {
                    Console.WriteLine(E.Message);
                }
            }
            return;
        }

        public static void insertRow(DateTime _t, String _ga, String _value, String _name, String _type)
        {
            // The element order time, ga, value, name, type must match the casts in workRecv.
            packetQueue.Enqueue(new object[] { _t, _ga, _value, _name, _type});
            return;
        }

        // escapes a value for use inside a quoted SQL string literal
        private static string escape(String _s)
        {
            // A null passes through unchanged; string concatenation in _insertRow then turns it
            // into an empty literal ''.
            if (_s == null)
            {
                return _s;
            }
            string s = _s;
            // MySQL reads backslashes as escapes inside string literals, so a\b becomes a\\b;
            // every dialect then doubles single quotes, so it's becomes it''s.
            if (dSource == DataSource.MYSQL)
            {
                s = s.Replace("\\", "\\\\");
            }
            return s.Replace("'", "''");
        }

        private static void _insertRow(DateTime _t, String _ga, String _value, String _name, String _type)
        {
            // The time uses the sortable pattern yyyy-MM-ddTHH:mm:ss; for example ga 1/2/3 and
            // value 21,5 become VALUES ('<time>','1/2/3','21,5',...).
            string cmd = "INSERT INTO " + tableName + " (time ,ga, value, name, type) VALUES ('" 
                + _t.ToString("s",ci)                       + "','" 
                + escape(_ga)                               + "','" 
                + escape(_value)                            + "','" 
                + escape(_name)                             + "','" 
                + escape(_type)                             + "');";
            Console.WriteLine(cmd);
            IDbCommand sqlCmd = null;
            switch (dSource)
            {
                case DataSource.MSSQL:
                    sqlCmd = new SqlCommand(cmd, (SqlConnection)verbindung);
                    break;
                case DataSource.MYSQL:
                    sqlCmd = new MySqlCommand(cmd, (MySqlConnection)verbindung);
                    break;
                case DataSource.SQLLITE:
                    sqlCmd = new SQLiteCommand(cmd, (SQLiteConnection)verbindung);
                    break;
            }
            try
            {
                sqlCmd.ExecuteNonQuery();
            }
            catch (Exception E)
            {
                // The failed row is dropped; the cleared flag makes workRecv leave its inner loop
                // and reconnect.
                isConnected = false;
                Console.WriteLine(E.Message);
            }
        }

        #region "Threads"


        protected static void workRecv() //Thread Funktion
        {
            while (canRun)
            { //Thread Schleife
                try
                {
                    if (tryreconnect)
                    {
                        connect();
                    }
                    // Spaces connection attempts, so a failing server is retried about once a
                    // second plus the time connect itself takes.
                    Thread.Sleep(1000);
                    while (isConnected)
                    {
                        object[] packet = null;
                        try
                        {
                            // The two second wait lets the loop recheck isConnected regularly; if
                            // Dequeue throws, packet stays null and nothing is inserted.
                            packet = (object[]) packetQueue.Dequeue(new TimeSpan(0,0,2));
                        }
                        catch (Exception) {
                            
                }
                        if (packet != null)
                        {
                            //if we got a packet, try to insert the row
                            _insertRow((DateTime)packet[0], (String)packet[1], (String)packet[2], (String)packet[3], (String)packet[4]);
                        }
                    }
                    //if we're here, we are not connected
                }
                catch (Exception E)
                {
                    // Any other exception is printed and the outer loop carries on while canRun is
                    // true.
                    Console.WriteLine(E.Message);
                }
            }

        }

        #endregion

    }
}
