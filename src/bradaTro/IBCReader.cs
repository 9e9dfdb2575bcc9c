/*
 * The members a COM client uses: set the port options and the wait in seconds, then call InitRead
 * to get the scanned line.
 */
namespace bradaTro
{
    /// <summary>
    /// COM-port barcode reader.
    /// </summary>
    public interface IBCReader
    {
        int BaudRate { get; set; }
        int DataBits { get; set; }
        bool DiscardNull { get; set; }
        int ComNumber { get; set; }
        int WaitTimeOut { get; set; }
        bool DeleteCR { get; set; }
        string InitRead();
    }
}
