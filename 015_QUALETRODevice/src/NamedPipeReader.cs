using Utilities.Device;

namespace QUALETRO.Device;

/// <summary>
/// Generic Server to read Data sent to a Named PIpe
/// </summary>
public class NamedPipeReader
{
    private string pipeName;
    public NamedPipeReader( string path )
    {
        pipeName = path;
    }

    private static readonly Log4netExt Log = new Log4netExt( log4net.LogManager.GetLogger( typeof( Device ) ) );
    private Task clientTask = null;
    private CancellationTokenSource tokenSource;

    private StreamReader reader = null;

    public delegate void ReceiveMessageCallback( string content );

    /// <summary>
    /// Event Callback when a new message is received
    /// </summary>
    public event ReceiveMessageCallback ReceiveCallback;

    /// <summary>
    /// Start the monitoring routine
    /// </summary>
    public bool Start()
    {
        // Up to 10 attempts, one second apart, so about 10 seconds of retrying before Start
        // returns false.
        int count = 0;

        while ( count < 10 )
        {
            try
            {
                // Each failed attempt, including the pipe not being openable yet, is logged and
                // retried.
                reader = new StreamReader( pipeName );

                tokenSource = new CancellationTokenSource();
                clientTask = new Task(() => { ReadPipeAsynchronously( tokenSource.Token ); } );
                clientTask.Start();
                return true;
            }
            catch ( Exception ex )
            {
                Log.Error( "Generic exeption: " + ex.Message, Log.Location.MemberName, Log.Location.LineNumber );
                Thread.Sleep( 1000 ); //retry every one second

                count++;
                continue;
            }
        }

        return false;
    }

    /// <summary>
    /// Stop the monitoring routine
    /// </summary>
    public void Stop()
    {
        //Stop the Client Task
        if ( clientTask is not null )
        {
            // Only has an effect after a successful Start has created the token and the task.
            tokenSource.Cancel();
            clientTask.Wait();
        }
    }

    public async Task ReadPipeAsynchronously( CancellationToken token )
    {
        // Cancellation is checked only between lines, because the token is not passed to
        // ReadLineAsync.
        while ( !reader.EndOfStream && !token.IsCancellationRequested )
        {
            // The returned line has no line terminator.
            string line = await reader.ReadLineAsync();
            ReceiveCallback.Invoke( line );
        }
    }
}
