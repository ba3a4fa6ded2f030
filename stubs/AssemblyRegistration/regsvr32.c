/* Stand-in for regsvr32.exe, the Windows system folder's program that registers a COM server (absent here): it loads
   the library and calls its DllRegisterServer, or with /u its DllUnregisterServer; /s (no message) is taken. The exit
   code tells the outcome, as regsvr32's does: 0 done, 3 the library does not load, 4 it lacks the entry point, 5 the
   entry point failed. Built with gcc into regsvr32.exe beside its callers (075 runs it from the system folder, which
   is empty under Mono: the current folder, else PATH). */
#include <dlfcn.h>
#include <stdio.h>
#include <strings.h>

int main(int argc, char **argv)
{
    const char *library = NULL, *entry = "DllRegisterServer";
    int (*call)(void);
    int i, silent = 0, result;
    void *handle;

    for (i = 1; i < argc; i++) {
        if (strcasecmp(argv[i], "/u") == 0)
            entry = "DllUnregisterServer";
        else if (strcasecmp(argv[i], "/s") == 0)
            silent = 1;
        else
            library = argv[i];
    }
    if (library == NULL) {
        fprintf(stderr, "usage: regsvr32 [/u] [/s] library\n");
        return 1;
    }
    handle = dlopen(library, RTLD_NOW | RTLD_LOCAL);
    if (handle == NULL) {
        fprintf(stderr, "regsvr32: %s\n", dlerror());
        return 3;
    }
    *(void **)&call = dlsym(handle, entry);
    if (call == NULL) {
        fprintf(stderr, "regsvr32: %s was not found in %s\n", entry, library);
        return 4;
    }
    result = call();
    if (result < 0) {
        fprintf(stderr, "regsvr32: %s in %s failed: 0x%08x\n", entry, library, (unsigned)result);
        return 5;
    }
    if (!silent)
        printf("%s in %s succeeded.\n", entry, library);
    return 0;
}
