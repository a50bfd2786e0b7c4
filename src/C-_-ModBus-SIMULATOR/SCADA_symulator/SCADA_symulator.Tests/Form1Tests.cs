/*
 * Tests drive Form1 through its controls over a pair of linked serial ports: the form opens one
 * end, and the test writes and reads the other end through `line`. Helpers build the form, open
 * the form's port, turn hex text into bytes, write frames, and wait for replies or UI changes. The
 * form receives data only when the test calls Launcher.RaiseDataReceived on the form's port after
 * writing. Each test builds a fresh form, and Dispose closes the test's port and the form.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SCADA_symulator;
using Xunit;

namespace SCADA_symulator.Tests
{
    // Drives Form1 as Program.Main sets it up; the form's port is /dev/ttyS90 of the
    // stand-in line (stubs/serial-line.sh), the test reads and writes its other end.
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Stays null until Show runs, so Dispose checks it before disposing.
        /// </summary>
        Form1 form;
        /// <summary>
        /// Uses the same 9600 baud and 8-None-1 settings that OpensAndClosesSelectedPort expects on
        /// the form's port.
        /// </summary>
        SerialPort line = new SerialPort("/dev/ttyS91", 9600, Parity.None, 8, StopBits.One);

        public void Dispose()
        {
            line.Close();
            if (form != null) form.Dispose();
        }

        /// <summary>
        /// Searches only the form's direct children, because Find gets false; an unknown name makes
        /// the [0] index throw.
        /// </summary>
        T Get<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, false)[0];
        }

        void Show()
        {
            form = new Form1();
            form.Show();
            // Lets the message loop handle the pending Load and layout work before the test reads
            // any control.
            Application.DoEvents();
        }

        SerialPort OpenPort()
        {
            Show();
            Get<ListBox>("lbPortyCOM").SelectedItem = "/dev/ttyS90";
            Get<Button>("btnOtworzPort").PerformClick();
            // Opens the test's end only after the form's end is open, then waits 100 ms before
            // both input buffers are emptied. This way, bytes left over from opening cannot show
            // up in a later Read.
            line.Open();
            Thread.Sleep(100);
            SerialPort port = Launcher.Launcher.PortOf(form);
            port.DiscardInBuffer();
            line.DiscardInBuffer();
            return port;
        }

        static byte[] Hex(string s)
        {
            // Expects single spaces between hex pairs; any other token makes Convert.ToByte throw.
            return s.Split(' ').Select(x => Convert.ToByte(x, 16)).ToArray();
        }

        // reads what the form put on the line, waiting for `count` bytes at most a second
        string Read(int count)
        {
            // Polls 100 times at 10 ms each, so it waits at most one second. It then reads every
            // waiting byte, which may be fewer or more than count.
            for (int i = 0; i < 100 && line.BytesToRead < count; i++) Thread.Sleep(10);
            byte[] b = new byte[line.BytesToRead];
            if (b.Length > 0) line.Read(b, 0, b.Length);
            // For example, the bytes 07 and 83 become "07 83", and no bytes become an empty
            // string.
            return BitConverter.ToString(b).Replace('-', ' ');
        }

        // puts a frame on the line and, once it has reached the form's port, raises DataReceived there
        void Deliver(SerialPort port, string frame)
        {
            byte[] b = Hex(frame);
            line.Write(b, 0, b.Length);
            // Waits up to 50 × 10 ms for the whole frame to arrive, then raises DataReceived even
            // if it has not fully arrived.
            for (int i = 0; i < 50 && port.BytesToRead < b.Length; i++) Thread.Sleep(10);
            Launcher.Launcher.RaiseDataReceived(port);
        }

        string Ask(string request, int count)
        {
            Deliver(OpenPort(), request);
            return Read(count);
        }

        void WaitFor(Func<bool> done)
        {
            // Pumps messages between checks so that work the form has posted to the UI thread can
            // run; it gives up after about one second.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }
        }

        // clicks the button while a timer closes each MessageBox it shows; returns how many were closed
        int ClickClosingMessageBoxes(string button)
        {
            int closed = 0;
            // Uses a WinForms timer because its Tick still runs inside the modal loop of a
            // MessageBox that blocks PerformClick.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                // Closes every open form except the one under test, counting each one; ToArray
                // copies the list first because closing a form changes OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                {
                    f.Close();
                    closed++;
                }
            };
            closer.Start();
            Get<Button>(button).PerformClick();
            // The timer is stopped only after PerformClick returns, which happens once every box
            // has been closed.
            closer.Stop();
            return closed;
        }

        [Fact]
        public void StartListsStandInPortsAndShowsInputs()
        {
            Show();
            Assert.Contains("/dev/ttyS90", Get<ListBox>("lbPortyCOM").Items.Cast<string>());
            Assert.Contains("/dev/ttyS91", Get<ListBox>("lbPortyCOM").Items.Cast<string>());
            Assert.True(Get<Button>("btnOtworzPort").Enabled);
            Assert.Contains("[10]  000A = 0.31", Get<TextBox>("txtWejsciaAnalogowe").Text);
        }

        [Fact]
        public void OpensAndClosesSelectedPort()
        {
            SerialPort port = OpenPort();
            Assert.True(port.IsOpen);
            Assert.Equal("/dev/ttyS90 9600 None 8 One", port.PortName + " " + port.BaudRate + " " + port.Parity + " " + port.DataBits + " " + port.StopBits);
            Assert.True(Get<Button>("btnZamknijPort").Enabled);
            Assert.False(Get<Button>("btnOtworzPort").Enabled);
            Get<Button>("btnZamknijPort").PerformClick();
            Assert.False(port.IsOpen);
            Assert.True(Get<Button>("btnOtworzPort").Enabled);
            Assert.False(Get<Button>("btnZamknijPort").Enabled);
        }

        [Fact]
        public void UstawSetsRegisterShownAsPercent()
        {
            Show();
            Get<TextBox>("edAdr").Text = "200";
            Get<TextBox>("edWart").Text = "128";
            Get<Button>("btnUstaw").PerformClick();
            Assert.Contains("[200]  80 = 50.2", Get<TextBox>("txtWyjsciaAnalogowe").Text);
        }

        [Fact]
        public void TypedAddressAndValueEchoedInHex()
        {
            Show();
            Get<TextBox>("edAdr").Text = "200";
            Get<TextBox>("edWart").Text = "-2";
            // 200 is C8 in hex; -2 in 16-bit two's complement is FFFE.
            Assert.Equal("C8", Get<Label>("labAdr").Text);
            Assert.Equal("FFFE", Get<Label>("labWartosc").Text);
        }

        [Fact]
        public void SlaveAnswersRead()
        {
            Assert.Equal("07 03 0C 00 0A 00 0B 00 0C 00 0D 00 0E 00 0F 87 9C", Ask("07 03 00 0A 00 06 E5 AC", 17));
        }

        [Fact]
        public void SlaveWritesRegister()
        {
            Assert.Equal("07 06 00 C8 00 80 09 F2", Ask("07 06 00 C8 00 80 09 F2", 8));
            WaitFor(() => Get<TextBox>("txtWyjsciaAnalogowe").Text.Contains("[200]  80"));
            Assert.Contains("[200]  80 = 50.2", Get<TextBox>("txtWyjsciaAnalogowe").Text);
        }

        // exception replies, the last register, and silence on a wrong CRC
        [Theory]
        [InlineData("07 03 00 0A 00 00 65 AE", "07 83 03 E1 30")]
        [InlineData("07 03 00 0A 00 7E E5 8E", "07 83 03 E1 30")]
        [InlineData("07 03 01 35 00 02 D5 9F", "07 83 02 20 F0")]
        [InlineData("07 03 01 35 00 01 95 9E", "07 03 02 00 00 30 44")]
        [InlineData("07 06 00 C7 00 01 F9 91", "07 86 02 23 A0")]
        [InlineData("07 06 00 C8 01 00 09 C2", "07 86 03 E2 60")]
        [InlineData("07 03 00 0A 00 06 E4 B3", "")]
        public void SlaveRules(string request, string reply)
        {
            // The expected byte count comes from the text length: "07 83 03 E1 30" is 14
            // characters, (14+1)/3 = 5 bytes. An empty reply gives 1, so Read waits the full
            // second and returns an empty string.
            Assert.Equal(reply, Ask(request, Math.Max((reply.Length + 1) / 3, 1)));
        }

        [Fact]
        public void MasterSendsFrameWithCrcAndLogsReply()
        {
            SerialPort port = OpenPort();
            Get<CheckBox>("cbMaster").Checked = true;
            // Saves the box's starting text so it can be sent after the invalid entry is rejected.
            string typed = Get<TextBox>("edDoWyslania").Text;
            Get<TextBox>("edDoWyslania").Text = "07 zz";
            // Non-hex input should raise exactly one MessageBox.
            Assert.Equal(1, ClickClosingMessageBoxes("btnWyślij"));
            Get<TextBox>("edDoWyslania").Text = typed;
            Get<Button>("btnWyślij").PerformClick();
            // The frame sent from the form's starting text.
            Assert.Equal("07 03 00 0A 00 06 E5 AC", Read(8));
            Deliver(port, "07 03 0C 00 0A 00 0B 00 0C 00 0D 00 0E 00 0F 87 9C");
            WaitFor(() => Get<TextBox>("edKomunikaty").Text.Contains("<<"));
            Assert.Equal(">>   07 03 00 0A 00 06 E5 AC \r\n<<   07 03 0C 00 0A 00 0B 00 0C 00 0D 00 0E 00 0F 87 9C \r\n",
                Get<TextBox>("edKomunikaty").Text);
        }

        [Fact]
        public void BladCrcSpoilsSentCrc()
        {
            OpenPort();
            Get<CheckBox>("cbMaster").Checked = true;
            Get<CheckBox>("cbBladCRC").Checked = true;
            Get<Button>("btnWyślij").PerformClick();
            Assert.Equal("07 03 00 0A 00 06 E4 B3", Read(8));
        }

        // each refusal shows a MessageBox, closed here by a timer, and leaves the table as it was
        [Theory]
        [InlineData("310", "1")]
        [InlineData("200", "256")]
        [InlineData("abc", "1")]
        [InlineData("10", "x")]
        public void UstawRefusesBadInput(string adr, string value)
        {
            Show();
            FieldInfo field = typeof(Form1).GetField("Tablica", BindingFlags.NonPublic | BindingFlags.Instance);
            // Clones the array, because the reflected field returns the form's live array and
            // later changes to it would also change the saved copy.
            short[] before = (short[])((short[])field.GetValue(form)).Clone();
            Get<TextBox>("edAdr").Text = adr;
            Get<TextBox>("edWart").Text = value;
            Assert.Equal(1, ClickClosingMessageBoxes("btnUstaw"));
            // The array must match element by element after the refusal.
            Assert.Equal(before, (short[])field.GetValue(form));
        }
    }
}
