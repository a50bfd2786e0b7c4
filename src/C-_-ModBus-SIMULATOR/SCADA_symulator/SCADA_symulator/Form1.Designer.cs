namespace SCADA_symulator
{
    partial class Form1
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.lbPortyCOM = new System.Windows.Forms.ListBox();
            this.btnOtworzPort = new System.Windows.Forms.Button();
            this.btnZamknijPort = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.txtWejsciaAnalogowe = new System.Windows.Forms.TextBox();
            this.txtWyjsciaAnalogowe = new System.Windows.Forms.TextBox();
            this.edAdr = new System.Windows.Forms.TextBox();
            this.edWart = new System.Windows.Forms.TextBox();
            this.btnUstaw = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.edKomunikaty = new System.Windows.Forms.TextBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.edDoWyslania = new System.Windows.Forms.TextBox();
            this.btnWyślij = new System.Windows.Forms.Button();
            this.cbMaster = new System.Windows.Forms.CheckBox();
            this.labAdr = new System.Windows.Forms.Label();
            this.labWartosc = new System.Windows.Forms.Label();
            this.cbBladCRC = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // serialPort
            // 
            this.serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort_DataReceived);
            // 
            // lbPortyCOM
            // 
            this.lbPortyCOM.FormattingEnabled = true;
            this.lbPortyCOM.Location = new System.Drawing.Point(12, 12);
            this.lbPortyCOM.Name = "lbPortyCOM";
            this.lbPortyCOM.Size = new System.Drawing.Size(115, 95);
            this.lbPortyCOM.TabIndex = 0;
            // 
            // btnOtworzPort
            // 
            this.btnOtworzPort.Enabled = false;
            this.btnOtworzPort.Location = new System.Drawing.Point(133, 12);
            this.btnOtworzPort.Name = "btnOtworzPort";
            this.btnOtworzPort.Size = new System.Drawing.Size(75, 23);
            this.btnOtworzPort.TabIndex = 1;
            this.btnOtworzPort.Text = "Otworz port";
            this.btnOtworzPort.UseVisualStyleBackColor = true;
            this.btnOtworzPort.Click += new System.EventHandler(this.btnOtworzPort_Click);
            // 
            // btnZamknijPort
            // 
            this.btnZamknijPort.Enabled = false;
            this.btnZamknijPort.Location = new System.Drawing.Point(134, 42);
            this.btnZamknijPort.Name = "btnZamknijPort";
            this.btnZamknijPort.Size = new System.Drawing.Size(75, 23);
            this.btnZamknijPort.TabIndex = 2;
            this.btnZamknijPort.Text = "Zamknij port";
            this.btnZamknijPort.UseVisualStyleBackColor = true;
            this.btnZamknijPort.Click += new System.EventHandler(this.btnZamknijPort_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(238)));
            this.textBox1.Location = new System.Drawing.Point(215, 12);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(142, 83);
            this.textBox1.TabIndex = 3;
            this.textBox1.Text = "BaudRate = 9600\r\nParity = None\r\nDataBits = 8\r\nStopBits = One\r\nModbusAdr = 7\r\n" +
                                 "\r\n";
            // 
            // txtWejsciaAnalogowe
            // 
            this.txtWejsciaAnalogowe.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtWejsciaAnalogowe.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWejsciaAnalogowe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(238)));
            this.txtWejsciaAnalogowe.Location = new System.Drawing.Point(14, 163);
            this.txtWejsciaAnalogowe.Multiline = true;
            this.txtWejsciaAnalogowe.Name = "txtWejsciaAnalogowe";
            this.txtWejsciaAnalogowe.Size = new System.Drawing.Size(207, 239);
            this.txtWejsciaAnalogowe.TabIndex = 4;
            this.txtWejsciaAnalogowe.Text = "BaudRate = 9600\r\nParity = None\r\nDataBits = 8\r\nStopBits = One\r\n\r\n\r\n";
            // 
            // txtWyjsciaAnalogowe
            // 
            this.txtWyjsciaAnalogowe.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtWyjsciaAnalogowe.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWyjsciaAnalogowe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(238)));
            this.txtWyjsciaAnalogowe.Location = new System.Drawing.Point(242, 163);
            this.txtWyjsciaAnalogowe.Multiline = true;
            this.txtWyjsciaAnalogowe.Name = "txtWyjsciaAnalogowe";
            this.txtWyjsciaAnalogowe.Size = new System.Drawing.Size(238, 239);
            this.txtWyjsciaAnalogowe.TabIndex = 5;
            this.txtWyjsciaAnalogowe.Text = "BaudRate = 9600\r\nParity = None\r\nDataBits = 8\r\nStopBits = One\r\n\r\n\r\n";
            // 
            // edAdr
            // 
            this.edAdr.Location = new System.Drawing.Point(12, 124);
            this.edAdr.Name = "edAdr";
            this.edAdr.Size = new System.Drawing.Size(67, 20);
            this.edAdr.TabIndex = 6;
            this.edAdr.Text = "10";
            this.edAdr.TextChanged += new System.EventHandler(this.edAdr_TextChanged);
            // 
            // edWart
            // 
            this.edWart.Location = new System.Drawing.Point(103, 124);
            this.edWart.Name = "edWart";
            this.edWart.Size = new System.Drawing.Size(122, 20);
            this.edWart.TabIndex = 7;
            this.edWart.Text = "0";
            this.edWart.TextChanged += new System.EventHandler(this.edWart_TextChanged);
            // 
            // btnUstaw
            // 
            this.btnUstaw.Location = new System.Drawing.Point(236, 123);
            this.btnUstaw.Name = "btnUstaw";
            this.btnUstaw.Size = new System.Drawing.Size(81, 23);
            this.btnUstaw.TabIndex = 8;
            this.btnUstaw.Text = "Ustaw";
            this.btnUstaw.UseVisualStyleBackColor = true;
            this.btnUstaw.Click += new System.EventHandler(this.btnUstaw_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 108);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Adres (0-310)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(100, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Wartość (-32000..32000)";
            // 
            // edKomunikaty
            // 
            this.edKomunikaty.Location = new System.Drawing.Point(12, 371);
            this.edKomunikaty.Multiline = true;
            this.edKomunikaty.Name = "edKomunikaty";
            this.edKomunikaty.Size = new System.Drawing.Size(733, 168);
            this.edKomunikaty.TabIndex = 11;
            // 
            // btnExit
            // 
            this.btnExit.Enabled = false;
            this.btnExit.Location = new System.Drawing.Point(604, 12);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(141, 53);
            this.btnExit.TabIndex = 12;
            this.btnExit.Text = "Wyjście";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // edDoWyslania
            // 
            this.edDoWyslania.Location = new System.Drawing.Point(492, 124);
            this.edDoWyslania.Name = "edDoWyslania";
            this.edDoWyslania.Size = new System.Drawing.Size(253, 20);
            this.edDoWyslania.TabIndex = 13;
            this.edDoWyslania.Text = "07 03 00 0A 00 06";
            // 
            // btnWyślij
            // 
            this.btnWyślij.Enabled = false;
            this.btnWyślij.Location = new System.Drawing.Point(664, 95);
            this.btnWyślij.Name = "btnWyślij";
            this.btnWyślij.Size = new System.Drawing.Size(81, 23);
            this.btnWyślij.TabIndex = 14;
            this.btnWyślij.Text = "Wyślij";
            this.btnWyślij.UseVisualStyleBackColor = true;
            this.btnWyślij.Click += new System.EventHandler(this.btnWyślij_Click);
            // 
            // cbMaster
            // 
            this.cbMaster.AutoSize = true;
            this.cbMaster.Location = new System.Drawing.Point(492, 104);
            this.cbMaster.Name = "cbMaster";
            this.cbMaster.Size = new System.Drawing.Size(58, 17);
            this.cbMaster.TabIndex = 15;
            this.cbMaster.Text = "Master";
            this.cbMaster.UseVisualStyleBackColor = true;
            this.cbMaster.CheckedChanged += new System.EventHandler(this.cbMaster_CheckedChanged);
            // 
            // labAdr
            // 
            this.labAdr.AutoSize = true;
            this.labAdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labAdr.Location = new System.Drawing.Point(12, 145);
            this.labAdr.Name = "labAdr";
            this.labAdr.Size = new System.Drawing.Size(62, 16);
            this.labAdr.TabIndex = 17;
            this.labAdr.Text = "lbAdres";
            // 
            // labWartosc
            // 
            this.labWartosc.AutoSize = true;
            this.labWartosc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labWartosc.Location = new System.Drawing.Point(100, 145);
            this.labWartosc.Name = "labWartosc";
            this.labWartosc.Size = new System.Drawing.Size(78, 16);
            this.labWartosc.TabIndex = 18;
            this.labWartosc.Text = "lbWartosc";
            // 
            // cbBladCRC
            // 
            this.cbBladCRC.AutoSize = true;
            this.cbBladCRC.Location = new System.Drawing.Point(416, 78);
            this.cbBladCRC.Name = "cbBladCRC";
            this.cbBladCRC.Size = new System.Drawing.Size(74, 17);
            this.cbBladCRC.TabIndex = 19;
            this.cbBladCRC.Text = "Błąd CRC";
            this.cbBladCRC.UseVisualStyleBackColor = true;
            this.cbBladCRC.CheckedChanged += new System.EventHandler(this.cbBladCRC_CheckedChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 551);
            this.Controls.Add(this.cbBladCRC);
            this.Controls.Add(this.labWartosc);
            this.Controls.Add(this.labAdr);
            this.Controls.Add(this.cbMaster);
            this.Controls.Add(this.btnWyślij);
            this.Controls.Add(this.edDoWyslania);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.edKomunikaty);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnUstaw);
            this.Controls.Add(this.edWart);
            this.Controls.Add(this.edAdr);
            this.Controls.Add(this.txtWyjsciaAnalogowe);
            this.Controls.Add(this.txtWejsciaAnalogowe);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.btnZamknijPort);
            this.Controls.Add(this.btnOtworzPort);
            this.Controls.Add(this.lbPortyCOM);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Leave += new System.EventHandler(this.Form1_Leave);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.IO.Ports.SerialPort serialPort;
        private System.Windows.Forms.ListBox lbPortyCOM;
        private System.Windows.Forms.Button btnOtworzPort;
        private System.Windows.Forms.Button btnZamknijPort;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox txtWejsciaAnalogowe;
        private System.Windows.Forms.TextBox txtWyjsciaAnalogowe;
        private System.Windows.Forms.TextBox edAdr;
        private System.Windows.Forms.TextBox edWart;
        private System.Windows.Forms.Button btnUstaw;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox edKomunikaty;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TextBox edDoWyslania;
        private System.Windows.Forms.Button btnWyślij;
        private System.Windows.Forms.CheckBox cbMaster;
        private System.Windows.Forms.Label labAdr;
        private System.Windows.Forms.Label labWartosc;
        private System.Windows.Forms.CheckBox cbBladCRC;
    }
}
