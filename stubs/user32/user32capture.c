/*
 * Stand-in for the Windows functions SetCapture and ReleaseCapture (user32.dll), built as
 * libuser32capture.so. clsImgAggrPrj.dll.config sends only these two imports of the library
 * here (clsGuiUtil.movePanel), so that user32's SendMessage stays with Mono's own answer.
 * Off Windows no window holds a system mouse capture: SetCapture reports no previous
 * capture window, ReleaseCapture reports success.
 */
#include <stdint.h>

int SetCapture(void *hWnd)
{
    (void)hWnd;
    return 0;
}

int ReleaseCapture(void)
{
    return 1;
}
