/*
 * Stand-in for the Windows Installer library msi.dll, mapped by Mono's dllmap (<assembly>.dll.config:
 * msi.dll -> libmsi-standin.so). Only the functions that the code base calls.
 * - Product catalogue: a text file named by the environment variable MSI_CATALOGUE (default
 *   /etc/msi-catalogue), one tab-separated entry a line ('#' starts a comment):
 *     product    {ProductCode}  Property  value      (MsiGetProductInfo, MsiQueryProductState)
 *     patch      {ProductCode}  {PatchCode}          (MsiEnumPatches)
 *     component  {ProductCode}  {ComponentId}  path  (MsiGetComponentPath)
 *     related    {UpgradeCode}  {ProductCode}        (MsiEnumRelatedProducts)
 * - Databases, views and records: handed on to libmsi (msitools), which reads and writes the
 *   installer database files themselves.
 *   When libmsi.so.0 is missing, the database functions answer ERROR_INSTALL_SERVICE_FAILURE.
 * - Installer sessions (MsiOpenPackage): a property bag filled from the package's Property table,
 *   with UILevel from MsiSetInternalUI; MsiProcessMessage appends the formatted record to the log
 *   file named by the environment variable MSI_LOG (as msiexec /l does) and, having no user
 *   interface, takes no action on a message box (answer 0).
 * Strings cross as UTF-16, as the callers declare them (CharSet.Unicode).
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t WCHAR;
typedef struct { uint32_t domain; int code; char *message; } GError;
typedef void LibmsiDatabase, LibmsiQuery, LibmsiRecord;
#define LIBMSI_DB_FLAGS_READONLY 1
#define LIBMSI_DB_FLAGS_CREATE 2
#define LIBMSI_DB_FLAGS_TRANSACT 4
#define LIBMSI_RESULT_NO_MORE_ITEMS 3
#define ERROR_INSTALL_SERVICE_FAILURE 1601

/* libmsi is loaded when first needed, so the catalogue works without it. */
static struct {
    void *(*database_new)(const char *, unsigned, const char *, GError **);
    int (*database_commit)(void *, GError **);
    void *(*query_new)(void *, const char *, GError **);
    int (*query_execute)(void *, void *, GError **);
    void *(*query_fetch)(void *, GError **);
    int (*query_close)(void *, GError **);
    void *(*record_new)(unsigned);
    unsigned (*record_get_field_count)(const void *);
    int (*record_is_null)(const void *, unsigned);
    int (*record_set_int)(void *, unsigned, int);
    int (*record_get_int)(const void *, unsigned);
    int (*record_set_string)(void *, unsigned, const char *);
    char *(*record_get_string)(const void *, unsigned);
    int (*record_load_stream)(void *, unsigned, const char *);
    void (*object_unref)(void *);
    void (*free)(void *);
    void (*error_free)(GError *);
} lib;

static int load_libmsi(void)
{
    static int state;
    void *h;
    if (state == 0) {
        state = -1;
        if ((h = dlopen("libmsi.so.0", RTLD_NOW)) != NULL) {
#define SYM(field, name) if ((*(void **)&lib.field = dlsym(h, name)) == NULL) return state;
            SYM(database_new, "libmsi_database_new") SYM(database_commit, "libmsi_database_commit")
            SYM(query_new, "libmsi_query_new") SYM(query_execute, "libmsi_query_execute")
            SYM(query_fetch, "libmsi_query_fetch") SYM(query_close, "libmsi_query_close")
            SYM(record_new, "libmsi_record_new") SYM(record_get_field_count, "libmsi_record_get_field_count")
            SYM(record_is_null, "libmsi_record_is_null") SYM(record_set_int, "libmsi_record_set_int")
            SYM(record_get_int, "libmsi_record_get_int") SYM(record_set_string, "libmsi_record_set_string")
            SYM(record_get_string, "libmsi_record_get_string") SYM(record_load_stream, "libmsi_record_load_stream")
            SYM(object_unref, "g_object_unref") SYM(free, "g_free") SYM(error_free, "g_error_free")
            state = 1;
        }
    }
    return state;
}

#define ERROR_SUCCESS 0
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_OPEN_FAILED 110
#define ERROR_FUNCTION_FAILED 1627
#define ERROR_BAD_QUERY_SYNTAX 1615
#define ERROR_UNKNOWN_PRODUCT 1605
#define ERROR_UNKNOWN_PROPERTY 1608
#define INSTALLSTATE_UNKNOWN (-1)
#define INSTALLSTATE_LOCAL 3
#define INSTALLSTATE_DEFAULT 5
#define MSI_NULL_INTEGER ((int)0x80000000)

/* ---- UTF-16 <-> UTF-8 ---- */

typedef struct { char *str; size_t len, cap; } Text;

static void text_add(Text *t, const char *s, size_t n)
{
    if (t->len + n + 1 > t->cap) {
        t->cap = (t->len + n + 1) * 2;
        t->str = realloc(t->str, t->cap);
    }
    memcpy(t->str + t->len, s, n);
    t->len += n;
    t->str[t->len] = 0;
}

static char *to_utf8(const WCHAR *s)
{
    Text t = { 0 };
    if (s == NULL)
        return NULL;
    text_add(&t, "", 0);
    for (; *s; s++) {
        uint32_t c = *s;
        char b[4];
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
        if (c < 0x80) { b[0] = (char)c; text_add(&t, b, 1); }
        else if (c < 0x800) { b[0] = (char)(0xC0 | c >> 6); b[1] = (char)(0x80 | (c & 0x3F)); text_add(&t, b, 2); }
        else if (c < 0x10000) { b[0] = (char)(0xE0 | c >> 12); b[1] = (char)(0x80 | (c >> 6 & 0x3F)); b[2] = (char)(0x80 | (c & 0x3F)); text_add(&t, b, 3); }
        else { b[0] = (char)(0xF0 | c >> 18); b[1] = (char)(0x80 | (c >> 12 & 0x3F)); b[2] = (char)(0x80 | (c >> 6 & 0x3F)); b[3] = (char)(0x80 | (c & 0x3F)); text_add(&t, b, 4); }
    }
    return t.str;
}

static WCHAR *to_utf16(const char *s, long *len)
{
    const unsigned char *p = (const unsigned char *)s;
    WCHAR *w = malloc((strlen(s) + 1) * 2 * sizeof(WCHAR));
    long n = 0;
    while (*p) {
        uint32_t c = *p++;
        if (c >= 0xF0) { c = (c & 0x07) << 18; c |= (*p++ & 0x3F) << 12; c |= (*p++ & 0x3F) << 6; c |= *p++ & 0x3F; }
        else if (c >= 0xE0) { c = (c & 0x0F) << 12; c |= (*p++ & 0x3F) << 6; c |= *p++ & 0x3F; }
        else if (c >= 0xC0) { c = (c & 0x1F) << 6; c |= *p++ & 0x3F; }
        if (c >= 0x10000) { w[n++] = (WCHAR)(0xD800 + ((c - 0x10000) >> 10)); w[n++] = (WCHAR)(0xDC00 + ((c - 0x10000) & 0x3FF)); }
        else w[n++] = (WCHAR)c;
    }
    w[n] = 0;
    *len = n;
    return w;
}

/* Copies value into the caller's buffer of *size characters; on a short buffer answers
   ERROR_MORE_DATA. *size comes back as the length without the terminator. */
static unsigned copy_out(const char *value, WCHAR *buf, uint32_t *size)
{
    long len = 0;
    WCHAR *w = to_utf16(value ? value : "", &len);
    unsigned rc = ERROR_SUCCESS;
    if (buf == NULL || *size <= (uint32_t)len) {
        if (buf != NULL && *size > 0)
            buf[0] = 0;
        rc = buf == NULL ? ERROR_SUCCESS : ERROR_MORE_DATA;
    } else {
        memcpy(buf, w, (len + 1) * sizeof(WCHAR));
    }
    *size = (uint32_t)len;
    free(w);
    return rc;
}

/* ---- catalogue ---- */

/* Finds the n-th line of the given kind for the product whose further fields match key (when
   given); returns the field after the key, or NULL. The result is a static buffer. */
static const char *catalogue_find(const char *kind, const char *product, const char *key, int n)
{
    static char found[4096];
    const char *path = getenv("MSI_CATALOGUE");
    FILE *f = fopen(path && *path ? path : "/etc/msi-catalogue", "r");
    char line[4096];
    const char *result = NULL;
    if (f == NULL)
        return NULL;
    while (result == NULL && fgets(line, sizeof line, f)) {
        char *fields[4] = { 0 };
        int count = 0;
        char *save = NULL;
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == '#')
            continue;
        for (char *tok = strtok_r(line, "\t", &save); tok && count < 4; tok = strtok_r(NULL, "\t", &save))
            fields[count++] = tok;
        if (count < 3 || strcmp(fields[0], kind) != 0 || strcasecmp(fields[1], product) != 0)
            continue;
        if (key != NULL) {
            if (strcmp(fields[2], key) == 0) {
                snprintf(found, sizeof found, "%s", count > 3 ? fields[3] : "");
                result = found;
            }
        } else if (n-- == 0) {
            snprintf(found, sizeof found, "%s", fields[2]);
            result = found;
        }
    }
    fclose(f);
    return result;
}

static int product_known(const char *product)
{
    return catalogue_find("product", product, NULL, 0) != NULL;
}

unsigned MsiGetProductInfoW(const WCHAR *product, const WCHAR *property, WCHAR *buf, uint32_t *size)
{
    char *p = to_utf8(product), *prop = to_utf8(property);
    unsigned rc;
    const char *value;
    if (p == NULL || prop == NULL || size == NULL)
        rc = ERROR_INVALID_PARAMETER;
    else if (!product_known(p))
        rc = ERROR_UNKNOWN_PRODUCT;
    else if ((value = catalogue_find("product", p, prop, 0)) == NULL)
        rc = ERROR_UNKNOWN_PROPERTY;
    else
        rc = copy_out(value, buf, size);
    free(p);
    free(prop);
    return rc;
}

int MsiQueryProductStateW(const WCHAR *product)
{
    char *p = to_utf8(product);
    int state = p != NULL && product_known(p) ? INSTALLSTATE_DEFAULT : INSTALLSTATE_UNKNOWN;
    free(p);
    return state;
}

unsigned MsiEnumPatchesW(const WCHAR *product, uint32_t index, WCHAR *patch, WCHAR *transforms, uint32_t *transformsSize)
{
    char *p = to_utf8(product);
    unsigned rc;
    const char *code;
    if (p == NULL || patch == NULL || transforms == NULL || transformsSize == NULL)
        rc = ERROR_INVALID_PARAMETER;
    else if (!product_known(p))
        rc = ERROR_UNKNOWN_PRODUCT;
    else if ((code = catalogue_find("patch", p, NULL, (int)index)) == NULL)
        rc = ERROR_NO_MORE_ITEMS;
    else {
        uint32_t patchSize = 39;
        rc = copy_out(code, patch, &patchSize);
        if (rc == ERROR_SUCCESS)
            rc = copy_out("", transforms, transformsSize);
    }
    free(p);
    return rc;
}

unsigned MsiEnumRelatedProductsW(const WCHAR *upgradeCode, uint32_t reserved, uint32_t index, WCHAR *product)
{
    char *u = to_utf8(upgradeCode);
    unsigned rc;
    const char *code;
    (void)reserved;
    if (u == NULL || product == NULL)
        rc = ERROR_INVALID_PARAMETER;
    else if ((code = catalogue_find("related", u, NULL, (int)index)) == NULL)
        rc = ERROR_NO_MORE_ITEMS;
    else {
        uint32_t productSize = 39;
        rc = copy_out(code, product, &productSize);
    }
    free(u);
    return rc;
}

int MsiGetComponentPathW(const WCHAR *product, const WCHAR *component, WCHAR *buf, uint32_t *size)
{
    char *p = to_utf8(product), *c = to_utf8(component);
    int state = INSTALLSTATE_UNKNOWN;
    const char *path;
    if (p != NULL && c != NULL && (path = catalogue_find("component", p, c, 0)) != NULL) {
        state = INSTALLSTATE_LOCAL;
        if (size != NULL && copy_out(path, buf, size) == ERROR_MORE_DATA)
            state = -3; /* INSTALLSTATE_MOREDATA */
    }
    free(p);
    free(c);
    return state;
}

/* ---- handles over libmsi objects ---- */

enum { DATABASE = 1, QUERY, RECORD, SESSION };
#define MAX_HANDLES 1024
static struct { void *object; int kind; } handles[MAX_HANDLES];
static void *last_error;

static uintptr_t new_handle(void *object, int kind)
{
    for (int i = 1; i < MAX_HANDLES; i++)
        if (handles[i].object == NULL) {
            handles[i].object = object;
            handles[i].kind = kind;
            return (uintptr_t)i;
        }
    lib.object_unref(object);
    return 0;
}

static void *get_handle(uintptr_t h, int kind)
{
    if (load_libmsi() < 0 || h == 0 || h >= MAX_HANDLES || handles[h].kind != kind)
        return NULL;
    return handles[h].object;
}

/* Keeps the failure as the last error record (field 1: code, field 2: text) and answers code. */
static unsigned fail(GError *error, unsigned code)
{
    if (last_error != NULL)
        lib.object_unref(last_error);
    last_error = lib.record_new(2);
    lib.record_set_int(last_error, 1, (int)code);
    lib.record_set_string(last_error, 2, error ? error->message : "");
    if (error)
        lib.error_free(error);
    return code;
}

uintptr_t MsiGetLastErrorRecord(void)
{
    void *record = last_error;
    last_error = NULL;
    return record ? new_handle(record, RECORD) : 0;
}

/* ---- installer sessions ---- */

typedef struct Property { char *name, *value; struct Property *next; } Property;
typedef struct { Property *properties; } Session;
static int ui_level = 5; /* INSTALLUILEVEL_FULL */

static void session_free(Session *session)
{
    while (session->properties) {
        Property *next = session->properties->next;
        free(session->properties->name);
        free(session->properties->value);
        free(session->properties);
        session->properties = next;
    }
    free(session);
}

static Property *session_find(Session *session, const char *name)
{
    for (Property *p = session->properties; p; p = p->next)
        if (strcmp(p->name, name) == 0)
            return p;
    return NULL;
}

/* Sets a property; an empty value removes it, as the installer does. */
static void session_set(Session *session, const char *name, const char *value)
{
    Property **link = &session->properties;
    while (*link && strcmp((*link)->name, name) != 0)
        link = &(*link)->next;
    if (*link) {
        Property *old = *link;
        *link = old->next;
        free(old->name);
        free(old->value);
        free(old);
    }
    if (value && *value) {
        Property *p = malloc(sizeof *p);
        p->name = strdup(name);
        p->value = strdup(value);
        p->next = session->properties;
        session->properties = p;
    }
}

int MsiSetInternalUI(int level, void *window)
{
    int old = ui_level;
    (void)window;
    if (level & 0xF)
        ui_level = level & 0xF;
    return old;
}

unsigned MsiOpenPackageW(const WCHAR *path, uintptr_t *handle)
{
    char *p = to_utf8(path), level[8];
    GError *error = NULL;
    void *db, *query, *rec;
    Session *session;
    if (p == NULL || handle == NULL || load_libmsi() < 0) {
        free(p);
        return ERROR_INVALID_PARAMETER;
    }
    db = lib.database_new(p, LIBMSI_DB_FLAGS_READONLY, NULL, &error);
    free(p);
    if (db == NULL)
        return fail(error, ERROR_OPEN_FAILED);
    session = calloc(1, sizeof *session);
    query = lib.query_new(db, "SELECT `Property`, `Value` FROM `Property`", &error);
    if (query != NULL && lib.query_execute(query, NULL, &error)) {
        while ((rec = lib.query_fetch(query, NULL)) != NULL) {
            char *name = lib.record_get_string(rec, 1), *value = lib.record_get_string(rec, 2);
            session_set(session, name, value);
            lib.free(name);
            lib.free(value);
            lib.object_unref(rec);
        }
        lib.query_close(query, NULL);
    }
    if (error)
        lib.error_free(error);
    if (query)
        lib.object_unref(query);
    lib.object_unref(db);
    snprintf(level, sizeof level, "%d", ui_level);
    session_set(session, "UILevel", level);
    for (int i = 1; i < MAX_HANDLES; i++)
        if (handles[i].object == NULL) {
            handles[i].object = session;
            handles[i].kind = SESSION;
            *handle = (uintptr_t)i;
            return ERROR_SUCCESS;
        }
    session_free(session);
    return ERROR_FUNCTION_FAILED;
}

unsigned MsiGetPropertyW(uintptr_t h, const WCHAR *name, WCHAR *buf, uint32_t *size)
{
    Session *session = get_handle(h, SESSION);
    char *n = to_utf8(name);
    Property *p;
    unsigned rc;
    if (session == NULL)
        rc = ERROR_INVALID_HANDLE;
    else if (n == NULL || size == NULL)
        rc = ERROR_INVALID_PARAMETER;
    else
        rc = copy_out((p = session_find(session, n)) ? p->value : "", buf, size);
    free(n);
    return rc;
}

unsigned MsiSetPropertyW(uintptr_t h, const WCHAR *name, const WCHAR *value)
{
    Session *session = get_handle(h, SESSION);
    char *n = to_utf8(name), *v = to_utf8(value);
    unsigned rc = ERROR_SUCCESS;
    if (session == NULL)
        rc = ERROR_INVALID_HANDLE;
    else if (n == NULL || *n == 0)
        rc = ERROR_INVALID_PARAMETER;
    else
        session_set(session, n, v);
    free(n);
    free(v);
    return rc;
}

unsigned MsiFormatRecordW(uintptr_t session, uintptr_t h, WCHAR *buf, uint32_t *size);

/* Logs the formatted record; answers 0 (no action taken), or -1 for a bad handle. */
int MsiProcessMessage(uintptr_t h, int type, uintptr_t record)
{
    const char *path = getenv("MSI_LOG");
    uint32_t size = 0;
    WCHAR *buf;
    char *text;
    FILE *f;
    if (get_handle(h, SESSION) == NULL || get_handle(record, RECORD) == NULL)
        return -1;
    MsiFormatRecordW(h, record, NULL, &size);
    buf = calloc(++size, sizeof(WCHAR));
    MsiFormatRecordW(h, record, buf, &size);
    text = to_utf8(buf);
    if (path && *path && (f = fopen(path, "a")) != NULL) {
        if ((type & 0xFF000000) == 0x04000000) /* INSTALLMESSAGE_INFO */
            fprintf(f, "%s\n", text);
        else
            fprintf(f, "Message 0x%08x: %s\n", (unsigned)type, text);
        fclose(f);
    }
    free(text);
    free(buf);
    return 0;
}

unsigned MsiCloseHandle(uintptr_t h)
{
    if (h == 0)
        return ERROR_SUCCESS;
    if (h >= MAX_HANDLES || handles[h].object == NULL)
        return ERROR_INVALID_HANDLE;
    if (handles[h].kind == SESSION)
        session_free(handles[h].object);
    else
        lib.object_unref(handles[h].object);
    handles[h].object = NULL;
    handles[h].kind = 0;
    return ERROR_SUCCESS;
}

unsigned MsiOpenDatabaseW(const WCHAR *path, uintptr_t persist, uintptr_t *database)
{
    /* MSIDBOPEN_READONLY 0, TRANSACT 1, DIRECT 2, CREATE 3, CREATEDIRECT 4; else an output path. */
    static const unsigned modes[] = { LIBMSI_DB_FLAGS_READONLY, LIBMSI_DB_FLAGS_TRANSACT, 0,
                                      LIBMSI_DB_FLAGS_CREATE | LIBMSI_DB_FLAGS_TRANSACT, LIBMSI_DB_FLAGS_CREATE };
    char *p, *out = NULL;
    unsigned flags = LIBMSI_DB_FLAGS_TRANSACT;
    GError *error = NULL;
    void *db;
    *database = 0;
    if (load_libmsi() < 0)
        return ERROR_INSTALL_SERVICE_FAILURE;
    if (persist <= 4)
        flags = modes[persist];
    else
        out = to_utf8((const WCHAR *)persist);
    p = to_utf8(path);
    db = p ? lib.database_new(p, flags, out, &error) : NULL;
    free(p);
    free(out);
    if (db == NULL)
        return fail(error, ERROR_OPEN_FAILED);
    *database = new_handle(db, DATABASE);
    return ERROR_SUCCESS;
}

unsigned MsiDatabaseCommit(uintptr_t h)
{
    void *db = get_handle(h, DATABASE);
    GError *error = NULL;
    if (db == NULL)
        return ERROR_INVALID_HANDLE;
    return lib.database_commit(db, &error) ? ERROR_SUCCESS : fail(error, ERROR_FUNCTION_FAILED);
}

unsigned MsiDatabaseOpenViewW(uintptr_t h, const WCHAR *query, uintptr_t *view)
{
    void *db = get_handle(h, DATABASE), *result;
    char *q;
    GError *error = NULL;
    *view = 0;
    if (db == NULL)
        return ERROR_INVALID_HANDLE;
    q = to_utf8(query);
    result = lib.query_new(db, q, &error);
    free(q);
    if (result == NULL)
        return fail(error, ERROR_BAD_QUERY_SYNTAX);
    *view = new_handle(result, QUERY);
    return ERROR_SUCCESS;
}

unsigned MsiDatabaseOpenView(uintptr_t h, const WCHAR *query, uintptr_t *view)
{
    return MsiDatabaseOpenViewW(h, query, view);
}

unsigned MsiViewExecute(uintptr_t h, uintptr_t record)
{
    void *query = get_handle(h, QUERY), *rec = get_handle(record, RECORD);
    GError *error = NULL;
    if (query == NULL || (record != 0 && rec == NULL))
        return ERROR_INVALID_HANDLE;
    return lib.query_execute(query, rec, &error) ? ERROR_SUCCESS : fail(error, ERROR_FUNCTION_FAILED);
}

unsigned MsiViewFetch(uintptr_t h, uintptr_t *record)
{
    void *query = get_handle(h, QUERY), *rec;
    GError *error = NULL;
    *record = 0;
    if (query == NULL)
        return ERROR_INVALID_HANDLE;
    rec = lib.query_fetch(query, &error);
    if (rec == NULL) {
        if (error == NULL || error->code == LIBMSI_RESULT_NO_MORE_ITEMS) {
            if (error)
                lib.error_free(error);
            return ERROR_NO_MORE_ITEMS;
        }
        return fail(error, ERROR_FUNCTION_FAILED);
    }
    *record = new_handle(rec, RECORD);
    return ERROR_SUCCESS;
}

unsigned MsiViewClose(uintptr_t h)
{
    void *query = get_handle(h, QUERY);
    GError *error = NULL;
    if (query == NULL)
        return ERROR_INVALID_HANDLE;
    return lib.query_close(query, &error) ? ERROR_SUCCESS : fail(error, ERROR_FUNCTION_FAILED);
}

/* ---- records ---- */

uintptr_t MsiCreateRecord(unsigned count)
{
    return load_libmsi() < 0 ? 0 : new_handle(lib.record_new(count), RECORD);
}

unsigned MsiRecordGetFieldCount(uintptr_t h)
{
    void *rec = get_handle(h, RECORD);
    return rec ? lib.record_get_field_count(rec) : (unsigned)-1;
}

unsigned MsiRecordSetStringW(uintptr_t h, unsigned field, const WCHAR *value)
{
    void *rec = get_handle(h, RECORD);
    char *v = to_utf8(value);
    int ok = rec != NULL && lib.record_set_string(rec, field, v ? v : "");
    free(v);
    return rec == NULL ? ERROR_INVALID_HANDLE : (ok ? ERROR_SUCCESS : ERROR_INVALID_PARAMETER);
}

unsigned MsiRecordSetStreamW(uintptr_t h, unsigned field, const WCHAR *path)
{
    void *rec = get_handle(h, RECORD);
    char *p = to_utf8(path);
    int ok = rec != NULL && p != NULL && lib.record_load_stream(rec, field, p);
    free(p);
    return rec == NULL ? ERROR_INVALID_HANDLE : (ok ? ERROR_SUCCESS : ERROR_INVALID_PARAMETER);
}

int MsiRecordGetInteger(uintptr_t h, unsigned field)
{
    void *rec = get_handle(h, RECORD);
    if (rec == NULL || field > lib.record_get_field_count(rec) || lib.record_is_null(rec, field))
        return MSI_NULL_INTEGER;
    return lib.record_get_int(rec, field);
}

static char *field_text(void *rec, unsigned field)
{
    char *value, *copy;
    if (field > lib.record_get_field_count(rec) || lib.record_is_null(rec, field))
        return strdup("");
    value = lib.record_get_string(rec, field);
    copy = strdup(value ? value : "");
    lib.free(value);
    return copy;
}

unsigned MsiRecordGetStringW(uintptr_t h, unsigned field, WCHAR *buf, uint32_t *size)
{
    void *rec = get_handle(h, RECORD);
    char *text;
    unsigned rc;
    if (rec == NULL)
        return ERROR_INVALID_HANDLE;
    text = field_text(rec, field);
    rc = copy_out(text, buf, size);
    free(text);
    return rc;
}

/* Expands the template in field 0: [n] is field n, [\c] the character c; a {...} group is dropped
   when a field it names is empty. Without a template every field is listed as "n: value ". */
unsigned MsiFormatRecordW(uintptr_t session, uintptr_t h, WCHAR *buf, uint32_t *size)
{
    void *rec = get_handle(h, RECORD);
    Text out = { 0 }, group = { 0 };
    int inGroup = 0, groupEmpty = 0;
    char *format;
    unsigned rc;
    (void)session;
    if (rec == NULL)
        return ERROR_INVALID_HANDLE;
    text_add(&out, "", 0);
    format = field_text(rec, 0);
    if (*format == 0) {
        for (unsigned i = 1; i <= lib.record_get_field_count(rec); i++) {
            char *text = field_text(rec, i), number[16];
            snprintf(number, sizeof number, "%u: ", i);
            text_add(&out, number, strlen(number));
            text_add(&out, text, strlen(text));
            text_add(&out, " ", 1);
            free(text);
        }
    }
    for (const char *p = format; *p; p++) {
        Text *target = inGroup ? &group : &out;
        const char *end;
        if (*p == '{' && !inGroup) {
            inGroup = 1;
            groupEmpty = 0;
            group.len = 0;
            text_add(&group, "", 0);
        } else if (*p == '}' && inGroup) {
            if (!groupEmpty)
                text_add(&out, group.str, group.len);
            inGroup = 0;
        } else if (*p == '[' && p[1] == '\\' && p[2] && p[3] == ']') {
            text_add(target, p + 2, 1);
            p += 3;
        } else if (*p == '[' && (end = strchr(p, ']')) != NULL && end > p + 1 && strspn(p + 1, "0123456789") == (size_t)(end - p - 1)) {
            char *text = field_text(rec, (unsigned)atoi(p + 1));
            if (*text == 0)
                groupEmpty = 1;
            text_add(target, text, strlen(text));
            free(text);
            p = end;
        } else {
            text_add(target, p, 1);
        }
    }
    rc = copy_out(out.str, buf, size);
    free(format);
    free(out.str);
    free(group.str);
    return rc;
}
