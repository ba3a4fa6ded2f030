/*
 * Stand-in for the product's RPCProxyCaller.dll, through which a setup extension running out of
 * the installer's process talks to the installer session: mapped by Mono's dllmap
 * (<assembly>.dll.config: RPCProxyCaller.dll -> libRPCProxyCaller-standin.so). Here the session is
 * in the same process: the calls are handed to the Windows Installer stand-in
 * (libmsi-standin.so beside this library) as MsiProcessMessage does them.
 * - WriteLog(handle, line): an INFO message with the line (UTF-16) as its template.
 * - MessageBoxShow(handle, message, flags, &result): a USER message with the message box style in
 *   flags (the message comes as UTF-8, Mono's CharSet.Auto); result is the session's answer.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t WCHAR;
#define INSTALLMESSAGE_USER 0x03000000
#define INSTALLMESSAGE_INFO 0x04000000

static struct {
    uintptr_t (*create_record)(unsigned);
    unsigned (*set_string)(uintptr_t, unsigned, const WCHAR *);
    int (*process_message)(uintptr_t, int, uintptr_t);
    unsigned (*close_handle)(uintptr_t);
} msi;

static int load_msi(void)
{
    static int state;
    Dl_info self;
    if (state == 0 && dladdr((void *)load_msi, &self) && self.dli_fname) {
        char path[4096];
        void *h;
        const char *slash = strrchr(self.dli_fname, '/');
        size_t dir = slash ? (size_t)(slash - self.dli_fname + 1) : 0;
        state = -1;
        if (dir + sizeof "libmsi-standin.so" <= sizeof path) {
            memcpy(path, self.dli_fname, dir);
            strcpy(path + dir, "libmsi-standin.so");
            if ((h = dlopen(path, RTLD_NOW)) != NULL
                && (*(void **)&msi.create_record = dlsym(h, "MsiCreateRecord")) != NULL
                && (*(void **)&msi.set_string = dlsym(h, "MsiRecordSetStringW")) != NULL
                && (*(void **)&msi.process_message = dlsym(h, "MsiProcessMessage")) != NULL
                && (*(void **)&msi.close_handle = dlsym(h, "MsiCloseHandle")) != NULL)
                state = 1;
        }
    }
    return state;
}

static int send(uint32_t handle, int type, const WCHAR *text)
{
    uintptr_t record;
    int result;
    if (load_msi() < 0 || (record = msi.create_record(1)) == 0)
        return -1;
    msi.set_string(record, 0, text);
    result = msi.process_message(handle, type, record);
    msi.close_handle(record);
    return result;
}

uint32_t WriteLog(uint32_t handle, const WCHAR *line)
{
    return send(handle, INSTALLMESSAGE_INFO, line) < 0 ? 1 : 0;
}

uint32_t MessageBoxShow(uint32_t handle, const char *message, uint64_t flags, int64_t *result)
{
    const unsigned char *p = (const unsigned char *)message;
    WCHAR *text = calloc(strlen(message) + 1, sizeof(WCHAR));
    size_t n = 0;
    int answer;
    while (*p) {
        uint32_t c = *p++;
        if (c >= 0xE0) { c = (c & 0x0F) << 12; c |= (*p++ & 0x3F) << 6; c |= *p++ & 0x3F; }
        else if (c >= 0xC0) { c = (c & 0x1F) << 6; c |= *p++ & 0x3F; }
        text[n++] = (WCHAR)c;
    }
    answer = send(handle, INSTALLMESSAGE_USER | (int)(flags & 0xFFFFFF), text);
    free(text);
    *result = answer < 0 ? 0 : answer;
    return answer < 0 ? 1 : 0;
}
