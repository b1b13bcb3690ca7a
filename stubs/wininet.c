/* Stand-in for Windows' wininet.dll: InternetSetCookie appends "URL name=data" to the file named by WININET_COOKIES. */
#include <stdio.h>
#include <stdlib.h>

int InternetSetCookie(const char *url, const char *name, const char *data)
{
    const char *path = getenv("WININET_COOKIES");
    FILE *file;
    int written;
    if (!url || !data)
        return 0;
    file = fopen(path ? path : "cookies.txt", "a");
    if (!file)
        return 0;
    written = name ? fprintf(file, "%s %s=%s\n", url, name, data) : fprintf(file, "%s %s\n", url, data);
    return fclose(file) == 0 && written > 0;
}
