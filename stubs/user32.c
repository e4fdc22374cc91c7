/*
 * Stand-in for user32.dll's SendMessage, for both signatures that the program declares. Mono's
 * Windows Forms have no native Windows messages, so it does nothing and returns 0.
 */
#include <stdint.h>

intptr_t SendMessage(void *window, int message, intptr_t wParam, intptr_t lParam)
{
    (void)window;
    (void)message;
    (void)wParam;
    (void)lParam;
    return 0;
}
