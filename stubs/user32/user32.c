/* Stand-in for the Windows user32 mouse calls of 013 RemoteServer (mouse_event, SetCursorPos, GetCursorPos):
   it drives the pointer of the X display named by DISPLAY (Xvfb under Mono) through Xlib and the XTest extension.
   RemoteServer.exe.config maps "user32" onto this library with a <dllmap>. */
#include <X11/Xlib.h>
#include <X11/extensions/XTest.h>

#define MOUSEEVENTF_LEFTDOWN   0x0002
#define MOUSEEVENTF_LEFTUP     0x0004
#define MOUSEEVENTF_RIGHTDOWN  0x0008
#define MOUSEEVENTF_RIGHTUP    0x0010
#define MOUSEEVENTF_MIDDLEDOWN 0x0020
#define MOUSEEVENTF_MIDDLEUP   0x0040

typedef struct { int x, y; } POINT;

void mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo)
{
    static const struct { int flag; unsigned int button; int press; } map[] = {
        { MOUSEEVENTF_LEFTDOWN, 1, True }, { MOUSEEVENTF_LEFTUP, 1, False },
        { MOUSEEVENTF_RIGHTDOWN, 3, True }, { MOUSEEVENTF_RIGHTUP, 3, False },
        { MOUSEEVENTF_MIDDLEDOWN, 2, True }, { MOUSEEVENTF_MIDDLEUP, 2, False } };
    Display *display = XOpenDisplay(NULL);
    if (display == NULL)
        return;
    for (unsigned int i = 0; i < sizeof map / sizeof map[0]; i++)
        if (dwFlags & map[i].flag)
            XTestFakeButtonEvent(display, map[i].button, map[i].press, CurrentTime);
    XCloseDisplay(display);
}

int SetCursorPos(int x, int y)
{
    Display *display = XOpenDisplay(NULL);
    if (display == NULL)
        return 0;
    XWarpPointer(display, None, DefaultRootWindow(display), 0, 0, 0, 0, x, y);
    XCloseDisplay(display);
    return 1;
}

int GetCursorPos(POINT *point)
{
    Window root, child;
    int winX, winY;
    unsigned int mask;
    Display *display = XOpenDisplay(NULL);
    if (display == NULL)
        return 0;
    int ok = XQueryPointer(display, DefaultRootWindow(display), &root, &child, &point->x, &point->y, &winX, &winY, &mask);
    XCloseDisplay(display);
    return ok;
}
