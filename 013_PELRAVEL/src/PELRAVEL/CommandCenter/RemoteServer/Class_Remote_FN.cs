using System;
using System.Runtime.InteropServices;

namespace PELRAVEL.CommandCenter.RemoteServer
{
    internal static class Class_Remote_FN
    {
        [DllImport("user32")]
        private static extern void mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo);

        private const int MOUSEEVENTF_MOVE = 0x0001;
        private const int MOUSEEVENTF_LEFTDOWN = 0x0002;
        private const int MOUSEEVENTF_LEFTUP = 0x0004;
        private const int MOUSEEVENTF_RIGHTDOWN = 0x0008;
        private const int MOUSEEVENTF_RIGHTUP = 0x0010;
        private const int MOUSEEVENTF_MIDDLEDOWN = 0x0020;
        private const int MOUSEEVENTF_MIDDLEUP = 0x0040;
        private const int MOUSEEVENTF_ABSOLUTE = 0x8000;

        private static System.Drawing.Point CurrentPoint = new System.Drawing.Point();
        private static string[] SplitData = null;

        private static int Offest_X = 0;
        private static int Offest_Y = 0;

        internal static void Run_FN(object In_RequestData_Data)
        {
            try
            {
                Struct_RequestData RequestData = (Struct_RequestData)In_RequestData_Data;

                switch (RequestData.CommandCode)
                {
                    case "1001":
                        mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                        System.Threading.Thread.Sleep(50);
                        mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
                        break;
                    case "1002":
                        mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                        System.Threading.Thread.Sleep(50);
                        mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);

                        System.Threading.Thread.Sleep(50);

                        mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                        System.Threading.Thread.Sleep(50);
                        mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
                        break;
                    case "1003":
                        mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
                        break;
                    case "1004":
                        mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
                        break;
                    case "1005":
                        mouse_event(MOUSEEVENTF_RIGHTUP, 0, 0, 0, 0);
                        break;
                    case "1006":
                        GetCursorPos(out CurrentPoint);

                        SplitData = RequestData.Parameter.Split(new char[] { ',' });

                        if (SplitData != null && SplitData.Length == 2)
                        {
                            Offest_X = CurrentPoint.X + int.Parse(SplitData[0]);
                            Offest_Y = CurrentPoint.Y + int.Parse(SplitData[1]);

                            SetCursorPos((CurrentPoint.X + int.Parse(SplitData[0])), (CurrentPoint.Y + int.Parse(SplitData[1])));
                        }
                        break;
                }
            }
            catch { }
        }
        

        [DllImport("User32", EntryPoint = "SetCursorPos")]
        public static extern void SetCursorPos(int x, int y);
        
        [DllImport("User32", EntryPoint = "GetCursorPos")]
        public static extern bool GetCursorPos(out System.Drawing.Point p);
    }
}
