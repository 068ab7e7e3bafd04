/* Stand-in for user32.dll: SendMessage posts the message as Mono's Windows Forms reads one. */
#include <X11/Xlib.h>

int SendMessage(Window hWnd, int wMsg, long wParam, long lParam)
{
    Display *display = XOpenDisplay(NULL);
    XEvent event = { ClientMessage };
    event.xclient.window = hWnd;
    event.xclient.message_type = XInternAtom(display, "_SWF_PostMessageAtom", False);
    event.xclient.format = 32;
    long *data = event.xclient.data.l;
    data[0] = hWnd;
    data[1] = wMsg;
    data[2] = wParam;
    data[3] = lParam;
    XSendEvent(display, hWnd, False, 0, &event);
    XCloseDisplay(display);
    return 0;
}
