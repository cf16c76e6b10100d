/*
 * Stand-in for the Windows spooler functions that JallaVo's PrinterSettingsEx calls (winspool.drv,
 * and GetLastError/SetLastError of kernel32.dll): OpenPrinterA, ClosePrinter, GetPrinterA and
 * SetPrinter at level 9 (the per-user DEVMODE), DocumentPropertiesA and SetDefaultPrinter.
 * It keeps each printer's per-user DEVMODE in memory for the life of the process, so settings
 * applied to a printer read back until they are restored. Printers are the CUPS destinations.
 * The default printer is set for this process only (the PRINTER variable, which CUPS reads).
 * With WINSPOOL_TRACE set, each settings change is written to stderr.
 * Built into libwinspool.so by Printing.Stubs.csproj; JallaVo.exe.config maps the DLLs to it.
 */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct {
    char dmDeviceName[32];
    short dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
    int dmFields;
    short dmOrientation, dmPaperSize, dmPaperLength, dmPaperWidth, dmScale, dmCopies,
          dmDefaultSource, dmPrintQuality, dmColor, dmDuplex, dmYResolution, dmTTOption, dmCollate;
    char dmFormName[32];
    short dmLogPixels;
    int rest[13];
} DEVMODEA;

typedef struct printer {
    char name[256];
    DEVMODEA *user_devmode;
    struct printer *next;
} printer;

/* libcups */
void *cupsGetNamedDest(void *http, const char *name, const char *instance);
void cupsFreeDests(int num_dests, void *dests);

#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_INVALID_LEVEL 124
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PRINTER_NAME 1801
#define DM_OUT_BUFFER 2
#define DM_IN_BUFFER 8

static printer *printers;
static __thread int last_error;

int GetLastError(void) { return last_error; }
void SetLastError(unsigned int code) { last_error = (int)code; }

static int fail(int code)
{
    last_error = code;
    errno = code;
    return 0;
}

static int devmode_size(const DEVMODEA *dm) { return dm->dmSize + dm->dmDriverExtra; }

static void trace(const char *what, const printer *p, const DEVMODEA *dm)
{
    if (!getenv("WINSPOOL_TRACE")) return;
    if (dm)
        fprintf(stderr, "winspool: %s %s: orientation %d, paper %d, source %d, copies %d\n",
                what, p->name, dm->dmOrientation, dm->dmPaperSize, dm->dmDefaultSource, dm->dmCopies);
    else
        fprintf(stderr, "winspool: %s %s\n", what, p->name);
}

static int printer_exists(const char *name)
{
    void *dest = name && *name ? cupsGetNamedDest(NULL, name, NULL) : NULL;
    if (dest) cupsFreeDests(1, dest);
    return dest != NULL;
}

/* The driver's defaults: A4, portrait, automatic tray, one copy. */
static void default_devmode(const printer *p, DEVMODEA *dm)
{
    memset(dm, 0, sizeof *dm);
    snprintf(dm->dmDeviceName, sizeof dm->dmDeviceName, "%s", p->name);
    dm->dmSpecVersion = 0x401;
    dm->dmSize = sizeof *dm;
    dm->dmFields = 0x1 | 0x2 | 0x100 | 0x200 | 0x10000;
    dm->dmOrientation = 1;
    dm->dmPaperSize = 9;
    dm->dmDefaultSource = 7;
    dm->dmCopies = 1;
    dm->dmScale = 100;
    strcpy(dm->dmFormName, "A4");
}

int OpenPrinterA(const char *name, printer **handle, void *defaults)
{
    printer *p;
    *handle = NULL;
    if (!printer_exists(name)) return fail(ERROR_INVALID_PRINTER_NAME);
    for (p = printers; p && strcmp(p->name, name) != 0; p = p->next);
    if (!p) {
        p = calloc(1, sizeof *p);
        strncpy(p->name, name, sizeof p->name - 1);
        p->next = printers;
        printers = p;
    }
    *handle = p;
    return 1;
}

int ClosePrinter(printer *p) { return p ? 1 : fail(ERROR_INVALID_HANDLE); }

/* Level 9: a PRINTER_INFO_9 (one pointer to the per-user DEVMODE, or NULL), the DEVMODE behind it. */
int GetPrinterA(printer *p, int level, unsigned char *buf, int size, int *needed)
{
    if (!p) return fail(ERROR_INVALID_HANDLE);
    if (level != 9) return fail(ERROR_INVALID_LEVEL);
    *needed = sizeof(void *) + (p->user_devmode ? devmode_size(p->user_devmode) : 0);
    if (!buf || size < *needed) return fail(ERROR_INSUFFICIENT_BUFFER);
    if (p->user_devmode) {
        memcpy(buf + sizeof(void *), p->user_devmode, devmode_size(p->user_devmode));
        *(void **)buf = buf + sizeof(void *);
    } else {
        *(void **)buf = NULL;
    }
    return 1;
}

int SetPrinter(printer *p, int level, void **info, int command)
{
    if (!p) return fail(ERROR_INVALID_HANDLE);
    if (level != 9) return fail(ERROR_INVALID_LEVEL);
    free(p->user_devmode);
    p->user_devmode = NULL;
    if (info && *info) {
        DEVMODEA *dm = *info;
        p->user_devmode = malloc(devmode_size(dm));
        memcpy(p->user_devmode, dm, devmode_size(dm));
    }
    trace("settings of", p, p->user_devmode);
    return 1;
}

/* Mode 0: the DEVMODE's size; DM_OUT_BUFFER: the defaults, with the given DEVMODE's fields on DM_IN_BUFFER. */
int DocumentPropertiesA(void *hwnd, printer *p, const char *name, DEVMODEA *out, DEVMODEA *in, int mode)
{
    DEVMODEA dm;
    if (!p) {
        fail(ERROR_INVALID_HANDLE);
        return -1;
    }
    if (mode == 0) return sizeof dm;
    default_devmode(p, &dm);
    if ((mode & DM_IN_BUFFER) && in) {
        if (in->dmFields & 0x1) dm.dmOrientation = in->dmOrientation;
        if (in->dmFields & 0x2) dm.dmPaperSize = in->dmPaperSize;
        if (in->dmFields & 0x100) dm.dmCopies = in->dmCopies;
        if (in->dmFields & 0x200) dm.dmDefaultSource = in->dmDefaultSource;
    }
    if ((mode & DM_OUT_BUFFER) && out) memcpy(out, &dm, sizeof dm);
    return 1;
}

int SetDefaultPrinter(const char *name)
{
    printer p;
    if (!printer_exists(name)) return fail(ERROR_INVALID_PRINTER_NAME);
    setenv("PRINTER", name, 1);
    strncpy(p.name, name, sizeof p.name - 1);
    p.name[sizeof p.name - 1] = 0;
    trace("default printer", &p, NULL);
    return 1;
}
