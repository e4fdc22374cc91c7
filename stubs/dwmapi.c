/*
 * Stand-in for dwmapi.dll, the Desktop Window Manager, which only Windows has. It serves the two
 * exports that DwmInterop imports by ordinal: #127 reads the window-frame colorization and #131
 * applies it. The Makefile gives QueryFrame and ApplyFrame those names. The colorization, the
 * seven fields of DwmInterop.ColorizationData in order, is kept in a text file whose path comes
 * from DWM_STANDIN_FILE at each call (default: dwm-standin.txt in the current directory).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define FIELDS 7

static const char *standin_file(void)
{
    const char *path = getenv("DWM_STANDIN_FILE");
    return path != NULL && *path != '\0' ? path : "dwm-standin.txt";
}

/* Reads the kept colorization. All fields are zero when the file is absent. */
int QueryFrame(unsigned int *data)
{
    FILE *file = fopen(standin_file(), "r");
    memset(data, 0, FIELDS * sizeof *data);
    if (file == NULL)
        return 0;
    for (int i = 0; i < FIELDS && fscanf(file, "%u", &data[i]) == 1; i++)
        ;
    fclose(file);
    return 0;
}

/* Keeps the colorization that it is given. The second argument is the caller's toggle. */
int ApplyFrame(const unsigned int *data, int toggle)
{
    (void)toggle;
    FILE *file = fopen(standin_file(), "w");
    if (file == NULL)
        return 1;
    for (int i = 0; i < FIELDS; i++)
        fprintf(file, "%u\n", data[i]);
    fclose(file);
    return 0;
}
