using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using bradaTro;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test reads from a device file of its own for the stand-in port (stubs/SerialPort.cs).
    /// The tests of one class run one after another, so only one dialog is open at a time.
    /// </summary>
    public class BCReaderTests
    {
        private const string Scan = "4600000000001\r\n";

        /// <summary>
        /// Calls InitRead and, once the dialog is up and waiting, does what the user does.
        /// </summary>
        private static string InitReadAndThen(BCReader reader, Action<frmReader> user)
        {
            EventHandler onIdle = null;
            onIdle = (sender, e) =>
            {
                frmReader form = Application.OpenForms.OfType<frmReader>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    Application.Idle -= onIdle;
                    user(form);
                }
            };
            Application.Idle += onIdle;
            try
            {
                return reader.InitRead();
            }
            finally
            {
                Application.Idle -= onIdle;
            }
        }

        private static string NewDevice(int comNumber)
        {
            string device = "COM" + comNumber;
            File.WriteAllText(device, "");
            return device;
        }

        [Fact]
        public void ReturnsTheScannedLineWithoutItsLineEnd()
        {
            string device = NewDevice(901);
            BCReader reader = new BCReader { ComNumber = 901 };
            Assert.Equal("4600000000001", InitReadAndThen(reader, form => File.AppendAllText(device, Scan)));
        }
    }
}
