/* Stand-in for the few Windows user32 calls the program makes (FindWindow, ShowWindow,
   SetForegroundWindow, SendMessage, ChangeWindowMessageFilterEx), which Mono on Linux lacks.
   Built by stubs/native.targets into libuser32stub.so and mapped from "user32.dll" with Mono's
   dllmap. They work on the X server the program's windows are on:
   - ChangeWindowMessageFilterEx (Allow) marks the window's top-level X window with its handle and
     listens on it for WM_COPYDATA blocks; each block is copied into this process and posted to
     the window as Mono's message loop takes posted messages (a _SWF_PostMessageAtom client
     message), so WndProc gets it with a COPYDATASTRUCT in its own memory. The X protocol carries
     32-bit values, so the copies go in memory mapped below 4 GiB; they are kept.
   - FindWindow finds a top-level window by its title and returns the handle it was marked with.
   - SendMessage(WM_COPYDATA) hands the block over as a property of that window and returns once
     the receiving process has taken it; to a window that does not listen it sends nothing.
   - ShowWindow and SetForegroundWindow map, raise and focus the top-level window. */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <pthread.h>
#include <sys/mman.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define WM_COPYDATA 0x4A
typedef struct { intptr_t dwData; int cbData; void *lpData; } COPYDATASTRUCT;

static Display *dpy;
static Atom hwndAtom, dataAtom, postAtom;
static pthread_once_t once = PTHREAD_ONCE_INIT;
static XErrorHandler nextHandler;

/* Errors of this stand-in's own connection (a window gone meanwhile) are ignored. */
static int onError(Display *d, XErrorEvent *e) { return d == dpy ? 0 : nextHandler(d, e); }

static void open_display(void)
{
    dpy = XOpenDisplay(NULL);
    if (!dpy)
        return;
    nextHandler = XSetErrorHandler(onError);
    hwndAtom = XInternAtom(dpy, "_USER32_HWND", False);
    dataAtom = XInternAtom(dpy, "_USER32_COPYDATA", False);
    postAtom = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
}

static int connected(void) { pthread_once(&once, open_display); return dpy != NULL; }

static Window top_level(Window w)
{
    Window root, parent, *children;
    unsigned int n;
    while (XQueryTree(dpy, w, &root, &parent, &children, &n))
    {
        if (children)
            XFree(children);
        if (parent == root || parent == 0)
            break;
        w = parent;
    }
    return w;
}

/* The handle a window was marked with, or 0. */
static Window marked(Window w)
{
    Atom type; int format; unsigned long n, after; unsigned char *data = NULL;
    Window h = 0;
    if (XGetWindowProperty(dpy, w, hwndAtom, 0, 1, False, XA_WINDOW, &type, &format, &n, &after, &data) == Success && data && n == 1)
        h = *(Window *)data;
    if (data)
        XFree(data);
    return h;
}

/* Memory below 4 GiB, as a client message carries a pointer in 32 bits. */
static void *low_alloc(size_t size)
{
    static char *arena;
    static size_t used;
    const size_t arenaSize = 1 << 20;
    for (uintptr_t a = 0x10000000; !arena && a < 0xF0000000; a += 0x10000000)
    {
        void *p = mmap((void *)a, arenaSize, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
        if (p == (void *)a)
            arena = p;
        else if (p != MAP_FAILED)
            munmap(p, arenaSize);
    }
    size = (size + 15) & ~(size_t)15;
    if (!arena || used + size > arenaSize)
        return NULL;
    used += size;
    return arena + used - size;
}

static void *listen_for_blocks(void *unused)
{
    XEvent ev;
    for (;;)
    {
        XNextEvent(dpy, &ev);
        if (ev.type != PropertyNotify || ev.xproperty.atom != dataAtom || ev.xproperty.state != PropertyNewValue)
            continue;
        Atom type; int format; unsigned long n, after; unsigned char *data = NULL;
        if (XGetWindowProperty(dpy, ev.xproperty.window, dataAtom, 0, 1 << 20, True, XA_STRING, &type, &format, &n, &after, &data) == Success && data && n >= 2 * sizeof(long))
        {
            long *head = (long *)data;
            COPYDATASTRUCT *cds = low_alloc(sizeof(COPYDATASTRUCT) + n);
            if (!cds)
            {
                XFree(data);
                continue;
            }
            cds->dwData = head[1];
            cds->cbData = (int)(n - 2 * sizeof(long));
            cds->lpData = memcpy(cds + 1, head + 2, cds->cbData);
            XEvent post = { 0 };
            post.xclient.type = ClientMessage;
            post.xclient.window = ev.xproperty.window;
            post.xclient.message_type = postAtom;
            post.xclient.format = 32;
            post.xclient.data.l[0] = (long)ev.xproperty.window;
            post.xclient.data.l[1] = head[0];
            post.xclient.data.l[3] = (long)cds;
            XSendEvent(dpy, ev.xproperty.window, False, NoEventMask, &post);
            XFlush(dpy);
        }
        if (data)
            XFree(data);
    }
    return unused;
}

int ChangeWindowMessageFilterEx(void *hWnd, unsigned int msg, unsigned int action, void *changeFilterStruct)
{
    static pthread_t listener;
    Window w = (Window)hWnd;
    if (action != 1)
        return 1;
    if (!connected())
        return 0;
    XChangeProperty(dpy, top_level(w), hwndAtom, XA_WINDOW, 32, PropModeReplace, (unsigned char *)&w, 1);
    XSelectInput(dpy, w, PropertyChangeMask);
    XFlush(dpy);
    if (!listener)
        pthread_create(&listener, NULL, listen_for_blocks, NULL);
    return 1;
}

static int title_is(Window w, const char *title)
{
    char *name = NULL;
    int same = XFetchName(dpy, w, &name) && name && strcmp(name, title) == 0;
    if (name)
        XFree(name);
    return same;
}

void *FindWindow(const uint16_t *className, const uint16_t *windowName)
{
    char title[512];
    size_t i = 0;
    Window root, parent, *children, found = 0;
    unsigned int n;
    if (!windowName || !connected())
        return 0;
    for (; windowName[i] && i < sizeof title - 1; i++)
        title[i] = windowName[i] < 128 ? (char)windowName[i] : '?';
    title[i] = 0;
    if (!XQueryTree(dpy, DefaultRootWindow(dpy), &root, &parent, &children, &n))
        return 0;
    for (i = 0; i < n && !found; i++)
        if (title_is(children[i], title))
            found = marked(children[i]) ? marked(children[i]) : children[i];
    if (children)
        XFree(children);
    return (void *)found;
}

intptr_t SendMessage(void *hWnd, unsigned int msg, intptr_t wParam, intptr_t lParam)
{
    Window w = (Window)hWnd;
    COPYDATASTRUCT *cds = (COPYDATASTRUCT *)lParam;
    XEvent ev;
    if (msg != WM_COPYDATA || !cds || !connected() || marked(top_level(w)) != w)
        return 0;
    size_t size = 2 * sizeof(long) + cds->cbData;
    long *block = malloc(size);
    block[0] = msg;
    block[1] = (long)cds->dwData;
    memcpy(block + 2, cds->lpData, cds->cbData);
    XSelectInput(dpy, w, PropertyChangeMask);
    XChangeProperty(dpy, w, dataAtom, XA_STRING, 8, PropModeReplace, (unsigned char *)block, (int)size);
    free(block);
    do
        XWindowEvent(dpy, w, PropertyChangeMask, &ev);
    while (ev.xproperty.atom != dataAtom || ev.xproperty.state != PropertyDelete);
    XSelectInput(dpy, w, NoEventMask);
    return 1;
}

int ShowWindow(void *hWnd, int cmdShow)
{
    if (!hWnd || !connected())
        return 0;
    XMapRaised(dpy, top_level((Window)hWnd));
    XFlush(dpy);
    return 1;
}

int SetForegroundWindow(void *hWnd)
{
    if (!hWnd || !connected())
        return 0;
    XRaiseWindow(dpy, top_level((Window)hWnd));
    XSetInputFocus(dpy, (Window)hWnd, RevertToParent, CurrentTime);
    XFlush(dpy);
    return 1;
}
