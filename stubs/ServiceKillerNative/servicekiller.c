/*
 * Stand-in for the product's native ServiceKiller.dll / ServiceKiller64.dll (mapped by Mono's dllmap in
 * 087_HotFix.dll.config), over the service control manager stand-in in stubs/ServiceControl: a running
 * service's host writes "<pid> <status>" to <temp>/ServiceControl/<name, lower case>.state.
 *   GetServicePID(name): the host's pid, 0 when the service is not running.
 *   KillService(name): kills the host, waits up to 10 s for it to go and removes its state file;
 *   0 on success (also when nothing runs), else the error number.
 * Names come in as UTF-16 (CharSet.Unicode); ASCII is kept, anything else becomes '?'.
 */
#include <ctype.h>
#include <errno.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static void state_file(const uint16_t *name, char *path, size_t size)
{
    const char *tmp = getenv("TMPDIR");
    size_t len = (size_t)snprintf(path, size, "%s/ServiceControl/", tmp && *tmp ? tmp : "/tmp");
    for (; *name && len < size - 7; name++)
        path[len++] = *name < 0x80 ? (char)tolower(*name) : '?';
    snprintf(path + len, size - len, ".state");
}

static int alive(int pid)
{
    return pid > 0 && (kill(pid, 0) == 0 || errno == EPERM);
}

int GetServicePID(const uint16_t *name)
{
    char path[4096];
    int pid = 0;
    FILE *f;
    state_file(name, path, sizeof path);
    if ((f = fopen(path, "r")) != NULL) {
        if (fscanf(f, "%d", &pid) != 1)
            pid = 0;
        fclose(f);
    }
    return alive(pid) ? pid : 0;
}

unsigned KillService(const uint16_t *name)
{
    char path[4096];
    int pid = GetServicePID(name);
    state_file(name, path, sizeof path);
    if (pid > 0) {
        if (kill(pid, SIGKILL) != 0)
            return errno == EPERM ? 5 /* ERROR_ACCESS_DENIED */ : (unsigned)errno;
        for (int i = 0; i < 100 && alive(pid); i++)
            usleep(100000);
        if (alive(pid))
            return 1053; /* ERROR_SERVICE_REQUEST_TIMEOUT */
    }
    unlink(path);
    return 0;
}
