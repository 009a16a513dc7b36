/*
 * Stand-in for the Windows API SendMessage of user32.dll, which CodeRichTextBox and
 * EnglishRichTextBox call through DllImport("user32") with WM_SETREDRAW to hold back the
 * painting of their rich text box while they recolour or replace text.
 * Mono has no user32 off Windows; it looks for libuser32.so beside the exe, which this file
 * becomes (SmileBook.csproj builds it with gcc when not on Windows).
 * Mono's rich text box paints through its own driver, which has no redraw switch to turn, so
 * the message is answered as Windows answers WM_SETREDRAW: 0, "processed".
 */
#include <stdint.h>

int SendMessage(void *hwnd, int32_t wMsg, int32_t wParam, void *lParam)
{
    (void)hwnd;
    (void)wMsg;
    (void)wParam;
    (void)lParam;
    return 0;
}
