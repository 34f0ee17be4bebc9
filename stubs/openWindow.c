/* Stand-in for openWindow, the hosting web page's function that TakeScreenshot binds through
   DllImport("__Internal"): it prints the URL that the page would open. */
#include <stdio.h>

void openWindow(const char *url)
{
    printf("openWindow: %s\n", url);
    fflush(stdout);
}
