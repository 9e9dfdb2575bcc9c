/*
 * Exposes a barcode reader to COM clients. Each property starts from a saved application setting.
 * InitRead writes the current values back to the settings and saves them, then shows a modal
 * frmReader and returns the form's result. The form reads the port options from the settings, not
 * from this object, so the save has to happen before ShowDialog.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace bradaTro
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach this class only through IBCReader.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class BCReader : IBCReader
    {
        private int _BaudRate = Properties.Settings.Default.BaudRate;
        public int BaudRate
        {
            get { return _BaudRate; }
            set { _BaudRate = value; }
        }

        private int _DataBits = Properties.Settings.Default.DataBits;
        public int DataBits
        {
            get { return _DataBits; }
            set { _DataBits = value; }
        }

        private bool _DiscardNull = Properties.Settings.Default.DiscardNull;
        public bool DiscardNull
        {
            get { return _DiscardNull; }
            set { _DiscardNull = value; }
        }
        
        private int _ComNumber = Properties.Settings.Default.ComNumber;
        public int ComNumber
        {
            get { return _ComNumber; }
            set { _ComNumber = value; }
        }

        /// <summary>
        /// Has no setting default, so it starts at 0, which the form treats as no deadline.
        /// </summary>
        private int _WaitTimeOut;
        public int WaitTimeOut
        {
            get { return _WaitTimeOut; }
            set { _WaitTimeOut = value; }
        }
        private bool _DeleteCR = true;
        public bool DeleteCR
        {
            get { return _DeleteCR; }
            set { _DeleteCR = value; }
        }
        /// <summary>
        /// The same form instance is shown on every call to InitRead.
        /// </summary>
        private frmReader _frmReader = new frmReader();
        public string InitRead()
        {
            Properties.Settings.Default.BaudRate = _BaudRate;
            Properties.Settings.Default.ComNumber = _ComNumber;
            Properties.Settings.Default.DataBits = _DataBits;
            Properties.Settings.Default.DiscardNull = _DiscardNull;
            Properties.Settings.Default.DeleteCR = DeleteCR;
            Properties.Settings.Default.Save();
            // Seconds to wait. A value of 0 or less means the wait ends only on Cancel or when a
            // line arrives.
            _frmReader.TimeOutInSec = _WaitTimeOut;
            _frmReader.ShowDialog();
            // The result is the read line, "Cancel", or "Error|" followed by the exception text.
            return _frmReader.sRet;
        }
    }
}
