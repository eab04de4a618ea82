/* Stand-in for the Windows spooler (winspool.drv), a device this machine does not have: Mono
   loads it as libwinspool.Drv.so for RawPrinterHelper's imports. Each print job's bytes are
   written unchanged to a file in the folder named by WINSPOOL_JOBS (/tmp when unset), named
   after the process, a job number and the document's name. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

typedef struct { const uint16_t *pDocName, *pOutputFile, *pDataType; } DOCINFOW;
typedef struct { FILE *job; } PRINTER;

static int jobs = 0;

int OpenPrinterW(const uint16_t *name, PRINTER **printer, void *defaults)
{
    *printer = calloc(1, sizeof(PRINTER));
    return *printer != NULL;
}

int ClosePrinter(PRINTER *printer)
{
    free(printer);
    return 1;
}

int StartDocPrinterW(PRINTER *printer, int level, const DOCINFOW *info)
{
    char name[200], path[4096];
    const char *dir = getenv("WINSPOOL_JOBS");
    int i = 0;
    for (const uint16_t *c = info->pDocName; c && *c && i < (int)sizeof name - 1; c++)
        name[i++] = (*c < 128 && *c != '/') ? (char)*c : '_';
    name[i] = 0;
    snprintf(path, sizeof path, "%s/job-%d-%d-%s", dir ? dir : "/tmp", (int)getpid(), ++jobs, name);
    printer->job = fopen(path, "wb");
    return printer->job != NULL;
}

int EndDocPrinter(PRINTER *printer)
{
    int ok = fclose(printer->job) == 0;
    printer->job = NULL;
    return ok;
}

int StartPagePrinter(PRINTER *printer) { return printer->job != NULL; }
int EndPagePrinter(PRINTER *printer) { return printer->job != NULL; }

int WritePrinter(PRINTER *printer, const void *bytes, int count, int *written)
{
    *written = (int)fwrite(bytes, 1, (size_t)count, printer->job);
    return *written == count;
}
