namespace KOWatch
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.listView2 = new System.Windows.Forms.ListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelIP = new System.Windows.Forms.Label();
            this.textBoxIP = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.labelKey = new System.Windows.Forms.Label();
            this.textBoxKey = new System.Windows.Forms.TextBox();
            this.labelHttpPort = new System.Windows.Forms.Label();
            this.textBoxHttpPort = new System.Windows.Forms.TextBox();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.checkBoxFilter = new System.Windows.Forms.CheckBox();
            this.checkBoxRecord = new System.Windows.Forms.CheckBox();
            this.labelSendGA = new System.Windows.Forms.Label();
            this.textBoxSendGA = new System.Windows.Forms.TextBox();
            this.labelSendValue = new System.Windows.Forms.Label();
            this.textBoxSendValue = new System.Windows.Forms.TextBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.comboBoxDBSource = new System.Windows.Forms.ComboBox();
            this.textBoxDBConn = new System.Windows.Forms.TextBox();
            this.labelDBTable = new System.Windows.Forms.Label();
            this.textBoxDBTable = new System.Windows.Forms.TextBox();
            this.checkBoxDBCreate = new System.Windows.Forms.CheckBox();
            this.buttonDBStart = new System.Windows.Forms.Button();
            this.buttonDBStop = new System.Windows.Forms.Button();
            this.labelCsv = new System.Windows.Forms.Label();
            this.textBoxCsvFile = new System.Windows.Forms.TextBox();
            this.buttonCsvStart = new System.Windows.Forms.Button();
            this.buttonCsvStop = new System.Windows.Forms.Button();
            this.labelInfo = new System.Windows.Forms.Label();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 128);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(984, 373);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView1_ItemChecked);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // listView2
            // 
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader15});
            this.listView2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listView2.FullRowSelect = true;
            this.listView2.HideSelection = false;
            this.listView2.Location = new System.Drawing.Point(0, 501);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(984, 200);
            this.listView2.TabIndex = 1;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelIP);
            this.panel1.Controls.Add(this.textBoxIP);
            this.panel1.Controls.Add(this.labelPort);
            this.panel1.Controls.Add(this.textBoxPort);
            this.panel1.Controls.Add(this.labelKey);
            this.panel1.Controls.Add(this.textBoxKey);
            this.panel1.Controls.Add(this.labelHttpPort);
            this.panel1.Controls.Add(this.textBoxHttpPort);
            this.panel1.Controls.Add(this.buttonConnect);
            this.panel1.Controls.Add(this.buttonDisconnect);
            this.panel1.Controls.Add(this.checkBoxFilter);
            this.panel1.Controls.Add(this.checkBoxRecord);
            this.panel1.Controls.Add(this.labelSendGA);
            this.panel1.Controls.Add(this.textBoxSendGA);
            this.panel1.Controls.Add(this.labelSendValue);
            this.panel1.Controls.Add(this.textBoxSendValue);
            this.panel1.Controls.Add(this.buttonSend);
            this.panel1.Controls.Add(this.comboBoxDBSource);
            this.panel1.Controls.Add(this.textBoxDBConn);
            this.panel1.Controls.Add(this.labelDBTable);
            this.panel1.Controls.Add(this.textBoxDBTable);
            this.panel1.Controls.Add(this.checkBoxDBCreate);
            this.panel1.Controls.Add(this.buttonDBStart);
            this.panel1.Controls.Add(this.buttonDBStop);
            this.panel1.Controls.Add(this.labelCsv);
            this.panel1.Controls.Add(this.textBoxCsvFile);
            this.panel1.Controls.Add(this.buttonCsvStart);
            this.panel1.Controls.Add(this.buttonCsvStop);
            this.panel1.Controls.Add(this.labelInfo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(984, 128);
            this.panel1.TabIndex = 2;
            // 
            // labelIP
            // 
            this.labelIP.AutoSize = true;
            this.labelIP.Location = new System.Drawing.Point(8, 11);
            this.labelIP.Name = "labelIP";
            this.labelIP.Text = "IP";
            // 
            // textBoxIP
            // 
            this.textBoxIP.Location = new System.Drawing.Point(40, 8);
            this.textBoxIP.Name = "textBoxIP";
            this.textBoxIP.Size = new System.Drawing.Size(110, 20);
            this.textBoxIP.TabIndex = 0;
            this.textBoxIP.Text = "127.0.0.1";
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(160, 11);
            this.labelPort.Name = "labelPort";
            this.labelPort.Text = "TCP Port";
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(215, 8);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(50, 20);
            this.textBoxPort.TabIndex = 1;
            this.textBoxPort.Text = "7003";
            // 
            // labelKey
            // 
            this.labelKey.AutoSize = true;
            this.labelKey.Location = new System.Drawing.Point(275, 11);
            this.labelKey.Name = "labelKey";
            this.labelKey.Text = "Key";
            // 
            // textBoxKey
            // 
            this.textBoxKey.Location = new System.Drawing.Point(305, 8);
            this.textBoxKey.Name = "textBoxKey";
            this.textBoxKey.Size = new System.Drawing.Size(100, 20);
            this.textBoxKey.TabIndex = 2;
            this.textBoxKey.Text = "";
            // 
            // labelHttpPort
            // 
            this.labelHttpPort.AutoSize = true;
            this.labelHttpPort.Location = new System.Drawing.Point(415, 11);
            this.labelHttpPort.Name = "labelHttpPort";
            this.labelHttpPort.Text = "HTTP Port";
            // 
            // textBoxHttpPort
            // 
            this.textBoxHttpPort.Location = new System.Drawing.Point(475, 8);
            this.textBoxHttpPort.Name = "textBoxHttpPort";
            this.textBoxHttpPort.Size = new System.Drawing.Size(50, 20);
            this.textBoxHttpPort.TabIndex = 3;
            this.textBoxHttpPort.Text = "8080";
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(540, 7);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(130, 23);
            this.buttonConnect.TabIndex = 4;
            this.buttonConnect.Text = "Verbinden/Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonDisconnect
            // 
            this.buttonDisconnect.Location = new System.Drawing.Point(680, 7);
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Size = new System.Drawing.Size(130, 23);
            this.buttonDisconnect.TabIndex = 5;
            this.buttonDisconnect.Text = "Trennen/Disconnect";
            this.buttonDisconnect.UseVisualStyleBackColor = true;
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
            // 
            // checkBoxFilter
            // 
            this.checkBoxFilter.AutoSize = true;
            this.checkBoxFilter.Checked = true;
            this.checkBoxFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFilter.Location = new System.Drawing.Point(8, 40);
            this.checkBoxFilter.Name = "checkBoxFilter";
            this.checkBoxFilter.TabIndex = 6;
            this.checkBoxFilter.Text = "Filter";
            this.checkBoxFilter.UseVisualStyleBackColor = true;
            this.checkBoxFilter.CheckedChanged += new System.EventHandler(this.checkBoxFilter_CheckedChanged);
            // 
            // checkBoxRecord
            // 
            this.checkBoxRecord.AutoSize = true;
            this.checkBoxRecord.Checked = true;
            this.checkBoxRecord.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRecord.Location = new System.Drawing.Point(80, 40);
            this.checkBoxRecord.Name = "checkBoxRecord";
            this.checkBoxRecord.TabIndex = 7;
            this.checkBoxRecord.Text = "Aufzeichnen/Record";
            this.checkBoxRecord.UseVisualStyleBackColor = true;
            this.checkBoxRecord.CheckedChanged += new System.EventHandler(this.checkBoxRecord_CheckedChanged);
            // 
            // labelSendGA
            // 
            this.labelSendGA.AutoSize = true;
            this.labelSendGA.Location = new System.Drawing.Point(240, 41);
            this.labelSendGA.Name = "labelSendGA";
            this.labelSendGA.Text = "Adresse/Address";
            // 
            // textBoxSendGA
            // 
            this.textBoxSendGA.Location = new System.Drawing.Point(335, 38);
            this.textBoxSendGA.Name = "textBoxSendGA";
            this.textBoxSendGA.Size = new System.Drawing.Size(70, 20);
            this.textBoxSendGA.TabIndex = 8;
            this.textBoxSendGA.Text = "";
            // 
            // labelSendValue
            // 
            this.labelSendValue.AutoSize = true;
            this.labelSendValue.Location = new System.Drawing.Point(415, 41);
            this.labelSendValue.Name = "labelSendValue";
            this.labelSendValue.Text = "Wert/Value";
            // 
            // textBoxSendValue
            // 
            this.textBoxSendValue.Location = new System.Drawing.Point(480, 38);
            this.textBoxSendValue.Name = "textBoxSendValue";
            this.textBoxSendValue.Size = new System.Drawing.Size(80, 20);
            this.textBoxSendValue.TabIndex = 9;
            this.textBoxSendValue.Text = "";
            // 
            // buttonSend
            // 
            this.buttonSend.Location = new System.Drawing.Point(570, 37);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(100, 23);
            this.buttonSend.TabIndex = 10;
            this.buttonSend.Text = "Senden/Send";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // comboBoxDBSource
            // 
            this.comboBoxDBSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDBSource.Location = new System.Drawing.Point(8, 68);
            this.comboBoxDBSource.Name = "comboBoxDBSource";
            this.comboBoxDBSource.Size = new System.Drawing.Size(80, 21);
            this.comboBoxDBSource.TabIndex = 11;
            // 
            // textBoxDBConn
            // 
            this.textBoxDBConn.Location = new System.Drawing.Point(95, 68);
            this.textBoxDBConn.Name = "textBoxDBConn";
            this.textBoxDBConn.Size = new System.Drawing.Size(330, 20);
            this.textBoxDBConn.TabIndex = 12;
            this.textBoxDBConn.Text = "Server=127.0.0.1;Database=kowatch;Uid=kowatch;Pwd=kowatch;";
            // 
            // labelDBTable
            // 
            this.labelDBTable.AutoSize = true;
            this.labelDBTable.Location = new System.Drawing.Point(435, 71);
            this.labelDBTable.Name = "labelDBTable";
            this.labelDBTable.Text = "Tabelle/Table";
            // 
            // textBoxDBTable
            // 
            this.textBoxDBTable.Location = new System.Drawing.Point(510, 68);
            this.textBoxDBTable.Name = "textBoxDBTable";
            this.textBoxDBTable.Size = new System.Drawing.Size(100, 20);
            this.textBoxDBTable.TabIndex = 13;
            this.textBoxDBTable.Text = "kowatch_log";
            // 
            // checkBoxDBCreate
            // 
            this.checkBoxDBCreate.AutoSize = true;
            this.checkBoxDBCreate.Checked = true;
            this.checkBoxDBCreate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDBCreate.Location = new System.Drawing.Point(620, 70);
            this.checkBoxDBCreate.Name = "checkBoxDBCreate";
            this.checkBoxDBCreate.TabIndex = 14;
            this.checkBoxDBCreate.Text = "Tabelle anlegen/Create table";
            this.checkBoxDBCreate.UseVisualStyleBackColor = true;
            // 
            // buttonDBStart
            // 
            this.buttonDBStart.Location = new System.Drawing.Point(800, 67);
            this.buttonDBStart.Name = "buttonDBStart";
            this.buttonDBStart.Size = new System.Drawing.Size(80, 23);
            this.buttonDBStart.TabIndex = 15;
            this.buttonDBStart.Text = "DB Start";
            this.buttonDBStart.UseVisualStyleBackColor = true;
            this.buttonDBStart.Click += new System.EventHandler(this.buttonDBStart_Click);
            // 
            // buttonDBStop
            // 
            this.buttonDBStop.Location = new System.Drawing.Point(885, 67);
            this.buttonDBStop.Name = "buttonDBStop";
            this.buttonDBStop.Size = new System.Drawing.Size(80, 23);
            this.buttonDBStop.TabIndex = 16;
            this.buttonDBStop.Text = "DB Stop";
            this.buttonDBStop.UseVisualStyleBackColor = true;
            this.buttonDBStop.Click += new System.EventHandler(this.buttonDBStop_Click);
            // 
            // labelCsv
            // 
            this.labelCsv.AutoSize = true;
            this.labelCsv.Location = new System.Drawing.Point(8, 101);
            this.labelCsv.Name = "labelCsv";
            this.labelCsv.Text = "CSV";
            // 
            // textBoxCsvFile
            // 
            this.textBoxCsvFile.Location = new System.Drawing.Point(40, 98);
            this.textBoxCsvFile.Name = "textBoxCsvFile";
            this.textBoxCsvFile.Size = new System.Drawing.Size(200, 20);
            this.textBoxCsvFile.TabIndex = 17;
            this.textBoxCsvFile.Text = "kowatch.csv";
            // 
            // buttonCsvStart
            // 
            this.buttonCsvStart.Location = new System.Drawing.Point(250, 97);
            this.buttonCsvStart.Name = "buttonCsvStart";
            this.buttonCsvStart.Size = new System.Drawing.Size(80, 23);
            this.buttonCsvStart.TabIndex = 18;
            this.buttonCsvStart.Text = "CSV Start";
            this.buttonCsvStart.UseVisualStyleBackColor = true;
            this.buttonCsvStart.Click += new System.EventHandler(this.buttonCsvStart_Click);
            // 
            // buttonCsvStop
            // 
            this.buttonCsvStop.Location = new System.Drawing.Point(335, 97);
            this.buttonCsvStop.Name = "buttonCsvStop";
            this.buttonCsvStop.Size = new System.Drawing.Size(80, 23);
            this.buttonCsvStop.TabIndex = 19;
            this.buttonCsvStop.Text = "CSV Stop";
            this.buttonCsvStop.UseVisualStyleBackColor = true;
            this.buttonCsvStop.Click += new System.EventHandler(this.buttonCsvStop_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(430, 101);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Text = "Nicht Verbunden/Not connected";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Adresse/Address";
            this.columnHeader1.Width = 90;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Name";
            this.columnHeader2.Width = 180;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Anzahl/Count";
            this.columnHeader3.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Zeit/Time";
            this.columnHeader4.Width = 70;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Wert/Value";
            this.columnHeader5.Width = 100;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "fmtex";
            this.columnHeader6.Width = 70;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Min";
            this.columnHeader7.Width = 50;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Max";
            this.columnHeader8.Width = 50;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Nummer/Number";
            this.columnHeader9.Width = 90;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Flags";
            this.columnHeader10.Width = 40;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Zeit/Time";
            this.columnHeader11.Width = 70;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Adresse/Address";
            this.columnHeader12.Width = 90;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Wert/Value";
            this.columnHeader13.Width = 100;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Name";
            this.columnHeader14.Width = 200;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "fmtex";
            this.columnHeader15.Width = 80;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 701);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.listView2);
            this.Controls.Add(this.panel1);
            this.Name = "Form1";
            this.Text = "KOWatch";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelIP;
        private System.Windows.Forms.TextBox textBoxIP;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.Label labelKey;
        private System.Windows.Forms.TextBox textBoxKey;
        private System.Windows.Forms.Label labelHttpPort;
        private System.Windows.Forms.TextBox textBoxHttpPort;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonDisconnect;
        private System.Windows.Forms.CheckBox checkBoxFilter;
        private System.Windows.Forms.CheckBox checkBoxRecord;
        private System.Windows.Forms.Label labelSendGA;
        private System.Windows.Forms.TextBox textBoxSendGA;
        private System.Windows.Forms.Label labelSendValue;
        private System.Windows.Forms.TextBox textBoxSendValue;
        private System.Windows.Forms.Button buttonSend;
        private System.Windows.Forms.ComboBox comboBoxDBSource;
        private System.Windows.Forms.TextBox textBoxDBConn;
        private System.Windows.Forms.Label labelDBTable;
        private System.Windows.Forms.TextBox textBoxDBTable;
        private System.Windows.Forms.CheckBox checkBoxDBCreate;
        private System.Windows.Forms.Button buttonDBStart;
        private System.Windows.Forms.Button buttonDBStop;
        private System.Windows.Forms.Label labelCsv;
        private System.Windows.Forms.TextBox textBoxCsvFile;
        private System.Windows.Forms.Button buttonCsvStart;
        private System.Windows.Forms.Button buttonCsvStop;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
    }
}
