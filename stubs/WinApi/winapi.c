/* Stand-in for the Windows system DLLs (kernel32 ...), which do not exist here: the functions that the parts
   call, as one native library libwinapi.so. A part's config maps the DLL names to it with Mono's dllmap.
   kernel32: GetPrivateProfileString, WritePrivateProfileString (INI files; '\' in paths is taken as '/'): strings
   in UTF-8, as Mono marshals CharSet Ansi and Auto; the ...W names take UTF-16, as Mono marshals CharSet.Unicode
   (for CharSet.Unicode Mono looks up the W name first, so such callers reach them without ExactSpelling).
   advapi32: OpenSCManagerW, OpenServiceW, ChangeServiceConfigW, CloseServiceHandle on the service database of
   stubs/ServiceControl (HKLM\SYSTEM\CurrentControlSet\Services\<name> in Mono's registry). Mono keeps its registry
   in the process, so these read and write it through the runtime's own Microsoft.Win32.Registry (the mono program
   exports its embedding functions); strings come in as UTF-16 (CharSet.Unicode). */
#include <errno.h>
#include <pthread.h>
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char **line; int count; int utf16; } lines_t;

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

static char *utf8_of(const unsigned short *w);
static unsigned utf16_of(const unsigned char *s, unsigned n, unsigned short *out, unsigned size);

static void add_line(lines_t *l, const char *text)
{
    l->line = realloc(l->line, (l->count + 1) * sizeof(char *));
    l->line[l->count++] = strdup(text);
}

/* A file that starts with the UTF-16LE mark (as a Unicode writer makes it) is read and written back as UTF-16LE. */
static lines_t read_lines(const char *path)
{
    lines_t l = { NULL, 0, 0 };
    char *p = unix_path(path), buf[65536], *text, *line, *next;
    unsigned short *w;
    long size, i, n;
    FILE *f = fopen(p, "rb");
    free(p);
    if (!f)
        return l;
    if (fgetc(f) == 0xff && fgetc(f) == 0xfe) {
        l.utf16 = 1;
        fseek(f, 0, SEEK_END);
        size = ftell(f) - 2;
        fseek(f, 2, SEEK_SET);
        w = calloc(size / 2 + 1, sizeof(unsigned short));
        n = (long)fread(w, 2, size / 2, f);
        for (i = 0; i < n; i++)
            if (w[i] == 0)
                w[i] = ' ';
        w[n] = 0;
        text = utf8_of(w);
        free(w);
        for (line = text; line; line = next) {
            next = strchr(line, '\n');
            if (next)
                *next++ = 0;
            line[strcspn(line, "\r")] = 0;
            if (next || *line)
                add_line(&l, line);
        }
        free(text);
        fclose(f);
        return l;
    }
    rewind(f);
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        add_line(&l, buf);
    }
    fclose(f);
    return l;
}

static int write_lines(const char *path, lines_t *l)
{
    char *p = unix_path(path);
    FILE *f = fopen(p, "wb");
    unsigned short *w;
    unsigned n;
    size_t len;
    int i;
    free(p);
    if (!f)
        return 0;
    if (l->utf16)
        fwrite("\xff\xfe", 1, 2, f);
    for (i = 0; i < l->count; i++) {
        if (!l->utf16) {
            fprintf(f, "%s\r\n", l->line[i]);
            continue;
        }
        len = strlen(l->line[i]);
        w = malloc((len + 2) * sizeof(unsigned short));
        n = utf16_of((const unsigned char *)l->line[i], len, w, len);
        w[n++] = '\r';
        w[n++] = '\n';
        fwrite(w, 2, n, f);
        free(w);
    }
    fclose(f);
    return 1;
}

static void free_lines(lines_t *l)
{
    int i;
    for (i = 0; i < l->count; i++)
        free(l->line[i]);
    free(l->line);
}

/* Copies s (len bytes, trimmed of surrounding blanks) into *out. */
static void trimmed(const char *s, size_t len, char *out)
{
    while (len && isspace((unsigned char)*s))
        s++, len--;
    while (len && isspace((unsigned char)s[len - 1]))
        len--;
    memcpy(out, s, len);
    out[len] = 0;
}

/* The section name of a "[name]" line in out, or 0 when the line is no section header. */
static int section_of(const char *line, char *out)
{
    char t[65536];
    const char *end;
    trimmed(line, strlen(line), t);
    if (t[0] != '[' || !(end = strchr(t, ']')))
        return 0;
    trimmed(t + 1, end - t - 1, out);
    return 1;
}

/* The key of a "key=value" line in out, the value's start in *value; 0 when the line has no '='. */
static int key_of(const char *line, char *out, const char **value)
{
    const char *eq = strchr(line, '=');
    if (!eq || line[strspn(line, " \t")] == ';')
        return 0;
    trimmed(line, eq - line, out);
    *value = eq + 1;
    return 1;
}

/* First line of the section's body and the line after its end; -1 when the file has no such section. */
static int find_section(lines_t *l, const char *section, int *end)
{
    char name[65536];
    int i, start = -1;
    for (i = 0; i < l->count; i++) {
        if (!section_of(l->line[i], name))
            continue;
        if (start >= 0)
            break;
        if (strcasecmp(name, section) == 0)
            start = i + 1;
    }
    *end = i;
    return start;
}

/* Appends s and its terminating NUL to a list buffer; 0 once the buffer is full. */
static int append(char *buf, unsigned size, unsigned *n, const char *s)
{
    size_t len = strlen(s);
    if (*n + len + 2 > size) {
        size_t room = size - *n > 2 ? size - *n - 2 : 0;
        memcpy(buf + *n, s, room);
        *n += room;
        buf[(*n)++] = 0;
        return 0;
    }
    memcpy(buf + *n, s, len + 1);
    *n += len + 1;
    return 1;
}

static int get_profile_string(const char *section, const char *key, const char *def, char *buf, unsigned size, const char *file)
{
    lines_t l = read_lines(file);
    char name[65536], value[65536];
    const char *v, *found = NULL;
    unsigned n = 0;
    int i, end, start;
    size_t len;
    if (size == 0)
        return 0;
    if (!section || !key) {
        /* The names of all sections, or of all keys in one, each ended by NUL, the list by a second NUL. */
        start = section ? find_section(&l, section, &end) : 0;
        if (!section)
            end = l.count;
        for (i = start < 0 ? end : start; i < end; i++)
            if ((section ? key_of(l.line[i], name, &v) : section_of(l.line[i], name)) && !append(buf, size, &n, name))
                break;
        buf[n] = 0;
        if (size == 1)
            n = 0;
        free_lines(&l);
        return n;
    }
    start = find_section(&l, section, &end);
    for (i = start < 0 ? end : start; i < end && !found; i++)
        if (key_of(l.line[i], name, &v) && strcasecmp(name, key) == 0)
            found = v;
    if (found) {
        trimmed(found, strlen(found), value);
        len = strlen(value);
        if (len >= 2 && (value[0] == '"' || value[0] == '\'') && value[len - 1] == value[0]) {
            memmove(value, value + 1, len - 2);
            value[len - 2] = 0;
        }
    } else {
        def = def ? def : "";
        len = strlen(def);
        while (len && isspace((unsigned char)def[len - 1]))
            len--;
        memcpy(value, def, len);
        value[len] = 0;
    }
    len = strlen(value);
    if (len > size - 1)
        len = size - 1;
    memcpy(buf, value, len);
    buf[len] = 0;
    free_lines(&l);
    return (int)len;
}

static long write_profile_string(const char *section, const char *key, const char *value, const char *file)
{
    lines_t l;
    char name[65536], *line;
    const char *v;
    int i, end, start, last, ok;
    if (!section)
        return 1;
    l = read_lines(file);
    start = find_section(&l, section, &end);
    if (start < 0) {
        if (!key || !value) {
            free_lines(&l);
            return 1;
        }
        l.line = realloc(l.line, (l.count + 1) * sizeof(char *));
        l.line[l.count] = malloc(strlen(section) + 3);
        sprintf(l.line[l.count++], "[%s]", section);
        start = end = l.count;
    }
    if (!key) {
        /* Removes the section, its header included. */
        for (i = start - 1; i < end; i++)
            free(l.line[i]);
        memmove(l.line + start - 1, l.line + end, (l.count - end) * sizeof(char *));
        l.count -= end - start + 1;
    } else {
        line = NULL;
        if (value) {
            line = malloc(strlen(key) + strlen(value) + 2);
            sprintf(line, "%s=%s", key, value);
        }
        for (i = start; i < end; i++)
            if (key_of(l.line[i], name, &v) && strcasecmp(name, key) == 0)
                break;
        if (i < end) {
            free(l.line[i]);
            if (line)
                l.line[i] = line;
            else {
                memmove(l.line + i, l.line + i + 1, (l.count - i - 1) * sizeof(char *));
                l.count--;
            }
        } else if (line) {
            /* A new key goes after the section's last line that is not blank. */
            for (last = end; last > start && l.line[last - 1][strspn(l.line[last - 1], " \t")] == 0; last--)
                ;
            l.line = realloc(l.line, (l.count + 1) * sizeof(char *));
            memmove(l.line + last + 1, l.line + last, (l.count - last) * sizeof(char *));
            l.line[last] = line;
            l.count++;
        }
    }
    ok = write_lines(file, &l);
    free_lines(&l);
    return ok;
}

/* Threads of one process read and rewrite the file one at a time, as the system serializes the profile calls. */
static pthread_mutex_t profile_lock = PTHREAD_MUTEX_INITIALIZER;

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buf, unsigned size, const char *file)
{
    int n;
    pthread_mutex_lock(&profile_lock);
    n = get_profile_string(section, key, def, buf, size, file);
    pthread_mutex_unlock(&profile_lock);
    return n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    long ok;
    pthread_mutex_lock(&profile_lock);
    ok = write_profile_string(section, key, value, file);
    pthread_mutex_unlock(&profile_lock);
    return ok;
}

/* The ...W names take UTF-16 (Mono marshals CharSet.Unicode that way and tries the W name first). */
static char *utf8_of(const unsigned short *w)
{
    size_t n = 0, i;
    char *s, *o;
    unsigned c;
    if (!w)
        return NULL;
    while (w[n])
        n++;
    o = s = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        c = w[i];
        if (c >= 0xd800 && c < 0xdc00 && i + 1 < n && w[i + 1] >= 0xdc00 && w[i + 1] < 0xe000)
            c = 0x10000 + ((c - 0xd800) << 10) + (w[++i] - 0xdc00);
        if (c < 0x80)
            *o++ = c;
        else if (c < 0x800)
            *o++ = 0xc0 | c >> 6, *o++ = 0x80 | (c & 0x3f);
        else if (c < 0x10000)
            *o++ = 0xe0 | c >> 12, *o++ = 0x80 | ((c >> 6) & 0x3f), *o++ = 0x80 | (c & 0x3f);
        else
            *o++ = 0xf0 | c >> 18, *o++ = 0x80 | ((c >> 12) & 0x3f), *o++ = 0x80 | ((c >> 6) & 0x3f), *o++ = 0x80 | (c & 0x3f);
    }
    *o = 0;
    return s;
}

/* Decodes n bytes of UTF-8 (NULs kept) into at most size UTF-16 units; answers the units written. */
static unsigned utf16_of(const unsigned char *s, unsigned n, unsigned short *out, unsigned size)
{
    unsigned i = 0, k = 0, c;
    while (i < n && k < size) {
        c = s[i++];
        if (c >= 0xf0 && i + 3 <= n)
            c = (c & 7) << 18 | (s[i] & 0x3f) << 12 | (s[i + 1] & 0x3f) << 6 | (s[i + 2] & 0x3f), i += 3;
        else if (c >= 0xe0 && c < 0xf0 && i + 2 <= n)
            c = (c & 15) << 12 | (s[i] & 0x3f) << 6 | (s[i + 1] & 0x3f), i += 2;
        else if (c >= 0xc0 && c < 0xe0 && i + 1 <= n)
            c = (c & 31) << 6 | (s[i] & 0x3f), i += 1;
        if (c >= 0x10000 && k + 1 < size) {
            out[k++] = 0xd800 + ((c - 0x10000) >> 10);
            c = 0xdc00 + ((c - 0x10000) & 0x3ff);
        }
        out[k++] = c;
    }
    return k;
}

int GetPrivateProfileStringW(const unsigned short *section, const unsigned short *key, const unsigned short *def,
                             unsigned short *buf, unsigned size, const unsigned short *file)
{
    char *s = utf8_of(section), *k = utf8_of(key), *d = utf8_of(def), *f = utf8_of(file);
    unsigned bytes = size * 4 + 2, n;
    char *b = malloc(bytes);
    int got;
    if (size == 0)
        got = 0;
    else {
        got = GetPrivateProfileString(s, k, d, b, bytes, f);
        n = utf16_of((unsigned char *)b, got, buf, size - 1);
        buf[n] = 0;
        if (!s || !k) {
            /* A list ends in two NULs; cut short it still does. */
            if (n + 1 < size)
                buf[++n] = 0;
            else if (size > 1)
                buf[size - 2] = 0, n = size - 2;
        }
        got = n;
    }
    free(s), free(k), free(d), free(f), free(b);
    return got;
}

long WritePrivateProfileStringW(const unsigned short *section, const unsigned short *key, const unsigned short *value,
                                const unsigned short *file)
{
    char *s = utf8_of(section), *k = utf8_of(key), *v = utf8_of(value), *f = utf8_of(file);
    long ok = WritePrivateProfileString(s, k, v, f);
    free(s), free(k), free(v), free(f);
    return ok;
}

/* advapi32: a handle is the service name (UTF-16) or, for the manager, an empty one. */
typedef struct _MonoDomain MonoDomain;
typedef struct _MonoClass MonoClass;
typedef struct _MonoMethod MonoMethod;
typedef struct _MonoObject MonoObject;
typedef struct _MonoString MonoString;
extern MonoDomain *mono_domain_get(void);
extern void *mono_get_corlib(void);
extern MonoClass *mono_class_from_name(void *image, const char *name_space, const char *name);
extern MonoMethod *mono_class_get_method_from_name(MonoClass *klass, const char *name, int param_count);
extern MonoObject *mono_runtime_invoke(MonoMethod *method, void *obj, void **params, MonoObject **exc);
extern MonoString *mono_string_new(MonoDomain *domain, const char *text);
extern MonoString *mono_string_new_utf16(MonoDomain *domain, const unsigned short *text, int len);
extern MonoClass *mono_get_int32_class(void);
extern MonoObject *mono_value_box(MonoDomain *domain, MonoClass *klass, void *val);

#define SERVICE_NO_CHANGE 0xffffffffu
#define ERROR_SERVICE_DOES_NOT_EXIST 1060

typedef struct { unsigned short name[257]; } sc_handle_t;

/* Registry.GetValue or SetValue (value != NULL) on the service's key; GetValue answers the value object. */
static MonoObject *service_value(const unsigned short *service, const char *valueName, MonoObject *value)
{
    MonoDomain *domain = mono_domain_get();
    MonoClass *registry = mono_class_from_name(mono_get_corlib(), "Microsoft.Win32", "Registry");
    MonoMethod *method = mono_class_get_method_from_name(registry, value ? "SetValue" : "GetValue", 3);
    unsigned short key[320];
    const char *prefix = "HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\";
    int n = 0, i;
    MonoObject *exc = NULL, *result;
    void *args[3];

    for (i = 0; prefix[i]; i++)
        key[n++] = (unsigned char)prefix[i];
    for (i = 0; service[i] && n < 319; i++)
        key[n++] = service[i];
    args[0] = mono_string_new_utf16(domain, key, n);
    args[1] = mono_string_new(domain, valueName);
    args[2] = value;
    result = mono_runtime_invoke(method, NULL, args, &exc);
    return exc ? NULL : result;
}

void *OpenSCManagerW(const unsigned short *machine, const unsigned short *database, unsigned access)
{
    (void)machine; (void)database; (void)access;
    return calloc(1, sizeof(sc_handle_t));
}

void *OpenServiceW(void *manager, const unsigned short *service, unsigned access)
{
    sc_handle_t *h;
    int i;
    (void)manager; (void)access;
    if (!service_value(service, "Type", NULL)) {
        errno = ERROR_SERVICE_DOES_NOT_EXIST;
        return NULL;
    }
    h = calloc(1, sizeof(sc_handle_t));
    for (i = 0; service[i] && i < 256; i++)
        h->name[i] = service[i];
    return h;
}

void *OpenService(void *manager, const unsigned short *service, unsigned access)
{
    return OpenServiceW(manager, service, access);
}

/* Only the start type is kept; the other settings are left as they are. */
int ChangeServiceConfigW(void *service, unsigned type, unsigned start, unsigned errorControl,
                         const unsigned short *binaryPath, const unsigned short *group, void *tagId,
                         const unsigned short *dependencies, const unsigned short *startName,
                         const unsigned short *password, const unsigned short *displayName)
{
    sc_handle_t *h = service;
    int value = (int)start;
    (void)type; (void)errorControl; (void)binaryPath; (void)group; (void)tagId;
    (void)dependencies; (void)startName; (void)password; (void)displayName;
    if (start != SERVICE_NO_CHANGE)
        service_value(h->name, "Start", mono_value_box(mono_domain_get(), mono_get_int32_class(), &value));
    return 1;
}

int ChangeServiceConfig(void *service, unsigned type, unsigned start, unsigned errorControl,
                        const unsigned short *binaryPath, const unsigned short *group, void *tagId,
                        const unsigned short *dependencies, const unsigned short *startName,
                        const unsigned short *password, const unsigned short *displayName)
{
    return ChangeServiceConfigW(service, type, start, errorControl, binaryPath, group, tagId, dependencies,
                                startName, password, displayName);
}

int CloseServiceHandle(void *handle)
{
    free(handle);
    return 1;
}

/* kernel32 thread calls: GetCurrentThreadId is the kernel's id of the calling thread (as /proc/self/task lists it);
   OpenThread hands that id back as the thread's handle; GetThreadTimes reads the thread's user and kernel time from
   /proc/self/task/<id>/stat (in 100 ns units, as FILETIME counts); CloseHandle has nothing to free for it. */
#include <stdint.h>
#include <sys/syscall.h>
#include <unistd.h>

typedef struct { unsigned low, high; } filetime_t;

unsigned GetCurrentThreadId(void)
{
    return (unsigned)syscall(SYS_gettid);
}

void *OpenThread(unsigned desiredAccess, int inheritHandle, unsigned threadId)
{
    char path[64];
    (void)desiredAccess; (void)inheritHandle;
    snprintf(path, sizeof path, "/proc/self/task/%u", threadId);
    return threadId != 0 && access(path, F_OK) == 0 ? (void *)(uintptr_t)threadId : NULL;
}

static void set_filetime(filetime_t *t, unsigned long long clockTicks)
{
    unsigned long long units = clockTicks * (10000000ULL / (unsigned long long)sysconf(_SC_CLK_TCK));
    t->low = (unsigned)units;
    t->high = (unsigned)(units >> 32);
}

int GetThreadTimes(void *thread, filetime_t *creation, filetime_t *exitTime, filetime_t *kernel, filetime_t *user)
{
    char path[64], line[1024], *p = NULL;
    unsigned long long utime, stime;
    FILE *f;
    snprintf(path, sizeof path, "/proc/self/task/%u/stat", (unsigned)(uintptr_t)thread);
    if (thread == NULL || (f = fopen(path, "r")) == NULL)
        return 0;
    if (fgets(line, sizeof line, f))
        p = strrchr(line, ')');
    fclose(f);
    /* after the name in parentheses: state, ppid, pgrp, session, tty, tpgid, flags, 4 fault counts, utime, stime */
    if (p == NULL || sscanf(p + 2, "%*c %*d %*d %*d %*d %*d %*u %*u %*u %*u %*u %llu %llu", &utime, &stime) != 2)
        return 0;
    memset(creation, 0, sizeof *creation);
    memset(exitTime, 0, sizeof *exitTime);
    set_filetime(kernel, stime);
    set_filetime(user, utime);
    return 1;
}

int CloseHandle(void *handle)
{
    (void)handle;
    return 1;
}

/* kernel32 MoveFileExW (UTF-16) and MoveFileEx (UTF-8, as Mono marshals CharSet Auto): with MOVEFILE_DELAY_UNTIL_REBOOT
   the move is only recorded, as Windows records it, in the REG_MULTI_SZ value PendingFileRenameOperations of
   HKLM\SYSTEM\CurrentControlSet\Control\Session Manager (Mono's registry, through the runtime as above): the source
   "\??\<path>", then the target "\??\<path>" ("!" ahead of it with MOVEFILE_REPLACE_EXISTING), or "" for a delete.
   Without the flag the file is moved at once. */
#include <stdint.h>
#include <unistd.h>

typedef struct _MonoArray MonoArray;
extern MonoClass *mono_get_string_class(void);
extern MonoClass *mono_array_class_get(MonoClass *element, unsigned rank);
extern MonoClass *mono_object_get_class(MonoObject *obj);
extern MonoArray *mono_array_new(MonoDomain *domain, MonoClass *element, uintptr_t n);
extern uintptr_t mono_array_length(MonoArray *array);
extern char *mono_array_addr_with_size(MonoArray *array, int size, uintptr_t index);
extern void mono_gc_wbarrier_set_arrayref(MonoArray *array, void *slot, MonoObject *value);

#define MOVEFILE_REPLACE_EXISTING 1
#define MOVEFILE_DELAY_UNTIL_REBOOT 4

static MonoObject *nt_path(MonoDomain *domain, const char *mark, const char *path)
{
    char *text;
    MonoObject *s;
    if (path == NULL)
        return (MonoObject *)mono_string_new(domain, "");
    text = malloc(strlen(path) + 6);
    sprintf(text, "%s\\??\\%s", mark, path);
    s = (MonoObject *)mono_string_new(domain, text);
    free(text);
    return s;
}

static int move_file_ex(const char *source, const char *target, unsigned flags)
{
    MonoDomain *domain = mono_domain_get();
    MonoClass *registry = mono_class_from_name(mono_get_corlib(), "Microsoft.Win32", "Registry");
    MonoObject *exc = NULL, *old;
    MonoArray *list;
    uintptr_t n = 0, i;
    void *args[3];

    if (!(flags & MOVEFILE_DELAY_UNTIL_REBOOT)) {
        char *from = unix_path(source), *to = target ? unix_path(target) : NULL;
        int ok = to != NULL && ((flags & MOVEFILE_REPLACE_EXISTING) || access(to, F_OK) != 0) && rename(from, to) == 0;
        free(from);
        free(to);
        return ok;
    }
    args[0] = mono_string_new(domain, "HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Control\\Session Manager");
    args[1] = mono_string_new(domain, "PendingFileRenameOperations");
    args[2] = NULL;
    old = mono_runtime_invoke(mono_class_get_method_from_name(registry, "GetValue", 3), NULL, args, &exc);
    if (exc)
        return 0;
    if (old && mono_object_get_class(old) == mono_array_class_get(mono_get_string_class(), 1))
        n = mono_array_length((MonoArray *)old);
    list = mono_array_new(domain, mono_get_string_class(), n + 2);
    for (i = 0; i < n; i++)
        mono_gc_wbarrier_set_arrayref(list, mono_array_addr_with_size(list, sizeof(void *), i),
                                      *(MonoObject **)mono_array_addr_with_size((MonoArray *)old, sizeof(void *), i));
    mono_gc_wbarrier_set_arrayref(list, mono_array_addr_with_size(list, sizeof(void *), n), nt_path(domain, "", source));
    mono_gc_wbarrier_set_arrayref(list, mono_array_addr_with_size(list, sizeof(void *), n + 1),
                                  nt_path(domain, (flags & MOVEFILE_REPLACE_EXISTING) ? "!" : "", target));
    args[2] = list;
    mono_runtime_invoke(mono_class_get_method_from_name(registry, "SetValue", 3), NULL, args, &exc);
    return exc == NULL;
}

int MoveFileEx(const char *source, const char *target, unsigned flags)
{
    return move_file_ex(source, target, flags);
}

int MoveFileExW(const unsigned short *source, const unsigned short *target, unsigned flags)
{
    char *from = utf8_of(source), *to = target ? utf8_of(target) : NULL;
    int ok = move_file_ex(from, to, flags);
    free(from);
    free(to);
    return ok;
}

/* kernel32 Sleep: the milliseconds as a 32-bit DWORD. */
#include <time.h>

void Sleep(unsigned int milliseconds)
{
    struct timespec wait = { (time_t)(milliseconds / 1000), (long)(milliseconds % 1000) * 1000000L };
    while (nanosleep(&wait, &wait) != 0 && errno == EINTR)
        ;
}

/* kernel32 CreateSymbolicLink(W): a symbolic link at link to target (the directory flag needs nothing more here);
   nonzero when made, else 0 with errno as the last error. */
static int create_symbolic_link(const char *link, const char *target)
{
    char *l = unix_path(link), *t = unix_path(target);
    int ok = symlink(t, l) == 0;
    free(l);
    free(t);
    return ok;
}

int CreateSymbolicLink(const char *link, const char *target, unsigned flags)
{
    return create_symbolic_link(link, target);
}

int CreateSymbolicLinkW(const unsigned short *link, const unsigned short *target, unsigned flags)
{
    char *l = utf8_of(link), *t = utf8_of(target);
    int ok = create_symbolic_link(l, t);
    free(l);
    free(t);
    return ok;
}

/* advapi32 LogonUserW: there is no Windows logon here. An account is valid when the file named by the environment
   variable WINAPI_ACCOUNTS has the line "domain\user:password" (or "user:password" for a local account: no domain
   or "."); names match in any case, the password exactly. Without the file every logon fails (ERROR_LOGON_FAILURE).
   The token handed out needs no closing (CloseHandle). */
int LogonUserW(const unsigned short *user, const unsigned short *domain, const unsigned short *password,
               unsigned logonType, unsigned logonProvider, void **token)
{
    const char *accounts = getenv("WINAPI_ACCOUNTS");
    char *u = utf8_of(user), *d = utf8_of(domain), *p = utf8_of(password), name[512], line[1024];
    int found = 0;
    FILE *f = accounts ? fopen(accounts, "r") : NULL;
    (void)logonType; (void)logonProvider;
    if (d == NULL || d[0] == 0 || strcmp(d, ".") == 0)
        snprintf(name, sizeof name, "%s", u ? u : "");
    else
        snprintf(name, sizeof name, "%s\\%s", d, u ? u : "");
    while (f && !found && fgets(line, sizeof line, f))
    {
        char *colon = strchr(line, ':');
        line[strcspn(line, "\r\n")] = 0;
        if (colon != NULL)
        {
            *colon = 0;
            found = strcasecmp(line, name) == 0 && strcmp(colon + 1, p ? p : "") == 0;
        }
    }
    if (f)
        fclose(f);
    free(u);
    free(d);
    free(p);
    *token = found ? (void *)1 : NULL;
    if (!found)
        errno = 1326;
    return found;
}

/* mpr: WNetAddConnection2W, WNetCancelConnection2W. No other machine's share can be reached from here: connecting
   to one answers ERROR_BAD_NETPATH (53, "The network path was not found"), cancelling one ERROR_NOT_CONNECTED. */
unsigned WNetAddConnection2W(void *netResource, const unsigned short *password, const unsigned short *userName, unsigned flags)
{
    return 53;
}

unsigned WNetCancelConnection2W(const unsigned short *name, unsigned flags, int force)
{
    return 2250;
}
