using QUALETRO.Types;
using Utilities.Device;

namespace QUALETRO.Device;

/// <summary>
/// Control and manage all interaction between NC2-E user interface and the end-user through LCD comunications.
/// </summary>
internal class LCDDisplayer
{
    private static readonly Log4netExt Log = new Log4netExt( log4net.LogManager.GetLogger( typeof( LCDController ) ) );

    /// <summary>
    /// Writes a rectangle of 20x2 characters into the LCD screen forcing the values.
    /// This method is used to overwrite the LCD with specific text regardless the target.
    /// An example of use is to force a rectangle writting Exiting during local Application shutting down.
    /// </summary>
    /// <param name="line1">text to be written on line 1</param>
    /// <param name="line2">text to be written on line 2</param>
    public static void ForceTextToLCD( nint sessionHandle, string line1, string line2 )
    {
        // Unless the LCD user IO is available, nothing is written and the display is not enabled.
        if ( NativeMethods.Xmsl_IsUserIoAvailable( sessionHandle, NativeConverters.ToNative( InterfaceHardwareID.LCD0 ) ) == LowLevelReturnCode.Ok )
        {
            // Each line is cut to the 20 characters a row holds, and a null line stays null. For
            // example, a 25-character line keeps its first 20.
            string[] lines =
            {
                    line1?[ ..Math.Min( line1.Length, 20 ) ],
                    line2?[ ..Math.Min( line2.Length, 20 ) ],
            };

            LowLevelReturnCode lowLvlReturn;

            // A null line leaves that row of the LCD as it was.
            if ( line1 is not null )
            {
                // Row 0 is the first line and row 1 the second. The length passed is that of the
                // cut text.
                lowLvlReturn = NativeMethods.Xmsl_SetUserLcdText( sessionHandle, NativeMethods.Xmsl_UserIoId.XmslUserIoId_Lcd0, 0, lines[ 0 ], ( uint )lines[ 0 ].Length );
                // A failed write is only logged. The second row and the enable call are still
                // attempted.
                if ( lowLvlReturn != LowLevelReturnCode.Ok )
                {
                    Log.Error( $"ERROR! Xmsl_SetUserLcdText returned {lowLvlReturn}.", Log.Location.MemberName, Log.Location.LineNumber );
                }
            }

            if ( line2 is not null )
            {
                lowLvlReturn = NativeMethods.Xmsl_SetUserLcdText( sessionHandle, NativeMethods.Xmsl_UserIoId.XmslUserIoId_Lcd0, 1, lines[ 1 ], ( uint )lines[ 1 ].Length );
                if ( lowLvlReturn != LowLevelReturnCode.Ok )
                {
                    Log.Error( $"ERROR! Xmsl_SetUserLcdText returned {lowLvlReturn}.", Log.Location.MemberName, Log.Location.LineNumber );
                }
            }

            // The display is enabled after both rows are written, even if a write failed.
            lowLvlReturn = NativeMethods.Xmsl_EnableUserLcd( sessionHandle, NativeMethods.Xmsl_UserIoId.XmslUserIoId_Lcd0, true );
            if ( lowLvlReturn != LowLevelReturnCode.Ok )
            {
                Log.Error( $"ERROR! Xmsl_EnableUserLcd returned {lowLvlReturn}.", Log.Location.MemberName, Log.Location.LineNumber );
            }
        }
    }
}
