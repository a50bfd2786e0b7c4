// Stand-in for the serial driver's DataReceived notification. On Windows the driver
// raises SerialPort.DataReceived when bytes arrive; Mono's SerialPort never does.
// This launcher starts the program through its own entry point (Program.Main) and,
// while the port that the form holds (field serialPort) is open and bytes wait in it,
// raises that port's own DataReceived event, so Form1's handler runs through the
// Designer's wiring. It creates no form and calls no Form1 method.
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SCADA_symulator;

namespace Launcher
{
    public static class Launcher
    {
        [STAThread]
        static void Main()
        {
            Thread watcher = new Thread(Watch);
            watcher.IsBackground = true;
            watcher.Start();
            typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
        }

        // the port that the form holds, as the Designer created it
        public static SerialPort PortOf(Form1 form)
        {
            return (SerialPort)typeof(Form1).GetField("serialPort", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // what the serial driver does on Windows: the port raises its own DataReceived event
        public static void RaiseDataReceived(SerialPort port)
        {
            object args = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), BindingFlags.NonPublic | BindingFlags.Instance,
                null, new object[] { SerialData.Chars }, null);
            typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.NonPublic | BindingFlags.Instance, null,
                new Type[] { typeof(SerialDataReceivedEventArgs) }, null).Invoke(port, new object[] { args });
        }

        static void Watch()
        {
            while (true)
            {
                Thread.Sleep(10);
                try
                {
                    SerialPort port = null;
                    foreach (Form form in Application.OpenForms)
                        if (form is Form1) port = PortOf((Form1)form);
                    if (port != null && port.IsOpen && port.BytesToRead > 0) RaiseDataReceived(port);
                }
                catch (Exception exc)
                {
                    Console.Error.WriteLine("Launcher: " + exc);
                }
            }
        }
    }
}
