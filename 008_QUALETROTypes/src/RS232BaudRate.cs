namespace QUALETRO.Types
{
    /// <summary>
    /// List of all supported RS232 port baud rates.
    /// </summary>
    public enum RS232BaudRate
    {
        /// <summary>
        /// Each value equals its rate in bits per second, so casting to int gives the rate.
        /// Uninitialized is 0.
        /// </summary>
        Uninitialized = 0,

        Baud300 = 300,

        Baud1200 = 1200,
        
        Baud2400 = 2400,
        
        Baud4800 = 4800,
        
        Baud9600 = 9600,
        
        Baud19200 = 19200,
        
        Baud38400 = 38400,
        
        Baud57600 = 57600,
        
        Baud115200 = 115200
    }
}
