// DoEvents: lets the window handle what is queued (input, drawing) in the middle of a long step.
using System.Windows.Threading;

namespace CommandCenter
{
    public class DoEvents
    {
        public void Do()
        {
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(f => { ((DispatcherFrame)f).Continue = false; return null; }), frame);
            Dispatcher.PushFrame(frame);
        }
    }
}
