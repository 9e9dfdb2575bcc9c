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
        /// <summary>
        /// The scanner sends CR LF, but the stub splits at LF only, so the CR reaches BCReader.
        /// </summary>
        private const string Scan = "4600000000001\r\n";

        /// <summary>
        /// Calls InitRead and, once the dialog is up and waiting, does what the user does.
        /// </summary>
        private static string InitReadAndThen(BCReader reader, Action<frmReader> user)
        {
            // The handler is set to null first so the lambda can name itself and unsubscribe.
            EventHandler onIdle = null;
            onIdle = (sender, e) =>
            {
                frmReader form = Application.OpenForms.OfType<frmReader>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    // The handler is removed before the action so that it runs once, even though
                    // Idle fires again while the dialog waits.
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
                // This also removes the handler when no dialog became visible, such as when the
                // port fails to open, so it can't fire in a later test.
                Application.Idle -= onIdle;
            }
        }

        private static string NewDevice(int comNumber)
        {
            string device = "COM" + comNumber;
            // This creates or empties the file. The stub opens it and seeks to its end, so only
            // text appended later is read.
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

        [Fact]
        public void ReturnsTheLineWithItsCarriageReturnWhenDeleteCRIsOff()
        {
            string device = NewDevice(902);
            BCReader reader = new BCReader { ComNumber = 902, DeleteCR = false };
            // Splitting "4600000000001\r\n" at "\n" leaves "4600000000001\r", which is kept whole
            // when DeleteCR is false.
            Assert.Equal("4600000000001\r", InitReadAndThen(reader, form => File.AppendAllText(device, Scan)));
        }

        [Fact]
        public void CancelButtonGivesCancel()
        {
            NewDevice(903);
            BCReader reader = new BCReader { ComNumber = 903 };
            Assert.Equal("Cancel", InitReadAndThen(reader, form => ((Button)form.Controls["cmdCancel"]).PerformClick()));
        }

        [Fact]
        public void ClosingTheWindowGivesCancel()
        {
            NewDevice(904);
            BCReader reader = new BCReader { ComNumber = 904 };
            Assert.Equal("Cancel", InitReadAndThen(reader, form => form.Close()));
        }

        [Fact]
        public void WaitTimeOutWithoutAScanGivesCancel()
        {
            NewDevice(905);
            // Nothing is appended, so the wait runs out and InitRead returns "Cancel" with no user
            // action.
            BCReader reader = new BCReader { ComNumber = 905, WaitTimeOut = 1 };
            Assert.Equal("Cancel", reader.InitRead());
        }

        [Fact]
        public void PortThatCannotBeOpenedGivesError()
        {
            // With the file gone, the stub's Open throws, and InitRead turns that into a string
            // starting "Error|".
            File.Delete("COM906");
            BCReader reader = new BCReader { ComNumber = 906 };
            Assert.StartsWith("Error|", reader.InitRead());
        }

        [Fact]
        public void SecondInitReadReadsTheNextScan()
        {
            string device = NewDevice(907);
            BCReader reader = new BCReader { ComNumber = 907 };
            Assert.Equal("first", InitReadAndThen(reader, form => File.AppendAllText(device, "first\r\n")));
            Assert.Equal("second", InitReadAndThen(reader, form => File.AppendAllText(device, "second\r\n")));
        }

        [Fact]
        public void PortSettingsOfTheLastInitReadAreWhereANewReaderStarts()
        {
            File.Delete("COM908");
            // The port can't open here, yet these settings are still what the next new BCReader
            // starts with.
            new BCReader { BaudRate = 19200, DataBits = 7, DiscardNull = true, ComNumber = 908 }.InitRead();
            BCReader next = new BCReader();
            Assert.Equal(new object[] { 19200, 7, true, 908 }, new object[] { next.BaudRate, next.DataBits, next.DiscardNull, next.ComNumber });
        }
    }
}
