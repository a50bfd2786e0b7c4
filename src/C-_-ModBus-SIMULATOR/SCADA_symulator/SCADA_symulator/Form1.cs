/*
 * Simulates a Modbus RTU slave at unit address 7 on a serial port, keeping 310 signed 16-bit
 * registers in Tablica that the user can edit by hand and a master can read with function 3 or
 * write with function 6. The DataReceived handler reads each incoming frame, checks its CRC and
 * answers through iWyslijRamke, which fills in the CRC, optionally corrupts it, and appends the
 * frame to the sRamki log. The DataReceived handler never writes to the text boxes. Instead,
 * timer1_Tick copies the log to the screen and redraws the register view whenever boOdswierz has
 * been set. With Master checked, incoming frames are only logged, and hex frames typed by the user
 * can be sent.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace SCADA_symulator
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Register image indexed directly by Modbus address 0..309. WyswietlTablice shows inputs
        /// at 10–18 and 100–102 and outputs at 200–224 and 300–302. Addresses 200–299 are limited
        /// to 0..255 on every write path.
        /// </summary>
        short[] Tablica = new short[310];
        bool boExit = false;
        /// <summary>
        /// Set after any register change and cleared by timer1_Tick once the view has been redrawn.
        /// </summary>
        bool boOdswierz = false;
        /// <summary>
        /// Running log of received (&lt;&lt;) and sent (&gt;&gt;) frames as hex text, shown in
        /// edKomunikaty on each timer tick.
        /// </summary>
        string sRamki = "";

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            int ii;
            // Seeds registers 0..119 with their own index as demo values; the byte cast leaves
            // 0..119 unchanged.
            for (ii = 0; ii < 120; ii++) Tablica[ii] = (byte) ii;
            CzytajPorty();
            // Open is enabled only when at least one port was found, and the first port is
            // preselected.
            if (lbPortyCOM.Items.Count > 0)
            {
                lbPortyCOM.SelectedIndex = 0;
                btnOtworzPort.Enabled = true;
            }


            // Calls the handlers directly so the hex labels show the designer defaults "10" and
            // "0" at start.
            edWart_TextChanged(null, null);
            edAdr_TextChanged(null, null);
            WyswietlTablice();
        }

        private void btnOtworzPort_Click(object sender, EventArgs e)
        {
            try
            {
                // Failures here, such as a busy port or no selected item, throw and are reported
                // by the catch below.
                OtworzPort();
                if (serialPort.IsOpen)
                {
                    btnOtworzPort.Enabled = false;
                    btnZamknijPort.Enabled = true;
                    // The timer starts only after a successful open; without it, neither the log
                    // nor the register view is refreshed.
                    timer1.Enabled = true;
                }
                else
                {
                    MessageBox.Show("Błąd otwarcia portu");
                    return;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Błąd otwarcia portu: " + exc.Message);
            }
        }
        private void Form1_Leave(object sender, EventArgs e)
        {
            ZamknijPort();
            btnOtworzPort.Enabled = true;
            btnZamknijPort.Enabled = false;
        }

        private void btnZamknijPort_Click(object sender, EventArgs e)
        {
            ZamknijPort();
            btnOtworzPort.Enabled = true;
            btnZamknijPort.Enabled = false;
        }
        /// <summary>
        /// Rebuilds both text boxes from scratch from the current Tablica contents.
        /// </summary>
        private void WyswietlTablice()
        {
            int i;
            txtWejsciaAnalogowe.Text = "";
            txtWyjsciaAnalogowe.Text = "";

            txtWejsciaAnalogowe.Text += "Wejścia analogowe \r\n";
            for (i = 10; i < 20; i += 2)
            {
                if (i % 2 == 0)
                {
                    // Shown as fixed point with 5 fractional bits: 0x0143 = 323 gives 323>>5 = 10
                    // and (323&31)*0.03125 = 0.09375, so "10.09". The arithmetic shift keeps
                    // negatives consistent: -1 gives -1 + 0.96875, shown as "-0.03".
                    txtWejsciaAnalogowe.Text += "[" + i + "]  " +
                                                Tablica[i].ToString("X4") + " = " +
                           ((Tablica[i] >> 5) + 0.03125 * ((Tablica[i]) & 31)).ToString("F2") + "\r\n";
                }
            }
            txtWejsciaAnalogowe.Text += "\r\nWejścia cyfrowe \r\n";
            for (i = 100; i < 103; i++)
            {
                // High byte and low byte are printed as separate 8-digit binary groups, so 0x0105
                // becomes "00000001 00000101".
                txtWejsciaAnalogowe.Text += "[" + i + "]  " +
                                            Convert.ToString(Tablica[i] >> 8, 2).PadLeft(8, '0') + " " +
                                            Convert.ToString(Tablica[i] & 0x00FF, 2).PadLeft(8, '0') + "\r\n";
            }

            //wyjścia
            txtWyjsciaAnalogowe.Text = "Wyjścia analogowe \r\n";
            for (i = 200; i < 225; i++)
            {
                // Only the listed output addresses are displayed; the others in 200..224 are
                // skipped.
                switch (i)
                {
                    case 200:
                    case 201:
                    case 202:
                    case 210:
                    case 211:
                    case 223:
                    case 224:
                        {
                            // Shown as a percentage of 255: 128 gives 100*128/255 = 50.196,
                            // printed as "50.2".
                            txtWyjsciaAnalogowe.Text += "[" + i + "]  " + Tablica[i].ToString("X2") + " = " +
                                                (100.0*Tablica[i]/255).ToString("F1") + "\r\n"; 
                        };
                        break;

                }
            }
            txtWyjsciaAnalogowe.Text += "\r\nWyjścia cyfrowe \r\n";
            for (i = 300; i < 303; i++)
            {
                txtWyjsciaAnalogowe.Text += "[" + i + "]  " +
                                            Convert.ToString(Tablica[i] >> 8, 2).PadLeft(8, '0') + " " +
                                            Convert.ToString(Tablica[i] & 0x00FF, 2).PadLeft(8, '0') + "\r\n";
            }
        }
        private void btnUstaw_Click(object sender, EventArgs e)
        {
            int adr = 0;
            short wart = 0;
            try
            {
                // Non-numeric text throws and is reported as a format error.
                adr = Convert.ToInt32(edAdr.Text);
            }
            catch
            {
                MessageBox.Show("Błędny format danych");
                return;
            }
            if (adr < 0 || adr > Tablica.Length - 1)
            {
                MessageBox.Show("Błędny adres");
                return;
            }
            try
            {
                // Text outside the short range also throws here, so values above 32767 are
                // reported as a format error, not as a bad value.
                wart = Convert.ToInt16(edWart.Text);
            }
            catch
            {
                MessageBox.Show("Błędny format danych");
                return;
            }
            if (wart < -32000 || wart > 32000)
            {
                MessageBox.Show("Błędna wartość");
                return;
            }
            // Output registers 200–299 hold one byte, so values above 255 are refused there.
            if ((adr > 199) && (adr < 300) && (wart > 255))
            {
                MessageBox.Show("Błędna wartość");
                return;
            }

            Tablica[adr] = wart;
            boOdswierz = true;
            WyswietlTablice();
        }
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int i;
            // Waits 30 × 10 ms (0.1 × 300) so that a whole frame has arrived before all available
            // bytes are read in one go.
            int czasOczekiwaniaMs = 300;
            for (i = 0; i < (0.1 * czasOczekiwaniaMs); i++)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }
            byte[] b = new byte[serialPort.BytesToRead];
            serialPort.Read(b, 0, b.Length);
            // Every received chunk is logged, whether in master or slave mode.
            sRamki += RamkaToTxt(b, "<<","");

            if (!cbMaster.Checked)
            {
                //odczyt Slave

                if (b.Length >= 8)
                {
                    byte[] zapytanie = new byte[8];
                    Array.Copy(b, zapytanie, zapytanie.Length);
                    // Only the first 8 bytes, the length of a function 3 or 6 request, are
                    // checked. A frame with a bad CRC gets no reply at all.
                    if (!PoprawneCRC(zapytanie)) return;

                    // Replies only to unit address 7 with function 3 (read holding registers).
                    if ((b[0] == 7) && (b[1] == 3))
                    {
                        // Start address and count are big-endian, so 07 03 00 0A 00 06 gives adr
                        // 10 and n 6.
                        int adr = 256 * b[2] + b[3];
                        int n = 256 * b[4] + b[5];
                        if ((n < 1) || (n > 125))
                        {
                            // Exception reply with function 0x83 and code 3 for a count outside
                            // 1..125. The last two of the 5 bytes are left for iWyslijRamke to
                            // fill with the CRC.
                            byte[] bb = new byte[5];
                            bb[0] = 7; bb[1] = 0x83; bb[2] = 3;
                            iWyslijRamke(bb);
                            return;
                        }
                        // Code 2 when the range runs past the array; for example, adr 300 with n
                        // 11 gives 311 > 310.
                        if ((adr + n) > Tablica.Length)
                        {
                            byte[] bb = new byte[5];
                            bb[0] = 7; bb[1] = 0x83; bb[2] = 2;
                            iWyslijRamke(bb);
                            return;
                        }
                        //odpowiedz
                        byte[] bb1 = new byte[3 + 2 * n + 2];
                        // The byte count is 2n and the frame length is 3+2n+2 with the CRC slot at
                        // the end; for n 6 that is 17 bytes with a byte count of 12.
                        bb1[0] = 7; bb1[1] = 3; bb1[2] = (byte)(2 * n);
                        int jj;
                        for (jj = 0; jj < n; jj++)
                        {
                            // Each register is sent high byte first.
                            bb1[3 + 2 * jj] = (byte)((Tablica[adr + jj] & 0xFF00) >> 8);
                            bb1[3 + 2 * jj + 1] = (byte)(Tablica[adr + jj] & 0xFF);
                        }
                        iWyslijRamke(bb1);
                    }
                    //funkcja Zapis pojedynczego rejestru
                    if (b.Length >= 8)
                    {
                        // Function 6 (write single register) accepts only addresses 200..309, the
                        // output area.
                        if ((b[0] == 7) && (b[1] == 6))
                        {
                            int adr = 256 * b[2] + b[3];
                            // Here n is the value to write (0..65535). The cast below wraps values
                            // above 32767, so 0xFFFF is stored as -1.
                            int n = 256 * b[4] + b[5];
                            if ((adr > Tablica.Length - 1) || (adr < 200))
                            {
                                byte[] bb = new byte[5];
                                bb[0] = 7; bb[1] = 0x86; bb[2] = 2;
                                iWyslijRamke(bb);
                                return;
                            }
                            if ((adr >= 200) && (adr < 300) && ((n > 255) || (n < 0)))
                            {
                                byte[] bb = new byte[5];
                                bb[0] = 7; bb[1] = 0x86; bb[2] = 3;
                                iWyslijRamke(bb);
                                return;
                            }
                            Tablica[adr] = (short)n;
                            boOdswierz = true;
                            //odpowiedź
                            byte[] bb2 = new byte[8];
                            // The reply echoes address and value from the request; iWyslijRamke
                            // recalculates the CRC.
                            bb2[0] = 7; bb2[1] = 6; bb2[2] = b[2]; bb2[3] = b[3];
                            bb2[4] = b[4]; bb2[5] = b[5];
                            iWyslijRamke(bb2);
                        }
                    }
                }
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            boExit = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs on the UI thread, so this is where the frame log reaches the screen.
            edKomunikaty.Text = sRamki;
            if (boOdswierz)
            {
                WyswietlTablice();
                boOdswierz = false;
            }
        }

        private void btnWyślij_Click(object sender, EventArgs e)
        {
            string []ss;
            byte[] bb;
            int j;
            if (!serialPort.IsOpen) return;
            // Hex bytes separated by single spaces. Two extra bytes are allocated for the CRC, so
            // "07 03 00 0A 00 06" becomes an 8-byte frame.
            ss = edDoWyslania.Text.Trim().Split(' ');
            bb = new byte[ss.Length + 2];
            try
            {
                for (j = 0; j < ss.Length; j++)
                {
                    bb[j] = Convert.ToByte(ss[j], 16);
                }
            }
            catch
            {
                MessageBox.Show("Błędny format danych");
                return;
            }
            iWyslijRamke(bb);

        }

        private void cbMaster_CheckedChanged(object sender, EventArgs e)
        {
            // Manual sending is possible only in master mode.
            btnWyślij.Enabled = cbMaster.Checked;
        }

        private void edAdr_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int adr = Convert.ToInt32(edAdr.Text);
                // Shows the address in hex, for example 10 as "0A". Invalid text clears the label.
                labAdr.Text = adr.ToString("X2");
            }
            catch
            {
                labAdr.Text = "";
            }
        }

        private void edWart_TextChanged(object sender, EventArgs e)
        {
            try
            {
                short wart = Convert.ToInt16(edWart.Text);
                // X4 on a short shows the 16-bit pattern, so -1 becomes "FFFF".
                labWartosc.Text = wart.ToString("X4");
            }
            catch
            {
                labWartosc.Text = "";
            }
        }

         /// <summary>
         /// Needs no action: iWyslijRamke reads cbBladCRC.Checked each time it sends.
         /// </summary>
         private void cbBladCRC_CheckedChanged(object sender, EventArgs e)
        {

        }

        //miejsce na metody

        private void CzytajPorty()
        {
            lbPortyCOM.Items.Clear();
           
            // Each port name reported by the system is added to the list unchanged.
            foreach (String s in SerialPort.GetPortNames())
            {
                try
                {
                    int nr = Convert.ToInt32(s[s.Length - 1]);
                }
                catch
                {
                   string s2 =  s.Substring(0, s.Length - 1);
                }
                lbPortyCOM.Items.Add(s);
            }
        }


        private void OtworzPort()
        {
            // The port is closed first because its settings cannot be changed while it is open.
            // The values match the fixed text shown in textBox1.
            serialPort.Close();
            serialPort.PortName = lbPortyCOM.SelectedItem.ToString( );
            serialPort.BaudRate = 9600;
            serialPort.Parity = Parity.None;
            serialPort.DataBits = 8;
            serialPort.StopBits = StopBits.One;

            serialPort.Open();
        }

        private void ZamknijPort()
        {
            serialPort.Close();
        }

        /// <summary>
        /// Overwrites the last two bytes of Ramka with the CRC, so callers must reserve them.
        /// Pending input is discarded first. Errors are shown in a message box, and the result is
        /// always 0.
        /// </summary>
        private int iWyslijRamke(byte[] Ramka)
        {
            try
            {
                WyczyscBufor();
                //liczenie CRC i wstawianie do Ramki
                byte[] CRC = new byte[2];
                LiczCRC(Ramka, ref CRC);
                Ramka[Ramka.Length - 2] = CRC[0];
                Ramka[Ramka.Length - 1] = CRC[1];
                // Deliberately corrupts the CRC (low byte −1, high byte +7, wrapping mod 256) so
                // that a master can be tested against bad frames.
                if (cbBladCRC.Checked)
                {
                    //celowe przekłamanie
                    Ramka[Ramka.Length - 2] = (byte)(Ramka[Ramka.Length - 2] - 1);
                    Ramka[Ramka.Length - 1] = (byte)(Ramka[Ramka.Length - 1] + 7);
                }

                serialPort.Write(Ramka, 0, Ramka.Length);
                // The log records the bytes as sent, including any corrupted CRC.
                sRamki += RamkaToTxt(Ramka, ">>","");
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
             return 0;
        }


        /// <summary>
        /// For example, {0x07, 0x03} with prefix "&lt;&lt;" gives "&lt;&lt;   07 03 \r\n".
        /// </summary>
        private string RamkaToTxt(byte[] Ramka, String przedrostek, string przyrostek)
        {
            string s;
            int ii;
            s = przedrostek + "   ";
            for (ii = 0; ii < Ramka.Length; ii++)
            {
                s += Ramka[ii].ToString("X2") + " ";
            }
            s += przyrostek + "\r\n";
            System.Windows.Forms.Application.DoEvents();
            return s;
        }



        private void WyczyscBufor()
        {
            int i;
            // Reads and drops every byte already waiting in the input buffer.
            int ile = serialPort.BytesToRead;
            if (ile > 0)
                for (i = 0; i < ile; i++)
                {
                    serialPort.ReadByte();
                }
        }



        //wyliczanie CRC dla istniejącej ramki
        private void LiczCRC(byte[] message, ref byte[] CRC)
        {
            // Modbus CRC-16: starts at 0xFFFF, uses the reflected polynomial 0xA001 and covers
            // every byte except the last two. The result is stored low byte first in CRC[0], in
            // the order Modbus sends it.
            byte HI, LO;
            ushort tmp;
            char flag;
            tmp = 0xFFFF;
            for (int n = 0; n < message.Length - 2; n++)
            {
                tmp = (ushort)(tmp ^ message[n]);

                for (int i = 0; i < 8; i++)
                {
                    flag = (char)(tmp & 0x0001);
                    tmp = (ushort)((tmp >> 1) & 0x7fff);
                    if (flag == 1) tmp = (ushort)(tmp ^ 0xA001);

                }
            };
            HI = (byte)((tmp >> 8) & 0x00FF);
            LO = (byte)(tmp & 0x00FF);
            CRC[1] = HI;
            CRC[0] = LO;
        }

        /// <summary>
        /// Recomputes the CRC over all but the last two bytes and compares it with those two bytes.
        /// </summary>
        private bool PoprawneCRC(byte[] message)
        {
            byte[] CRC = new byte[2];
            LiczCRC(message, ref CRC);
            return ((message[message.Length - 2] == CRC[0]) & (message[message.Length - 1] == CRC[1]));
        }
    }
}
