/*
 * Shows a waiting dialog while a background thread reads one line from a serial port. Load sets
 * the deadline and calls StartWork, which opens the port from the saved settings and starts Read.
 * Read loops on ReadLine while _continue is true, and the timer or the Cancel button clears that
 * flag. Read then invokes StopWork on the UI thread, which closes the port, stores sRet and closes
 * the form. Two flags stop StopWork and FormClosing from each setting off the other.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Runtime.InteropServices;

namespace bradaTro
{
    [ComVisible(false)]
    public partial class frmReader : Form
    {
        public frmReader()
        {
            InitializeComponent();
        }

        public string sRet;
        public double TimeOutInSec;
        private DateTime dDateToEnd;
        public void StopWork(string ReadString)
        {
            if (_serialPort.IsOpen)
            {
                _serialPort.Close();
            }
            // ReadLine drops only the "\n" newline, so a scanner sending "12345\r\n" gives
            // "12345\r" here, which becomes "12345".
            if (Properties.Settings.Default.DeleteCR)
            {
                ReadString = ReadString.Replace("\n", "");
                ReadString = ReadString.Replace("\r", "");
            }
            sRet = ReadString;
            // This flag is false when closing started in FormClosing, so Close is not called a
            // second time. Clearing CloseFormFromButton first keeps FormClosing from waiting on
            // the thread.
            if (CloseFormFromThread)
            {
                CloseFormFromButton = false;
                this.Close();
            }
        }
    
        private StopWorkDelegate StopWorkCallback;
        private delegate void StopWorkDelegate(string ReadString);
        private SerialPort _serialPort;
        bool _continue = true;
        private Thread readThread;
        private bool CloseFormFromThread;
        private bool CloseFormFromButton;
        private void StartWork()
        {
            StopWorkCallback = new StopWorkDelegate(this.StopWork);
            CloseFormFromThread = true;
            CloseFormFromButton = true;
            sRet = "";
            readThread = new Thread(this.Read);
            objProgressBar.Value = 0;
            objTimer.Interval = 1000;
            objTimer.Start();
            _serialPort = new SerialPort();
            // The 500 ms timeout makes ReadLine return regularly, so the loop can check _continue.
            _serialPort.ReadTimeout = 500;
            _serialPort.WriteTimeout = 500;
            // For example, a ComNumber of 3 gives "COM3".
            _serialPort.PortName = "COM" + Properties.Settings.Default.ComNumber.ToString();
            _serialPort.BaudRate = Properties.Settings.Default.BaudRate;
            _serialPort.DataBits = Properties.Settings.Default.DataBits;
            _serialPort.DiscardNull = Properties.Settings.Default.DiscardNull;
            _continue = true;
            try
            {
                _serialPort.Open();
            }
            catch (Exception e)
            {
                // If the port cannot be opened, the form closes at once with an "Error|" result
                // and the thread never starts.
                _continue = false;
                StopWork("Error|" + e.ToString());
            }
            if (_continue)
            {
                readThread.Start();
            }
        }
        public void Read()
        {
            string message = "";
            while (_continue)
            {
                try
                {
                    message = _serialPort.ReadLine();
                    break;
                }
                catch (TimeoutException) { }
            }
            // An empty message, from a stop before any line arrived or from an empty received
            // line, is reported as "Cancel".
            if (message.Length == 0)
            {
                message = "Cancel";
            }
            // Runs StopWork on the UI thread and waits for it to finish.
            this.Invoke(StopWorkCallback, message);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            _continue = false;
        }

        private void objTimer_Tick(object sender, EventArgs e)
        {
            int iValue;
            iValue = objProgressBar.Value + 1;
            if (iValue > objProgressBar.Maximum)
            {
                iValue = 0;
            }
            objProgressBar.Value = iValue;
            // Stops the read loop once a positive timeout exists and its deadline has passed.
            if (TimeOutInSec > 0 && dDateToEnd.CompareTo(DateTime.Now) < 0)
            {
                _continue = false;
            }
        }

        private void frmReader_Load(object sender, EventArgs e)
        {
            sRet = "";
            dDateToEnd = DateTime.Now;
            if (TimeOutInSec > 0)
            {
                // For example, a timeout of 10 sets the deadline 11 s from now and the bar's
                // Maximum to 10. With no timeout, the bar just cycles through the designer's
                // Maximum of 50.
                dDateToEnd = DateTime.Now.AddSeconds(TimeOutInSec + 1);
                objProgressBar.Maximum = (int)TimeOutInSec;
            }
            StartWork();
        }

        private void frmReader_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CloseFormFromButton)
            {
                CloseFormFromThread = false;
                _continue = false;
                // Pumping messages lets the thread's Invoke of StopWork run. StopWork then skips
                // Close because CloseFormFromThread is false.
                while (readThread.ThreadState != ThreadState.Stopped)
                {
                    Application.DoEvents();
                }
            }
        }
    }
}
