// Stand-in for System.IO.Ports.SerialPort and the bar-code scanner, compiled into ComReader
// only off Windows (see src/ComReader.csproj). Mono's SerialPort can't run frmReader: its
// DiscardNull setter throws NotImplementedException, its Open fails on a pseudo-terminal when
// it sets RTS, and a build machine has no serial device. Inside namespace bradaTro this class
// takes the place of the real one, so frmReader.cs is the same on every system.
// The device is the file that PortName names in the working directory ("COM3" is ./COM3);
// a scanner scans by appending a line to it.
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace bradaTro
{
    public class SerialPort
    {
        private FileStream _device;
        private string _received = "";

        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public int DataBits { get; set; }
        public bool DiscardNull { get; set; }
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }

        public bool IsOpen
        {
            get { return _device != null; }
        }

        /// <summary>
        /// Throws, as for a port that isn't there, when the device file is missing. Only what is
        /// appended after Open is delivered.
        /// </summary>
        public void Open()
        {
            _device = new FileStream(PortName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            _device.Seek(0, SeekOrigin.End);
        }

        public void Close()
        {
            _device.Dispose();
            _device = null;
        }

        /// <summary>
        /// Returns the text before the next "\n", or throws TimeoutException when no whole line
        /// has come within ReadTimeout ms. A part line waits for the next call.
        /// </summary>
        public string ReadLine()
        {
            DateTime end = DateTime.Now.AddMilliseconds(ReadTimeout);
            byte[] buffer = new byte[4096];
            while (true)
            {
                int count;
                while ((count = _device.Read(buffer, 0, buffer.Length)) > 0)
                {
                    _received += Encoding.ASCII.GetString(buffer, 0, count);
                }
                if (DiscardNull)
                {
                    _received = _received.Replace("\0", "");
                }
                int newLine = _received.IndexOf('\n');
                if (newLine >= 0)
                {
                    string line = _received.Substring(0, newLine);
                    _received = _received.Substring(newLine + 1);
                    return line;
                }
                if (DateTime.Now >= end)
                {
                    throw new TimeoutException();
                }
                Thread.Sleep(20);
            }
        }
    }
}
