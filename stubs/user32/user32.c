/*
 * Stand-in for the few functions of Windows' user32 that 001_ClipboardManager calls, built as
 * libuser32.so, which Mono loads for DllImport("user32.dll"). Windows' user32 is not here; this
 * does the same work on X11:
 * - SetClipboardViewer watches the X CLIPBOARD selection (XFixes selection notify) and posts
 *   WM_DRAWCLIPBOARD to the window once per change, as Windows does: a program may take the
 *   selection several times for one copy (Mono once per format), so the post waits until no
 *   further owner change has come for SETTLE_MS. It returns 0 as the next viewer.
 * - ChangeClipboardChain stops that watch.
 * - SendMessage to window 0 does nothing; to a window it posts the message. WM_NCLBUTTONDOWN with
 *   HTCAPTION moves the top-level window with the pointer until the button goes up.
 * - ReleaseCapture succeeds.
 * Mono's X11 driver takes a posted message as a ClientMessage of type _SWF_PostMessageAtom,
 * format 32: l[0] the window, l[1] the message, l[2] wParam, l[3] lParam.
 */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/extensions/Xfixes.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <unistd.h>

#define WM_NCLBUTTONDOWN 0xA1
#define WM_DRAWCLIPBOARD 0x308
#define HTCAPTION 2
#define SETTLE_MS 100

static volatile Window watched;

static void post(Display *display, Window window, long message, long wparam, long lparam)
{
    XEvent event = { 0 };
    event.xclient.type = ClientMessage;
    event.xclient.window = window;
    event.xclient.message_type = XInternAtom(display, "_SWF_PostMessageAtom", False);
    event.xclient.format = 32;
    event.xclient.data.l[0] = (long)window;
    event.xclient.data.l[1] = message;
    event.xclient.data.l[2] = wparam;
    event.xclient.data.l[3] = lparam;
    XSendEvent(display, window, False, NoEventMask, &event);
    XFlush(display);
}

static void *watch_clipboard(void *arg)
{
    Window window = (Window)(uintptr_t)arg;
    Display *display = XOpenDisplay(NULL);
    int event_base, error_base;
    if (display == NULL)
        return NULL;
    if (XFixesQueryExtension(display, &event_base, &error_base)) {
        XFixesSelectSelectionInput(display, DefaultRootWindow(display),
                                   XInternAtom(display, "CLIPBOARD", False),
                                   XFixesSetSelectionOwnerNotifyMask);
        XFlush(display);
        struct pollfd connection = { ConnectionNumber(display), POLLIN, 0 };
        int changing = 0;
        while (watched == window) {
            int changed = 0;
            while (XPending(display)) {
                XEvent event;
                XNextEvent(display, &event);
                if (event.type == event_base + XFixesSelectionNotify)
                    changed = 1;
            }
            if (changed)
                changing = 1;
            else if (changing && watched == window) {
                post(display, window, WM_DRAWCLIPBOARD, 0, 0);
                changing = 0;
            }
            poll(&connection, 1, changing ? SETTLE_MS : 200);
        }
    }
    XCloseDisplay(display);
    return NULL;
}

intptr_t SetClipboardViewer(intptr_t hwnd)
{
    pthread_t thread;
    watched = (Window)hwnd;
    if (pthread_create(&thread, NULL, watch_clipboard, (void *)hwnd) == 0)
        pthread_detach(thread);
    return 0;
}

int ChangeClipboardChain(intptr_t remove, intptr_t next)
{
    (void)next;
    if (watched == (Window)remove)
        watched = 0;
    return 1;
}

int ReleaseCapture(void)
{
    return 1;
}

/* The managed window's top-level window: the ancestor that the window manager marks with WM_STATE. */
static Window top_level(Display *display, Window window)
{
    Atom wm_state = XInternAtom(display, "WM_STATE", False);
    Window root, parent, *children, top = window;
    unsigned int count;
    while (XQueryTree(display, window, &root, &parent, &children, &count)) {
        Atom type;
        int format;
        unsigned long items, after;
        unsigned char *data = NULL;
        if (children)
            XFree(children);
        if (XGetWindowProperty(display, window, wm_state, 0, 0, False, AnyPropertyType,
                               &type, &format, &items, &after, &data) == Success && type != None) {
            if (data)
                XFree(data);
            return window;
        }
        if (data)
            XFree(data);
        if (parent == root)
            break;
        top = window = parent;
    }
    return top;
}

/*
 * Windows moves the window in a modal loop until the button goes up. The window manager's own move
 * (_NET_WM_MOVERESIZE) cannot take the pointer here, since Mono holds a pointer grab while a mouse
 * button is down on its window, so the loop follows the pointer and asks the window manager to
 * move the top-level window (XMoveWindow) at each step.
 */
static void move_window(Display *display, Window window)
{
    Window root = DefaultRootWindow(display), top = top_level(display, window), child;
    int start_x, start_y, pointer_x, pointer_y, x, y, window_x, window_y;
    unsigned int mask;
    XTranslateCoordinates(display, top, root, 0, 0, &start_x, &start_y, &child);
    XQueryPointer(display, root, &root, &child, &pointer_x, &pointer_y, &window_x, &window_y, &mask);
    while (mask & Button1Mask) {
        usleep(10000);
        XQueryPointer(display, root, &root, &child, &x, &y, &window_x, &window_y, &mask);
        XMoveWindow(display, top, start_x + x - pointer_x, start_y + y - pointer_y);
        XFlush(display);
    }
}

intptr_t SendMessage(intptr_t hwnd, int message, intptr_t wparam, intptr_t lparam)
{
    Display *display;
    if (hwnd == 0)
        return 0;
    display = XOpenDisplay(NULL);
    if (display == NULL)
        return 0;
    if (message == WM_NCLBUTTONDOWN && (int)wparam == HTCAPTION)
        move_window(display, (Window)hwnd);
    else
        post(display, (Window)hwnd, message, wparam, lparam);
    XCloseDisplay(display);
    return 0;
}
