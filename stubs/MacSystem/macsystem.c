/* Stand-in for the macOS system libraries that the client calls directly (libSystem's sysctlbyname,
   IOKit's registry of devices, CoreFoundation's type calls), as one native library libmacsystem.so;
   the client's config maps the library paths to it (Mono dllmap). sysctlbyname answers the names
   the client reads from this machine: machdep.cpu.brand_string (/proc/cpuinfo "model name"),
   hw.memsize (/proc/meminfo MemTotal, bytes, 8 bytes) and hw.model (the DMI product name, else the machine type); an unknown name
   gives ENOENT and a length of 0. The
   device registry holds no devices: a matching finds no services. */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/utsname.h>

static int read_field(const char *file, const char *key, char *out, size_t size)
{
    char line[512];
    FILE *f = fopen(file, "r");
    if (!f)
        return -1;
    while (fgets(line, sizeof line, f)) {
        if (key == NULL || strncmp(line, key, strlen(key)) == 0) {
            char *value = key == NULL ? line : strchr(line, ':');
            if (value == NULL)
                continue;
            if (key != NULL)
                value++;
            while (*value == ' ' || *value == '\t')
                value++;
            value[strcspn(value, "\n")] = 0;
            snprintf(out, size, "%s", value);
            fclose(f);
            return 0;
        }
    }
    fclose(f);
    return -1;
}

int sysctlbyname(const char *name, void *oldp, size_t *oldlenp, void *newp, size_t newlen)
{
    char text[512];
    const void *value;
    size_t length;
    int64_t memsize;
    if (strcmp(name, "machdep.cpu.brand_string") == 0 && read_field("/proc/cpuinfo", "model name", text, sizeof text) == 0) {
        value = text;
        length = strlen(text) + 1;
    } else if (strcmp(name, "hw.model") == 0) {
        struct utsname machine;
        if (read_field("/sys/class/dmi/id/product_name", NULL, text, sizeof text) != 0 && uname(&machine) == 0)
            snprintf(text, sizeof text, "%s", machine.machine);
        value = text;
        length = strlen(text) + 1;
    } else if (strcmp(name, "hw.memsize") == 0 && read_field("/proc/meminfo", "MemTotal", text, sizeof text) == 0) {
        memsize = (int64_t)strtoll(text, NULL, 10) * 1024;
        value = &memsize;
        length = sizeof memsize;
    } else {
        *oldlenp = 0;
        errno = ENOENT;
        return -1;
    }
    if (oldp != NULL) {
        if (*oldlenp < length) {
            errno = ENOMEM;
            return -1;
        }
        memcpy(oldp, value, length);
    }
    *oldlenp = length;
    return 0;
}

void *IOServiceMatching(const char *name) { return NULL; }
int IOServiceGetMatchingServices(void *masterPort, void *matching, void **existing) { *existing = NULL; return 0x2c0; /* no such device */ }
void *IOIteratorNext(void *iterator) { return NULL; }
int IOObjectRelease(void *object) { return 0; }
int IORegistryEntryCreateCFProperties(void *entry, void **properties, void *allocator, int options) { *properties = NULL; return 0x2c0; }
long CFDataGetTypeID(void) { return 20; }
long CFGetTypeID(void *object) { return 0; }
void *CFDictionaryGetValue(void *dictionary, void *key) { return NULL; }
void CFRelease(void *object) { }
