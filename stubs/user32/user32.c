/* Stand-in for the few Windows user32 calls the program makes (FindWindow, ShowWindow,
   SetForegroundWindow, SendMessage, ChangeWindowMessageFilterEx), which Mono on Linux lacks.
   Built by stubs/native.targets into libuser32stub.so and mapped from "user32.dll" with Mono's
   dllmap. Each returns what Windows returns on a desktop where no other instance of the program
   runs: no window is found, a message sent goes unanswered, a message filter change succeeds. */
#include <stdint.h>

void *FindWindow(const void *className, const void *windowName) { return 0; }
int ShowWindow(void *hWnd, int cmdShow) { return 0; }
int SetForegroundWindow(void *hWnd) { return 0; }
intptr_t SendMessage(void *hWnd, unsigned int msg, intptr_t wParam, intptr_t lParam) { return 0; }
int ChangeWindowMessageFilterEx(void *hWnd, unsigned int msg, unsigned int action, void *changeFilterStruct) { return 1; }
