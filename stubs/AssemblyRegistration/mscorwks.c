/*
 * Stand-in for the runtime's assembly cache entry point (mscorwks.dll CreateAssemblyCache), mapped by
 * Mono's dllmap (<assembly>.dll.config: mscorwks.dll -> libmscorwks-standin.so). The cache object it
 * hands out is a native COM object (IAssemblyCache vtable) whose install and uninstall calls hand on
 * to Mono's own global assembly cache through gacutil. When MONO_GAC_PREFIX is set, its first entry is
 * the cache used (<prefix>/lib/mono/gac), as Mono resolves from it.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t WCHAR;
typedef int32_t HRESULT;
#define S_OK 0
#define E_FAIL ((HRESULT)0x80004005)
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_POINTER ((HRESULT)0x80004003)
#define DISPOSITION_UNINSTALLED 1
#define DISPOSITION_ALREADY_UNINSTALLED 3

typedef struct AssemblyCache AssemblyCache;
typedef struct {
    HRESULT (*QueryInterface)(AssemblyCache *, const void *, void **);
    uint32_t (*AddRef)(AssemblyCache *);
    uint32_t (*Release)(AssemblyCache *);
    HRESULT (*UninstallAssembly)(AssemblyCache *, uint32_t, const WCHAR *, void *, uint32_t *);
    HRESULT (*QueryAssemblyInfo)(AssemblyCache *, uint32_t, const WCHAR *, void *);
    HRESULT (*CreateAssemblyCacheItem)(AssemblyCache *);
    HRESULT (*CreateAssemblyScavenger)(AssemblyCache *, void **);
    HRESULT (*InstallAssembly)(AssemblyCache *, uint32_t, const WCHAR *, void *);
} AssemblyCacheVtbl;
struct AssemblyCache {
    const AssemblyCacheVtbl *vtbl;
    uint32_t refs;
};

/* ASCII and Latin-1 names and paths only; anything else becomes '?'. */
static char *narrow(const WCHAR *s)
{
    size_t n = 0;
    char *out;
    while (s[n])
        n++;
    out = malloc(n + 1);
    for (size_t i = 0; i <= n; i++)
        out[i] = s[i] < 0x80 ? (char)s[i] : '?';
    return out;
}

/* Runs gacutil with the action and its argument, returns its exit code and the number that follows
   "uninstalled = " in its output (or -1). */
static int gacutil(const char *action, const char *argument, int *uninstalled)
{
    char command[8192], line[1024];
    const char *prefix = getenv("MONO_GAC_PREFIX");
    char gacdir[4096] = "";
    FILE *p;
    size_t len = 0;
    int rc;
    if (prefix != NULL && *prefix) {
        size_t n = strcspn(prefix, ":");
        snprintf(gacdir, sizeof gacdir, " -gacdir '%.*s/lib'", (int)n, prefix);
    }
    len = (size_t)snprintf(command, sizeof command, "gacutil %s '", action);
    for (const char *c = argument; *c && len < sizeof command - 8; c++)
        len += (size_t)(*c == '\'' ? snprintf(command + len, sizeof command - len, "'\\''") : snprintf(command + len, sizeof command - len, "%c", *c));
    snprintf(command + len, sizeof command - len, "'%s 2>&1", gacdir);
    *uninstalled = -1;
    if ((p = popen(command, "r")) == NULL)
        return -1;
    while (fgets(line, sizeof line, p)) {
        const char *found = strstr(line, "uninstalled = ");
        if (found)
            *uninstalled = atoi(found + strlen("uninstalled = "));
    }
    rc = pclose(p);
    return rc;
}

static HRESULT QueryInterface(AssemblyCache *self, const void *iid, void **object)
{
    (void)iid;
    if (object == NULL)
        return E_POINTER;
    self->refs++;
    *object = self;
    return S_OK;
}

static uint32_t AddRef(AssemblyCache *self)
{
    return ++self->refs;
}

static uint32_t Release(AssemblyCache *self)
{
    uint32_t refs = --self->refs;
    if (refs == 0)
        free(self);
    return refs;
}

static HRESULT UninstallAssembly(AssemblyCache *self, uint32_t flags, const WCHAR *name, void *reserved, uint32_t *disposition)
{
    char *n;
    int uninstalled, rc;
    (void)self; (void)flags; (void)reserved;
    if (name == NULL)
        return E_POINTER;
    n = narrow(name);
    rc = gacutil("-u", n, &uninstalled);
    free(n);
    if (rc != 0 || uninstalled < 0)
        return E_FAIL;
    if (disposition != NULL)
        *disposition = uninstalled > 0 ? DISPOSITION_UNINSTALLED : DISPOSITION_ALREADY_UNINSTALLED;
    return S_OK;
}

static HRESULT QueryAssemblyInfo(AssemblyCache *self, uint32_t flags, const WCHAR *name, void *info)
{
    (void)self; (void)flags; (void)name; (void)info;
    return E_NOTIMPL;
}

static HRESULT CreateAssemblyCacheItem(AssemblyCache *self)
{
    (void)self;
    return E_NOTIMPL;
}

static HRESULT CreateAssemblyScavenger(AssemblyCache *self, void **scavenger)
{
    (void)self; (void)scavenger;
    return E_NOTIMPL;
}

/* gacutil always replaces the cached copy, which is what both refresh flags ask for. */
static HRESULT InstallAssembly(AssemblyCache *self, uint32_t flags, const WCHAR *path, void *reserved)
{
    char *p;
    int unused, rc;
    (void)self; (void)flags; (void)reserved;
    if (path == NULL)
        return E_POINTER;
    p = narrow(path);
    rc = gacutil("-i", p, &unused);
    free(p);
    return rc == 0 ? S_OK : E_FAIL;
}

static const AssemblyCacheVtbl vtbl = {
    QueryInterface, AddRef, Release, UninstallAssembly, QueryAssemblyInfo,
    CreateAssemblyCacheItem, CreateAssemblyScavenger, InstallAssembly
};

HRESULT CreateAssemblyCache(AssemblyCache **cache, int32_t reserved)
{
    AssemblyCache *self;
    (void)reserved;
    if (cache == NULL)
        return E_POINTER;
    self = malloc(sizeof *self);
    self->vtbl = &vtbl;
    self->refs = 1;
    *cache = self;
    return S_OK;
}
