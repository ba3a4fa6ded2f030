/*
 * Stand-in for the native "Now" remote-assistance library that 096 (Daldevel.Wayk.Native.NativeNow)
 * calls: instead of a network session it plays the sharer, in this process, from the settings file
 * named by NOW_SHARER (else sharer.conf beside this library):
 *   id, host, den       target id (through the relay), host name (direct) and relay URL of the sharer
 *   name                its friendly name
 *   auth                supported sign-in types (1 question/answer, 2 password, 8 user name and password)
 *   user, password      its credentials; question, answer: the question/answer challenge
 *   surfaces            its displays, WIDTHxHEIGHT,... (the first is shown at start)
 *   access, grant       access ids on at start, and those it grants on request
 *                       (1 view, 2 input, 3 clipboard, 4 file transfer, 5 commands, 6 chat)
 *   actions             input action codes it accepts (lock, ...), written to actions.log
 *   home                its folder: commands run there, typed text goes to typed.txt, chat to chat.log,
 *                       received files to Downloads/
 *   rate                file transfer bytes per second
 * Its screen is drawn here (a pattern; mouse drags paint dots, scrolling shifts it) and sent as
 * graphics updates (codec 0 raw BGRA, codec 1 one colour); commands run for real under /bin/sh;
 * files are copied for real. No translation tables (NowT hands its text back) and no licence is
 * ever valid.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <pthread.h>
#include <spawn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

extern char **environ;

#define EXPORT __attribute__((visibility("default")))
#define MAX_CALLBACKS 16
#define MAX_SURFACES 4
#define MAX_IDS 16

enum { STATUS_OK, STATUS_HOST_NOT_FOUND, STATUS_DEN_UNREACHABLE, STATUS_AUTH_FAILED, STATUS_CERT_REJECTED, STATUS_TIMEOUT, STATUS_CLOSED, STATUS_NOT_CONNECTED };
static const char *status_texts[] = {
    "Success", "The host was not found", "The relay server could not be reached", "Authentication failed",
    "The certificate was rejected", "The connection timed out", "The session was closed", "Not connected",
};

typedef struct { char name[32]; void *fn; } callback;
typedef struct { callback slots[MAX_CALLBACKS]; } callbacks;

static void set_callback(callbacks *c, const char *name, void *fn)
{
    for (int i = 0; i < MAX_CALLBACKS; i++) {
        if (c->slots[i].fn == NULL || strcmp(c->slots[i].name, name) == 0) {
            snprintf(c->slots[i].name, sizeof c->slots[i].name, "%s", name);
            c->slots[i].fn = fn;
            return;
        }
    }
}

static void *get_callback(callbacks *c, const char *name)
{
    for (int i = 0; i < MAX_CALLBACKS && c->slots[i].fn; i++)
        if (strcmp(c->slots[i].name, name) == 0)
            return c->slots[i].fn;
    return NULL;
}

/* ---------- the sharer's settings ---------- */

typedef struct {
    char id[128], host[256], den[256], name[128], user[128], password[128], question[256], answer[256], home[1024];
    int auth[MAX_IDS], access[MAX_IDS], grant[MAX_IDS], actions[MAX_IDS];
    int surface_w[MAX_SURFACES], surface_h[MAX_SURFACES], surface_count;
    long rate;
} sharer_conf;

static sharer_conf conf;
static int conf_loaded;

static void parse_ids(const char *value, int *ids)
{
    memset(ids, 0, sizeof(int) * MAX_IDS);
    for (int n = 0; *value && n < MAX_IDS - 1; n++) {
        ids[n] = atoi(value);
        const char *comma = strchr(value, ',');
        if (!comma)
            break;
        value = comma + 1;
    }
}

static int has_id(const int *ids, int id)
{
    for (int i = 0; i < MAX_IDS && ids[i]; i++)
        if (ids[i] == id)
            return 1;
    return 0;
}

static void load_conf(void)
{
    if (conf_loaded)
        return;
    conf_loaded = 1;
    memset(&conf, 0, sizeof conf);
    conf.rate = 4 << 20;
    conf.surface_w[0] = 800, conf.surface_h[0] = 600, conf.surface_count = 1;
    snprintf(conf.home, sizeof conf.home, "/tmp/now-sharer");

    char path[1024];
    const char *env = getenv("NOW_SHARER");
    if (env) {
        snprintf(path, sizeof path, "%s", env);
    } else {
        Dl_info info;
        dladdr((void *)load_conf, &info);
        snprintf(path, sizeof path, "%s", info.dli_fname);
        char *slash = strrchr(path, '/');
        snprintf(slash ? slash + 1 : path, sizeof path - (slash ? slash + 1 - path : 0), "sharer.conf");
    }

    FILE *f = fopen(path, "r");
    if (!f) {
        fprintf(stderr, "now stand-in: no sharer settings %s\n", path);
        return;
    }
    char line[1024];
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        char *eq = strchr(line, '=');
        if (line[0] == '#' || !eq)
            continue;
        *eq = 0;
        const char *k = line, *v = eq + 1;
        if (!strcmp(k, "id")) snprintf(conf.id, sizeof conf.id, "%s", v);
        else if (!strcmp(k, "host")) snprintf(conf.host, sizeof conf.host, "%s", v);
        else if (!strcmp(k, "den")) snprintf(conf.den, sizeof conf.den, "%s", v);
        else if (!strcmp(k, "name")) snprintf(conf.name, sizeof conf.name, "%s", v);
        else if (!strcmp(k, "user")) snprintf(conf.user, sizeof conf.user, "%s", v);
        else if (!strcmp(k, "password")) snprintf(conf.password, sizeof conf.password, "%s", v);
        else if (!strcmp(k, "question")) snprintf(conf.question, sizeof conf.question, "%s", v);
        else if (!strcmp(k, "answer")) snprintf(conf.answer, sizeof conf.answer, "%s", v);
        else if (!strcmp(k, "home")) snprintf(conf.home, sizeof conf.home, "%s", v);
        else if (!strcmp(k, "auth")) parse_ids(v, conf.auth);
        else if (!strcmp(k, "access")) parse_ids(v, conf.access);
        else if (!strcmp(k, "grant")) parse_ids(v, conf.grant);
        else if (!strcmp(k, "actions")) parse_ids(v, conf.actions);
        else if (!strcmp(k, "rate")) conf.rate = atol(v);
        else if (!strcmp(k, "surfaces")) {
            conf.surface_count = 0;
            while (*v && conf.surface_count < MAX_SURFACES) {
                if (sscanf(v, "%dx%d", &conf.surface_w[conf.surface_count], &conf.surface_h[conf.surface_count]) == 2)
                    conf.surface_count++;
                const char *comma = strchr(v, ',');
                if (!comma)
                    break;
                v = comma + 1;
            }
        }
    }
    fclose(f);
}

static void home_path(char *out, size_t size, const char *name)
{
    snprintf(out, size, "%s/%s", conf.home, name);
}

static void append_home(const char *name, const char *text, size_t length)
{
    char path[1200];
    mkdir(conf.home, 0755);
    home_path(path, sizeof path, name);
    FILE *f = fopen(path, "a");
    if (f) {
        fwrite(text, 1, length, f);
        fclose(f);
    }
}

/* ---------- messages shared with the managed side ---------- */

#pragma pack(push, 2)
typedef struct {
    uint32_t msgSize; uint8_t msgFlags, msgType, subtype, flags;
    uint16_t codecId, surfaceId, frameId; int32_t updateFlags;
    uint16_t updateRect[4]; uint32_t updateSize; void *updateData;
} update_msg;

typedef struct {
    int32_t msgSize; uint8_t msgFlags, msgType, subtype, flags;
    uint16_t sequenceId, desktopWidth, desktopHeight; uint8_t surfaceCount;
    uint16_t surfaces[4];
} surface_list_req;
#pragma pack(pop)

typedef struct {
    uint16_t size, flags, surfaceId, orientation, rect[4], dpiX, dpiY, pctScaleX, pctScaleY, nativeRect[4];
} surface_def;

typedef struct {
    uint32_t msgSize; uint8_t msgFlags, msgType, subtype, reserved; uint16_t flags; uint32_t sessionId;
} associate_info;

typedef struct { uint32_t width, height, xHotspot, yHotspot; uint8_t *data; } cursor_def;

typedef struct { uint16_t code, flags; } input_action_def;

typedef struct {
    uint32_t execStyle; char *command, *shell, *filename, *parameters, *directory; int32_t outputToDisk; char *outputPath;
} exec_params;

/* ---------- objects ---------- */

typedef struct now_sharee now_sharee;

typedef struct { char hostname[256], den_url[256], friendly_name[128]; int use_den; } now_settings;
typedef struct { char answer[256], friendly_name[128], friendly_text[256]; callbacks cb; } now_pfp;
typedef struct { now_sharee *sharee; int type; char username[128], password[128]; now_pfp pfp; callbacks cb; } now_auth;
typedef struct { now_sharee *sharee; int enabled[MAX_IDS]; char reason[256]; callbacks cb; } now_access;
typedef struct { now_sharee *sharee; int view_only; int x, y; uint8_t buttons; callbacks cb; } now_input;
typedef struct { uint32_t width, height; } now_codec;
typedef struct { now_sharee *sharee; surface_def defs[MAX_SURFACES]; int count; uint16_t current; } now_surfaces;
typedef struct { int count; input_action_def defs[MAX_IDS]; } now_caps;

typedef struct ft_session {
    int id; char source[1024], name[256], target[1500];
    uint64_t size, transferred;
    int suspended, cancelled, done, joined;
    pthread_t thread; pthread_mutex_t lock; pthread_cond_t resume;
    struct now_channel *channel;
    struct ft_session *next;
} ft_session;

typedef struct exec_session {
    int id; pid_t pid; char command[4096], shell[256], output_path[1200]; uint32_t style; int to_disk;
    pthread_t thread; struct now_channel *channel;
    struct exec_session *next;
} exec_session;

typedef struct now_channel {
    char name[32]; uint32_t id; int started; now_sharee *sharee; callbacks cb;
    char local_name[128];
    ft_session *transfers; exec_session *execs; int next_session;
    pthread_mutex_t lock;
} now_channel;

struct now_sharee {
    now_settings *settings; callbacks cb;
    now_auth auth; now_access access; now_input input; now_codec codec; now_surfaces surfaces; now_caps caps;
    now_channel channels[4];
    uint32_t status; int connected, closing, started; uint32_t session_id; uint16_t frame;
    uint32_t *screens[MAX_SURFACES]; int scroll;
    int caps_lock, num_lock, scroll_lock, shift;
};

typedef struct { int toggles; callbacks cb; } now_keyboard;
typedef struct { char url[256], edit_url[256]; int enabled, on_demand, edit_enabled, edit_on_demand, state; callbacks cb; } now_den;
typedef struct { char link[512], target[128], den[256]; } now_invitation;

typedef int (*fn_ctx)(void *ctx);
typedef int (*fn_ctx_ptr)(void *ctx, void *a);
typedef int (*fn_ctx_ptr_ptr)(void *ctx, void *a, void *b);
typedef int (*fn_channel)(void *ctx, const char *name, uint32_t id, void *iface);
typedef int (*fn_verify)(void *ctx, void *cert, uint32_t result, uint32_t flags);
typedef int (*fn_access_enable)(void *ctx, void *access, uint16_t id);
typedef int (*fn_access_failure)(void *ctx, void *access, uint16_t id, uint16_t reason);
typedef int (*fn_mouse_position)(void *ctx, void *input, uint8_t flags, int16_t x, int16_t y);
typedef int (*fn_mouse_state)(void *ctx, void *input, uint8_t state);
typedef int (*fn_keyboard)(void *ctx, void *keyboard, uint32_t value);
typedef uint16_t (*fn_toggle_keys)(void *ctx, void *keyboard);
typedef int (*fn_exec_output)(void *ctx, void *session, const char *output, uint32_t length, int eof, void *param);
typedef int (*fn_exec_status)(void *ctx, void *session, uint32_t status, void *param);
typedef void (*fn_chat_text)(void *ctx, uint8_t flags, uint32_t timestamp, uint32_t id, const char *text);
typedef void (*fn_chat_sync)(void *ctx, uint32_t timestamp, uint32_t caps, const char *name, int presence, const char *status);
typedef int (*fn_den_state)(void *ctx, int state);

static const char *channel_names[] = { "NowClipboard", "NowFileTransfer", "NowExec", "NowChat" };
enum { ACCESS_VIEW = 1, ACCESS_INPUT, ACCESS_CLIPBOARD, ACCESS_FILE_TRANSFER, ACCESS_EXEC, ACCESS_CHAT };
static const char *access_names[] = { "", "viewing", "input", "the clipboard", "file transfer", "commands", "chat" };

static uint32_t now_seconds(void) { return (uint32_t)time(NULL); }

/* ---------- strings, i18n, status ---------- */

EXPORT void *NowI18n_Get(int create)
{
    static char language[32] = "en";
    (void)create;
    return language;
}

EXPORT int NowI18n_SetLanguage(char *i18n, const char *language)
{
    snprintf(i18n, 32, "%s", language ? language : "en");
    return 1;
}

EXPORT int NowI18n_Init(void *i18n) { (void)i18n; return 1; }

EXPORT const char *NowT(const char *text) { return text; }

EXPORT const char *NowStatus_GetText(uint32_t status)
{
    return status < sizeof status_texts / sizeof *status_texts ? status_texts[status] : "Unknown status";
}

/* ---------- application, licence ---------- */

EXPORT void *NowApp_New(void) { load_conf(); return calloc(1, 1); }
EXPORT void NowApp_Release(void *app) { free(app); }
EXPORT int NowApp_GetIsEnterpriseVersion(void *app) { (void)app; return 0; }
EXPORT int NowApp_LoadLicense(void *app) { (void)app; return 0; }
EXPORT void *NowLicense_New(void) { return calloc(1, 1); }
EXPORT int NowLicense_Parse(void *license, const char *serial) { (void)license; (void)serial; return 0; }

/* ---------- relay (den) ---------- */

EXPORT void *NowDen_New(void) { load_conf(); return calloc(1, sizeof(now_den)); }
EXPORT void NowDen_SetCallback(now_den *den, const char *name, void *fn) { set_callback(&den->cb, name, fn); }

EXPORT void NowDen_EditEnter(now_den *den)
{
    snprintf(den->edit_url, sizeof den->edit_url, "%s", den->url);
    den->edit_enabled = den->enabled, den->edit_on_demand = den->on_demand;
}

EXPORT int NowDen_SetUrl(now_den *den, const char *url) { snprintf(den->edit_url, sizeof den->edit_url, "%s", url ? url : ""); return 1; }
EXPORT int NowDen_SetEnabled(now_den *den, int enabled) { den->edit_enabled = enabled; return 1; }
EXPORT int NowDen_SetOnDemand(now_den *den, int on_demand) { den->edit_on_demand = on_demand; return 1; }

EXPORT int NowDen_EditLeave(now_den *den)
{
    int changed = strcmp(den->url, den->edit_url) || den->enabled != den->edit_enabled || den->on_demand != den->edit_on_demand;
    snprintf(den->url, sizeof den->url, "%s", den->edit_url);
    den->enabled = den->edit_enabled, den->on_demand = den->edit_on_demand;
    return changed;
}

EXPORT void NowDen_SetSettings(now_den *den, now_settings *settings)
{
    snprintf(settings->den_url, sizeof settings->den_url, "%s", den->url);
    settings->use_den = den->enabled;
}

/* 0 disabled, 1 waiting for a session (on demand), 2 connected, 3 unreachable */
EXPORT int NowDen_Start(now_den *den)
{
    den->state = !den->enabled ? 0 : strcmp(den->url, conf.den) != 0 ? 3 : den->on_demand ? 1 : 2;
    fn_den_state cb = get_callback(&den->cb, "OnStateChange");
    if (cb)
        cb(den, den->state);
    return den->state != 3;
}

/* ---------- invitations ---------- */

EXPORT void *NowInvitation_New(void) { return calloc(1, sizeof(now_invitation)); }
EXPORT int NowInvitation_SetWaykLink(now_invitation *inv, const char *link) { snprintf(inv->link, sizeof inv->link, "%s", link); return 1; }

/* now://<relay host>/<target id> */
EXPORT int NowInvitation_OpenLink(now_invitation *inv, const char *link)
{
    const char *prefix = "now://";
    if (!link || strncmp(link, prefix, strlen(prefix)) != 0)
        return 0;
    const char *host = link + strlen(prefix), *slash = strchr(host, '/');
    if (!slash || slash == host || !slash[1] || strchr(slash + 1, '/'))
        return 0;
    snprintf(inv->den, sizeof inv->den, "https://%.*s", (int)(slash - host), host);
    snprintf(inv->target, sizeof inv->target, "%s", slash + 1);
    snprintf(inv->link, sizeof inv->link, "%s", link);
    return 1;
}

EXPORT const char *NowInvitation_GetTargetId(now_invitation *inv) { return inv->target; }
EXPORT const char *NowInvitation_GetDenUrl(now_invitation *inv) { return inv->den; }

/* ---------- certificates ---------- */

typedef struct { char host[256]; char data[512]; } cert_exception;
static cert_exception cert_exceptions[32];
static int cert_exception_count;
static char sharer_cert[512];

EXPORT void *NowCertStore_Get(void) { return cert_exceptions; }

EXPORT int NowCertStore_AddException(void *store, const char *cert, const char *host)
{
    (void)store;
    if (cert_exception_count >= 32)
        return 0;
    snprintf(cert_exceptions[cert_exception_count].host, 256, "%s", host);
    snprintf(cert_exceptions[cert_exception_count].data, 512, "%s", cert);
    cert_exception_count++;
    return 1;
}

EXPORT void NowCertStore_Release(void) { }

EXPORT intptr_t NowCert_GetRawData(const char *cert, const void **data)
{
    *data = cert;
    return (intptr_t)strlen(cert);
}

static int cert_trusted(const char *host)
{
    for (int i = 0; i < cert_exception_count; i++)
        if (!strcmp(cert_exceptions[i].host, host) && !strcmp(cert_exceptions[i].data, sharer_cert))
            return 1;
    return 0;
}

/* ---------- settings and sharee ---------- */

EXPORT void *NowShareeSettings_New(void) { return calloc(1, sizeof(now_settings)); }
EXPORT void NowShareeSettings_Free(void *settings) { free(settings); }

EXPORT int NowShareeSettings_Set(now_settings *s, const char *name, const char *value)
{
    value = value ? value : "";
    if (!strcmp(name, "Hostname")) snprintf(s->hostname, sizeof s->hostname, "%s", value);
    else if (!strcmp(name, "DenUrl")) snprintf(s->den_url, sizeof s->den_url, "%s", value);
    else if (!strcmp(name, "UseDen")) s->use_den = atoi(value);
    else if (!strcmp(name, "FriendlyName")) snprintf(s->friendly_name, sizeof s->friendly_name, "%s", value);
    else return 0;
    return 1;
}

static void draw_background(now_sharee *s, int surface, int from_row, int to_row)
{
    int w = conf.surface_w[surface];
    for (int y = from_row; y < to_row; y++)
        for (int x = 0; x < w; x++) {
            int line = (x % 64 == 0) || ((y + s->scroll) % 64 == 0);
            s->screens[surface][y * w + x] = line ? 0xFFFFFFFF : 0xFF000000 | ((x * 255 / w) << 16) | ((((y + s->scroll) & 255)) << 8) | (surface * 120);
        }
}

EXPORT now_sharee *NowSharee_New(now_settings *settings)
{
    load_conf();
    now_sharee *s = calloc(1, sizeof *s);
    s->settings = settings;
    s->status = STATUS_NOT_CONNECTED;
    s->auth.sharee = s->access.sharee = s->input.sharee = s->surfaces.sharee = s;
    for (int i = 0; i < conf.surface_count; i++) {
        surface_def *d = &s->surfaces.defs[i];
        int left = i == 0 ? 0 : s->surfaces.defs[i - 1].rect[2];
        d->size = sizeof *d, d->surfaceId = (uint16_t)(i + 1);
        d->rect[0] = d->nativeRect[0] = (uint16_t)left, d->rect[1] = d->nativeRect[1] = 0;
        d->rect[2] = d->nativeRect[2] = (uint16_t)(left + conf.surface_w[i]), d->rect[3] = d->nativeRect[3] = (uint16_t)conf.surface_h[i];
        d->dpiX = d->dpiY = 96, d->pctScaleX = d->pctScaleY = 100;
        s->screens[i] = malloc((size_t)conf.surface_w[i] * conf.surface_h[i] * 4);
        draw_background(s, i, 0, conf.surface_h[i]);
    }
    s->surfaces.count = conf.surface_count;
    s->surfaces.current = 1;
    for (int i = 0; i < MAX_IDS && conf.actions[i]; i++)
        s->caps.defs[s->caps.count++] = (input_action_def){ (uint16_t)conf.actions[i], 0 };
    for (int i = 0; i < MAX_IDS && conf.access[i]; i++)
        s->access.enabled[i] = conf.access[i];
    for (int i = 0; i < 4; i++) {
        snprintf(s->channels[i].name, sizeof s->channels[i].name, "%s", channel_names[i]);
        s->channels[i].id = (uint32_t)(i + 1);
        s->channels[i].sharee = s;
        pthread_mutex_init(&s->channels[i].lock, NULL);
    }
    snprintf(sharer_cert, sizeof sharer_cert, "CN=%s, O=now stand-in, serial %s", conf.host, conf.id);
    return s;
}

static void ft_join(ft_session *f)
{
    if (!f->joined) {
        pthread_join(f->thread, NULL);
        f->joined = 1;
    }
}

EXPORT void NowSharee_Free(now_sharee *s)
{
    for (int i = 0; i < 4; i++) {
        for (ft_session *f = s->channels[i].transfers, *next; f; f = next) {
            next = f->next;
            pthread_mutex_lock(&f->lock);
            f->cancelled = 1;
            pthread_cond_signal(&f->resume);
            pthread_mutex_unlock(&f->lock);
            ft_join(f);
            free(f);
        }
        for (exec_session *e = s->channels[i].execs, *next; e; e = next) {
            next = e->next;
            pthread_join(e->thread, NULL);
            free(e);
        }
    }
    for (int i = 0; i < MAX_SURFACES; i++)
        free(s->screens[i]);
    free(s);
}

EXPORT void NowSharee_SetCallback(now_sharee *s, const char *name, void *fn) { set_callback(&s->cb, name, fn); }
EXPORT void *NowSharee_GetAuth(now_sharee *s) { return &s->auth; }
EXPORT void *NowSharee_GetAccess(now_sharee *s) { return &s->access; }
EXPORT void *NowSharee_GetInput(now_sharee *s) { return &s->input; }
EXPORT void *NowSharee_GetCodec(now_sharee *s) { return &s->codec; }
EXPORT void *NowSharee_GetSurfaceManager(now_sharee *s) { return &s->surfaces; }
EXPORT void *NowSharee_GetCapabilities(now_sharee *s) { return &s->caps; }
EXPORT uint32_t NowSharee_GetStatus(now_sharee *s) { return s->status; }
EXPORT int NowSharee_Closing(now_sharee *s) { return s->closing; }

static int access_enabled(now_sharee *s, int id) { return has_id(s->access.enabled, id); }

static int fail(now_sharee *s, uint32_t status)
{
    s->status = status;
    return 0;
}

EXPORT int NowSharee_Connect(now_sharee *s, int timeout_seconds)
{
    time_t started = time(NULL);
    now_settings *settings = s->settings;

    if (settings->use_den) {
        if (strcmp(settings->den_url, conf.den) != 0)
            return fail(s, STATUS_DEN_UNREACHABLE);
        if (strcmp(settings->hostname, conf.id) != 0)
            return fail(s, STATUS_HOST_NOT_FOUND);
    } else if (strcmp(settings->hostname, conf.host) != 0) {
        return fail(s, STATUS_HOST_NOT_FOUND);
    }

    fn_verify verify = get_callback(&s->cb, "VerifyCertificate");
    int trusted = cert_trusted(settings->hostname);
    if (verify && !verify(s, sharer_cert, trusted ? 0 : 1, 0))
        return fail(s, STATUS_CERT_REJECTED);

    now_auth *auth = &s->auth;
    auth->type = 0;
    fn_ctx begin = get_callback(&auth->cb, "OnClientBegin");
    int ok = begin && begin(auth) && auth->type && has_id(conf.auth, auth->type);
    if (ok && auth->type == 1) {
        fn_ctx_ptr_ptr challenge = get_callback(&auth->pfp.cb, "OnPfpChallenge");
        ok = challenge && challenge(&auth->pfp, &auth->pfp, conf.question) && strcmp(auth->pfp.answer, conf.answer) == 0;
    } else if (ok && auth->type == 2) {
        ok = strcmp(auth->password, conf.password) == 0;
    } else if (ok && auth->type == 8) {
        ok = strcmp(auth->username, conf.user) == 0 && strcmp(auth->password, conf.password) == 0;
    }
    if (timeout_seconds > 0 && time(NULL) - started > timeout_seconds) {
        return fail(s, STATUS_TIMEOUT);
    }
    fn_ctx_ptr result = get_callback(&auth->cb, ok ? "OnSuccess" : "OnFailure");
    if (result)
        result(auth, auth);
    if (!ok)
        return fail(s, STATUS_AUTH_FAILED);

    s->status = STATUS_OK;
    s->connected = 1, s->closing = 0;
    s->session_id = (uint32_t)getpid() ^ now_seconds();

    fn_channel open = get_callback(&s->cb, "ChannelOpen");
    for (int i = 0; i < 4; i++)
        if (open)
            open(s, s->channels[i].name, s->channels[i].id, &s->channels[i]);

    fn_chat_sync sync = get_callback(&s->channels[3].cb, "OnSync");
    if (sync)
        sync(&s->channels[3], now_seconds(), 0, conf.name, 1, "available");

    associate_info info = { sizeof info, 0, 0, 0, 0, 0, s->session_id };
    fn_ctx_ptr_ptr associate = get_callback(&s->cb, "OnAssociateInfo");
    if (associate)
        associate(s, s, &info);
    return 1;
}

EXPORT int NowSharee_SendAssociateRequest(now_sharee *s, uint8_t flags, uint32_t session_id)
{
    (void)flags;
    return s->connected && session_id == s->session_id;
}

EXPORT uint32_t NowSharee_GetSurfaceWidth(now_sharee *s)
{
    surface_def *d = &s->surfaces.defs[s->surfaces.current - 1];
    return (uint32_t)(d->rect[2] - d->rect[0]);
}

EXPORT uint32_t NowSharee_GetSurfaceHeight(now_sharee *s)
{
    surface_def *d = &s->surfaces.defs[s->surfaces.current - 1];
    return (uint32_t)(d->rect[3] - d->rect[1]);
}

static void send_update(now_sharee *s, uint16_t codec, int x, int y, int w, int h, void *data, uint32_t size)
{
    fn_ctx_ptr update = get_callback(&s->cb, "GraphicsUpdate");
    if (!update || !s->started || !access_enabled(s, ACCESS_VIEW))
        return;
    update_msg msg = { sizeof msg, 0, 0, 0, 0, codec, s->surfaces.current, ++s->frame, 0,
                       { (uint16_t)x, (uint16_t)y, (uint16_t)w, (uint16_t)h }, size, data };
    update(s, &msg);
}

static void send_screen(now_sharee *s)
{
    int surface = s->surfaces.current - 1, w = conf.surface_w[surface], h = conf.surface_h[surface];
    send_update(s, 0, 0, 0, w, h, s->screens[surface], (uint32_t)(w * h * 4));
}

static void send_surface(now_sharee *s)
{
    int surface = s->surfaces.current - 1;
    surface_list_req req = { sizeof req, 0, 0, 0, 0, s->frame, (uint16_t)conf.surface_w[surface], (uint16_t)conf.surface_h[surface],
                             (uint8_t)s->surfaces.count, { 0 } };
    for (int i = 0; i < s->surfaces.count; i++)
        req.surfaces[i] = s->surfaces.defs[i].surfaceId;
    fn_ctx_ptr list = get_callback(&s->cb, "OnSurfaceListReq");
    if (list)
        list(s, &req);
    send_screen(s);
}

EXPORT int NowSharee_Start(now_sharee *s)
{
    if (!s->connected)
        return 0;
    s->started = 1;

    static uint8_t arrow[16 * 16 * 4];
    for (int y = 0; y < 16; y++)
        for (int x = 0; x < 16; x++)
            ((uint32_t *)arrow)[y * 16 + x] = x <= y && x + y < 24 ? (x == 0 || x == y || x + y == 23 ? 0xFF000000 : 0xFFFFFFFF) : 0;
    cursor_def cursor = { 16, 16, 0, 0, arrow };
    fn_ctx_ptr_ptr cursor_cb = get_callback(&s->input.cb, "OnMouseCursor");
    if (cursor_cb)
        cursor_cb(&s->input, &s->input, &cursor);

    send_surface(s);
    return 1;
}

EXPORT void NowSharee_Close(now_sharee *s, int status)
{
    if (!s->connected)
        return;
    s->closing = 1;
    fn_channel close_cb = get_callback(&s->cb, "ChannelClose");
    for (int i = 0; i < 4; i++)
        if (close_cb)
            close_cb(s, s->channels[i].name, s->channels[i].id, &s->channels[i]);
    s->connected = s->started = 0;
    s->status = status ? (uint32_t)status : STATUS_CLOSED;
    fn_ctx_ptr terminated = get_callback(&s->cb, "Terminated");
    if (terminated)
        terminated(s, s);
}

/* ---------- input: keyboard, mouse, actions ---------- */

EXPORT int NowSharee_SendKeyboardEvent(now_sharee *s, uint8_t down, uint16_t vk)
{
    if (!s->connected || !access_enabled(s, ACCESS_INPUT))
        return 0;
    uint16_t key = vk & 0xFF;
    if (key == 0x10 || key == 0xA0 || key == 0xA1) {
        s->shift = down;
        return 1;
    }
    if (!down)
        return 1;

    char c = 0;
    int upper = s->shift ^ s->caps_lock;
    if (key >= 'A' && key <= 'Z') c = upper ? (char)key : (char)(key + 32);
    else if (key >= '0' && key <= '9') c = (char)key;
    else if (key == 0x20) c = ' ';
    else if (key == 0x0D) c = '\n';
    else if (key == 0x09) c = '\t';
    else if (key == 0xBE) c = '.';
    else if (key == 0xBC) c = ',';
    else if (key == 0xBD) c = s->shift ? '_' : '-';
    if (c) {
        append_home("typed.txt", &c, 1);
    } else if (key == 0x08) {
        char path[1200];
        struct stat st;
        home_path(path, sizeof path, "typed.txt");
        if (stat(path, &st) == 0 && st.st_size > 0 && truncate(path, st.st_size - 1) != 0)
            return 0;
    }
    return 1;
}

EXPORT int NowSharee_SendToggleEvent(now_sharee *s, uint8_t on, uint16_t vk)
{
    if (!s->connected || !access_enabled(s, ACCESS_INPUT))
        return 0;
    if (vk == 0x14) s->caps_lock = on;
    else if (vk == 0x90) s->num_lock = on;
    else if (vk == 0x91) s->scroll_lock = on;
    else return 0;
    return 1;
}

EXPORT int NowSharee_SendMouseEvent(now_sharee *s, uint8_t buttons, int x, int y)
{
    if (!s->connected || !access_enabled(s, ACCESS_INPUT))
        return 0;
    int surface = s->surfaces.current - 1, w = conf.surface_w[surface], h = conf.surface_h[surface];
    x = x < 0 ? 0 : x >= w ? w - 1 : x;
    y = y < 0 ? 0 : y >= h ? h - 1 : y;
    now_input *input = &s->input;
    input->x = x, input->y = y;

    if (buttons & 0x03) {
        static uint32_t colour;
        colour = buttons & 0x01 ? 0xFFFF0000 : 0xFF0000FF;
        int left = x < 2 ? 0 : x - 2, top = y < 2 ? 0 : y - 2;
        int right = x + 3 > w ? w : x + 3, bottom = y + 3 > h ? h : y + 3;
        for (int row = top; row < bottom; row++)
            for (int col = left; col < right; col++)
                s->screens[surface][row * w + col] = colour;
        send_update(s, 1, left, top, right - left, bottom - top, &colour, 4);
    }

    fn_mouse_position position = get_callback(&input->cb, "OnMousePosition");
    if (position)
        position(input, input, buttons, (int16_t)x, (int16_t)y);
    if (buttons != input->buttons) {
        input->buttons = buttons;
        fn_mouse_state state = get_callback(&input->cb, "OnMouseState");
        if (state)
            state(input, input, buttons);
    }
    return 1;
}

/* the screen moves up by dy rows (down for a negative dy); the band uncovered is drawn anew */
EXPORT int NowSharee_SendMouseScrollEvent(now_sharee *s, uint8_t flags, int dx, int dy)
{
    (void)flags; (void)dx;
    if (!s->connected || !access_enabled(s, ACCESS_INPUT) || dy == 0)
        return 0;
    int surface = s->surfaces.current - 1, w = conf.surface_w[surface], h = conf.surface_h[surface];
    int rows = dy > 0 ? (dy > h ? h : dy) : (-dy > h ? h : -dy);
    uint32_t *screen = s->screens[surface];
    s->scroll += dy;
    if (dy > 0) {
        memmove(screen, screen + rows * w, (size_t)(h - rows) * w * 4);
        draw_background(s, surface, h - rows, h);
    } else {
        memmove(screen + rows * w, screen, (size_t)(h - rows) * w * 4);
        draw_background(s, surface, 0, rows);
    }
    send_screen(s);
    return 1;
}

EXPORT int NowSharee_SendActionEvent(now_sharee *s, uint8_t flags, uint16_t code)
{
    if (!s->connected || !access_enabled(s, ACCESS_INPUT) || !has_id(conf.actions, code))
        return 0;
    char line[64];
    int n = snprintf(line, sizeof line, "action %u flags %u\n", code, flags);
    append_home("actions.log", line, (size_t)n);
    return 1;
}

EXPORT input_action_def *NowCapabilities_GetInputActionDef(now_caps *caps, uint16_t code)
{
    for (int i = 0; i < caps->count; i++)
        if (caps->defs[i].code == code)
            return &caps->defs[i];
    return NULL;
}

EXPORT void *NowKeyboard_New(void) { return calloc(1, sizeof(now_keyboard)); }
EXPORT void NowKeyboard_Free(void *kb) { free(kb); }
EXPORT void NowKeyboard_SetCallback(now_keyboard *kb, const char *name, void *fn) { set_callback(&kb->cb, name, fn); }

/* brings the remote lock keys in line with the local ones, then hands the key on */
EXPORT int NowKeyboard_Input(now_keyboard *kb, uint8_t down, uint16_t vk)
{
    static const struct { int flag; uint16_t vk; } locks[] = { { 0x01, 0x91 }, { 0x02, 0x90 }, { 0x04, 0x14 } };
    fn_toggle_keys get = get_callback(&kb->cb, "GetToggleKeys");
    fn_keyboard toggle = get_callback(&kb->cb, "OnToggle"), output = get_callback(&kb->cb, "OnOutput");
    if (get && toggle) {
        int flags = get(kb, kb);
        for (int i = 0; i < 3; i++)
            if ((flags & locks[i].flag) != (kb->toggles & locks[i].flag))
                toggle(kb, kb, ((uint32_t)((flags & locks[i].flag) != 0) << 16) | locks[i].vk);
        kb->toggles = flags;
    }
    return output ? output(kb, kb, ((uint32_t)down << 16) | vk) : 0;
}

EXPORT void NowInput_SetCallback(now_input *input, const char *name, void *fn) { set_callback(&input->cb, name, fn); }
EXPORT int NowInput_IsEnabled(now_input *input) { return !input->view_only && input->sharee->started; }
EXPORT void NowInput_SetViewOnlyMode(now_input *input, int view_only) { input->view_only = view_only; }
EXPORT int NowInput_GetViewOnlyMode(now_input *input) { return input->view_only; }

/* macOS virtual key codes to the virtual keys the sharer takes; flags: the modifier flags, unused */
EXPORT uint32_t NowInput_GetVirtualKeyCodeFromKeyCode(now_input *input, uint32_t keycode, uint32_t flags)
{
    static const char letters[] = "ASDFHGZXCV\0BQWERYT123465=97-80]OU[IP\rLJ'K;\\,/NM.";
    static const struct { uint32_t keycode, vk; } others[] = {
        { 0x24, 0x0D }, { 0x30, 0x09 }, { 0x31, 0x20 }, { 0x33, 0x08 }, { 0x35, 0x1B }, { 0x37, 0x15B }, { 0x38, 0xA0 },
        { 0x39, 0x14 }, { 0x3A, 0xA4 }, { 0x3B, 0xA2 }, { 0x3C, 0xA1 }, { 0x3E, 0xA3 }, { 0x7B, 0x125 }, { 0x7C, 0x127 },
        { 0x7D, 0x128 }, { 0x7E, 0x126 }, { 0x2B, 0xBC }, { 0x2F, 0xBE }, { 0x1B, 0xBD },
    };
    (void)input; (void)flags;
    for (size_t i = 0; i < sizeof others / sizeof *others; i++)
        if (others[i].keycode == keycode)
            return others[i].vk;
    if (keycode < sizeof letters - 1) {
        char c = letters[keycode];
        if ((c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
            return (uint32_t)c;
    }
    return 0;
}

/* ---------- access control ---------- */

EXPORT void NowAccess_SetCallback(now_access *a, const char *name, void *fn) { set_callback(&a->cb, name, fn); }
EXPORT int NowAccess_IsEnabled(now_access *a, int id) { return has_id(a->enabled, id); }
EXPORT int NowAccess_CanEnable(now_access *a, int id) { return has_id(a->enabled, id) || has_id(conf.grant, id); }

EXPORT void NowAccess_SendRequest(now_access *a, int id)
{
    if (NowAccess_CanEnable(a, id)) {
        if (!has_id(a->enabled, id))
            for (int i = 0; i < MAX_IDS - 1; i++)
                if (!a->enabled[i]) {
                    a->enabled[i] = id;
                    break;
                }
        fn_access_enable cb = get_callback(&a->cb, "OnEnable");
        if (cb)
            cb(a, a, (uint16_t)id);
    } else {
        fn_access_failure cb = get_callback(&a->cb, "OnFailure");
        if (cb)
            cb(a, a, (uint16_t)id, 1);
    }
}

EXPORT const char *NowAccess_GetReasonText(now_access *a, int id, int reason)
{
    const char *what = id > 0 && id <= 6 ? access_names[id] : "this";
    if (reason == 1)
        snprintf(a->reason, sizeof a->reason, "Access to %s was denied by %s", what, conf.name);
    else
        snprintf(a->reason, sizeof a->reason, "Access to %s failed (reason %d)", what, reason);
    return a->reason;
}

/* ---------- sign-in ---------- */

EXPORT void NowAuth_SetCallback(now_auth *a, const char *name, void *fn) { set_callback(&a->cb, name, fn); }
EXPORT int NowAuth_IsSupported(now_auth *a, int type) { (void)a; return has_id(conf.auth, type); }
EXPORT void NowAuth_SetType(now_auth *a, int type) { a->type = type; }
EXPORT int NowAuth_Init(now_auth *a) { memset(a->pfp.answer, 0, sizeof a->pfp.answer); return a->type != 0; }
EXPORT void *NowAuth_GetPfp(now_auth *a) { return &a->pfp; }
EXPORT void NowAuth_SetPassword(now_auth *a, const char *password) { snprintf(a->password, sizeof a->password, "%s", password ? password : ""); }
EXPORT void NowAuth_SetUsername(now_auth *a, const char *username) { snprintf(a->username, sizeof a->username, "%s", username ? username : ""); }

EXPORT void NowPfp_SetCallback(now_pfp *p, const char *name, void *fn) { set_callback(&p->cb, name, fn); }
EXPORT void NowPfp_SetAnswer(now_pfp *p, const char *answer) { snprintf(p->answer, sizeof p->answer, "%s", answer ? answer : ""); }
EXPORT const char *NowPfp_GetQuestion(now_pfp *p) { (void)p; return conf.question; }
EXPORT void NowPfp_SetFriendlyName(now_pfp *p, const char *name) { snprintf(p->friendly_name, sizeof p->friendly_name, "%s", name ? name : ""); }
EXPORT void NowPfp_SetFriendlyText(now_pfp *p, const char *text) { snprintf(p->friendly_text, sizeof p->friendly_text, "%s", text ? text : ""); }

/* ---------- codec and surfaces ---------- */

EXPORT void NowCodec_SetSize(now_codec *c, uint32_t width, uint32_t height) { c->width = width, c->height = height; }
EXPORT void NowCodec_Reset(now_codec *c) { (void)c; }

EXPORT int NowCodec_Decode(now_codec *c, uint8_t *buffer, uint32_t stride, uint16_t x, uint16_t y, uint16_t w, uint16_t h,
                           const uint8_t *data, uint32_t size, uint16_t codec)
{
    if (!buffer || x + w > c->width || y + h > c->height)
        return 0;
    if (codec == 0 && size == (uint32_t)w * h * 4) {
        for (int row = 0; row < h; row++)
            memcpy(buffer + (size_t)(y + row) * stride + x * 4, data + (size_t)row * w * 4, (size_t)w * 4);
        return 1;
    }
    if (codec == 1 && size == 4) {
        for (int row = 0; row < h; row++)
            for (int col = 0; col < w; col++)
                memcpy(buffer + (size_t)(y + row) * stride + (x + col) * 4, data, 4);
        return 1;
    }
    return 0;
}

EXPORT int NowSurfaceManager_GetCount(now_surfaces *m) { return m->count; }
EXPORT surface_def *NowSurfaceManager_GetSurfaceByIndex(now_surfaces *m, int index) { return index >= 0 && index < m->count ? &m->defs[index] : NULL; }
EXPORT surface_def *NowSurfaceManager_GetSurface(now_surfaces *m, uint16_t id) { return id >= 1 && id <= m->count ? &m->defs[id - 1] : NULL; }
EXPORT uint16_t NowSurfaceManager_GetSurfaceId(now_surfaces *m) { return m->current; }

EXPORT int NowSurfaceManager_SetSurface(now_surfaces *m, uint16_t id)
{
    if (id < 1 || id > m->count)
        return 0;
    m->current = id;
    send_surface(m->sharee);
    return 1;
}

/* ---------- channels ---------- */

EXPORT void NowChannel_SetCallback(now_channel *c, const char *name, void *fn) { set_callback(&c->cb, name, fn); }
EXPORT int NowChannel_Start(now_channel *c) { c->started = 1; return 1; }
EXPORT int NowChannel_Stop(now_channel *c) { c->started = 0; return 1; }

/* chat */

EXPORT void NowChat_SetFriendlyName(now_channel *c, const char *name) { snprintf(c->local_name, sizeof c->local_name, "%s", name ? name : ""); }
EXPORT const char *NowChat_GetRemoteFriendlyName(now_channel *c) { (void)c; return conf.name; }

EXPORT int NowChat_SendText(now_channel *c, const char *text, uint32_t flags)
{
    now_sharee *s = c->sharee;
    if (!s->connected || !access_enabled(s, ACCESS_CHAT))
        return 0;
    char line[2048];
    int n = snprintf(line, sizeof line, "%s: %s\n", c->local_name[0] ? c->local_name : "viewer", text);
    append_home("chat.log", line, (size_t)(n < (int)sizeof line ? n : (int)sizeof line - 1));
    fn_chat_text reply = get_callback(&c->cb, "OnText");
    if (reply) {
        snprintf(line, sizeof line, "Received \"%s\"", text);
        reply(c, (uint8_t)flags, now_seconds(), (uint32_t)++c->next_session, line);
    }
    return 1;
}

/* file transfer */

static void ft_notify(ft_session *f, const char *name)
{
    fn_ctx_ptr_ptr cb = get_callback(&f->channel->cb, name);
    if (cb)
        cb(f->channel, f, NULL);
}

static void *ft_run(void *arg)
{
    ft_session *f = arg;
    char part[1600];
    snprintf(part, sizeof part, "%s.part", f->target);
    FILE *in = fopen(f->source, "rb"), *out = in ? fopen(part, f->transferred ? "ab" : "wb") : NULL;
    if (!in || !out) {
        if (in)
            fclose(in);
        ft_notify(f, "OnAbort");
        return NULL;
    }
    fseek(in, (long)f->transferred, SEEK_SET);
    static const size_t chunk = 65536;
    char *buffer = malloc(chunk);
    for (;;) {
        pthread_mutex_lock(&f->lock);
        while (f->suspended && !f->cancelled)
            pthread_cond_wait(&f->resume, &f->lock);
        int cancelled = f->cancelled;
        pthread_mutex_unlock(&f->lock);
        if (cancelled)
            break;
        size_t n = fread(buffer, 1, chunk, in);
        if (n == 0)
            break;
        fwrite(buffer, 1, n, out);
        fflush(out);
        f->transferred += n;
        ft_notify(f, "OnUpdate");
        if (conf.rate > 0)
            usleep((useconds_t)(n * 1000000 / (size_t)conf.rate));
    }
    free(buffer);
    fclose(in);
    fclose(out);
    if (f->cancelled) {
        unlink(part);
    } else if (f->transferred == f->size) {
        rename(part, f->target);
        f->done = 1;
        ft_notify(f, "OnFinish");
    } else {
        ft_notify(f, "OnAbort");
    }
    return NULL;
}

static ft_session *ft_start(now_channel *c, const char *filename, int id, uint64_t from)
{
    struct stat st;
    now_sharee *s = c->sharee;
    if (!s->connected || !access_enabled(s, ACCESS_FILE_TRANSFER) || stat(filename, &st) != 0 || !S_ISREG(st.st_mode))
        return NULL;
    ft_session *f = calloc(1, sizeof *f);
    f->id = id, f->channel = c, f->size = (uint64_t)st.st_size, f->transferred = from;
    snprintf(f->source, sizeof f->source, "%s", filename);
    const char *base = strrchr(filename, '/');
    snprintf(f->name, sizeof f->name, "%s", base ? base + 1 : filename);
    char downloads[1200];
    home_path(downloads, sizeof downloads, "Downloads");
    mkdir(conf.home, 0755);
    mkdir(downloads, 0755);
    snprintf(f->target, sizeof f->target, "%s/%s", downloads, f->name);
    pthread_mutex_init(&f->lock, NULL);
    pthread_cond_init(&f->resume, NULL);
    pthread_mutex_lock(&c->lock);
    f->next = c->transfers;
    c->transfers = f;
    pthread_mutex_unlock(&c->lock);
    pthread_create(&f->thread, NULL, ft_run, f);
    return f;
}

EXPORT int NowFileTransfer_SendFile(now_channel *c, ft_session **session, const char *filename)
{
    *session = ft_start(c, filename, ++c->next_session, 0);
    return *session != NULL;
}

EXPORT ft_session *NowFileTransfer_GetSessionById(now_channel *c, int id)
{
    pthread_mutex_lock(&c->lock);
    ft_session *f = c->transfers;
    while (f && f->id != id)
        f = f->next;
    pthread_mutex_unlock(&c->lock);
    return f;
}

static void ft_control(ft_session *f, int suspend, int cancel, const char *response)
{
    if (!f)
        return;
    pthread_mutex_lock(&f->lock);
    if (cancel) f->cancelled = 1;
    else f->suspended = suspend;
    pthread_cond_signal(&f->resume);
    pthread_mutex_unlock(&f->lock);
    if (cancel)
        ft_join(f);
    ft_notify(f, response);
}

EXPORT void NowFileTransfer_Suspend(now_channel *c, ft_session *f) { (void)c; ft_control(f, 1, 0, "OnSuspendRsp"); }
EXPORT void NowFileTransfer_Resume(now_channel *c, ft_session *f) { (void)c; ft_control(f, 0, 0, "OnResumeRsp"); }
EXPORT void NowFileTransfer_Cancel(now_channel *c, ft_session *f) { (void)c; ft_control(f, 0, 1, "OnCancelRsp"); }

/* starts the transfer again from the part already received */
EXPORT int NowFileTransfer_Retry(now_channel *c, ft_session **session, const char *filename, int id)
{
    ft_session *old = NowFileTransfer_GetSessionById(c, id);
    uint64_t from = 0;
    if (old) {
        ft_join(old);
        char part[1600];
        struct stat st;
        snprintf(part, sizeof part, "%s.part", old->target);
        from = old->done ? 0 : stat(part, &st) == 0 ? (uint64_t)st.st_size : 0;
    }
    *session = ft_start(c, filename, ++c->next_session, from);
    if (*session) {
        fn_ctx_ptr_ptr cb = get_callback(&c->cb, "OnRetryRsp");
        if (cb)
            cb(c, *session, NULL);
    }
    return *session != NULL;
}

EXPORT uint64_t NowFileTransferSessionContext_GetTransferSize(ft_session *f) { return f->transferred; }
EXPORT int NowFileTransferSessionContext_GetId(ft_session *f) { return f->id; }
EXPORT const char *NowFileTransferSessionContext_GetFileName(ft_session *f) { return f->name; }
EXPORT uint64_t NowFileTransferSessionContext_GetFileSize(ft_session *f) { return f->size; }

/* commands */

enum { EXEC_CMD, EXEC_RUN, EXEC_SHELL, EXEC_BATCH, EXEC_POWERSHELL, EXEC_PROCESS, EXEC_APPLESCRIPT };

static void exec_status(exec_session *e, const char *name, uint32_t status)
{
    fn_exec_status cb = get_callback(&e->channel->cb, name);
    if (cb)
        cb(e->channel, e, status, NULL);
}

static void *exec_run(void *arg)
{
    exec_session *e = arg;
    int pipes[2];
    if (pipe(pipes) != 0) {
        exec_status(e, "OnAbort", 2);
        return NULL;
    }
    posix_spawn_file_actions_t actions;
    posix_spawn_file_actions_init(&actions);
    posix_spawn_file_actions_addclose(&actions, pipes[0]);
    posix_spawn_file_actions_adddup2(&actions, pipes[1], 1);
    posix_spawn_file_actions_adddup2(&actions, pipes[1], 2);
    posix_spawn_file_actions_addclose(&actions, pipes[1]);
    posix_spawn_file_actions_addchdir_np(&actions, conf.home);

    char script[1200];
    char *argv[4];
    if (e->style == EXEC_SHELL || e->style == EXEC_BATCH) {
        snprintf(script, sizeof script, "%s/.exec-%d.sh", conf.home, e->id);
        FILE *f = fopen(script, "w");
        if (f) {
            fputs(e->command, f);
            fclose(f);
        }
        argv[0] = e->shell, argv[1] = script, argv[2] = NULL;
    } else {
        argv[0] = "/bin/sh", argv[1] = "-c", argv[2] = e->command, argv[3] = NULL;
    }
    int spawned = posix_spawnp(&e->pid, argv[0], &actions, NULL, argv, environ);
    posix_spawn_file_actions_destroy(&actions);
    close(pipes[1]);
    if (spawned != 0) {
        close(pipes[0]);
        exec_status(e, "OnAbort", (uint32_t)spawned);
        return NULL;
    }

    fn_exec_output output = get_callback(&e->channel->cb, "OnOutput");
    char buffer[4096];
    ssize_t n;
    while ((n = read(pipes[0], buffer, sizeof buffer)) > 0) {
        if (e->to_disk) {
            FILE *f = fopen(e->output_path, "a");
            if (f) {
                fwrite(buffer, 1, (size_t)n, f);
                fclose(f);
            }
        }
        if (output)
            output(e->channel, e, buffer, (uint32_t)n, 0, NULL);
    }
    close(pipes[0]);
    if (output)
        output(e->channel, e, "", 0, 1, NULL);
    int status = 0;
    waitpid(e->pid, &status, 0);
    if (e->style == EXEC_SHELL || e->style == EXEC_BATCH)
        unlink(script);
    exec_status(e, "OnResult", WIFEXITED(status) ? (uint32_t)WEXITSTATUS(status) : 128u + (uint32_t)WTERMSIG(status));
    return NULL;
}

static const char *on_path(const char *program)
{
    static char found[1024];
    const char *path = getenv("PATH");
    while (path && *path) {
        const char *colon = strchr(path, ':');
        int length = colon ? (int)(colon - path) : (int)strlen(path);
        snprintf(found, sizeof found, "%.*s/%s", length, path, program);
        if (access(found, X_OK) == 0)
            return found;
        path = colon ? colon + 1 : NULL;
    }
    return NULL;
}

static void quote(char *out, size_t size, const char *text)
{
    size_t n = 0;
    out[n++] = '\'';
    for (; *text && n + 5 < size; text++) {
        if (*text == '\'') {
            memcpy(out + n, "'\\''", 4);
            n += 4;
        } else {
            out[n++] = *text;
        }
    }
    out[n++] = '\'';
    out[n] = 0;
}

/* runs one command of the given style; the session reports output, then its result or abort */
EXPORT exec_session *NowExec_Execute(now_channel *c, exec_params *p)
{
    now_sharee *s = c->sharee;
    exec_session *e = calloc(1, sizeof *e);
    e->channel = c, e->style = p->execStyle, e->id = ++c->next_session;
    pthread_mutex_lock(&c->lock);
    e->next = c->execs;
    c->execs = e;
    pthread_mutex_unlock(&c->lock);

    const char *missing = NULL;
    char quoted[1024], directory[1100];
    switch (p->execStyle) {
    case EXEC_CMD:
    case EXEC_RUN:
        snprintf(e->command, sizeof e->command, "%s", p->command ? p->command : "");
        break;
    case EXEC_SHELL:
    case EXEC_BATCH:
        snprintf(e->command, sizeof e->command, "%s", p->command ? p->command : "");
        snprintf(e->shell, sizeof e->shell, "%s", p->execStyle == EXEC_SHELL && p->shell && *p->shell ? p->shell : "/bin/sh");
        break;
    case EXEC_POWERSHELL:
        if (!on_path("pwsh"))
            missing = "pwsh";
        quote(quoted, sizeof quoted, p->command ? p->command : "");
        snprintf(e->command, sizeof e->command, "pwsh -NoProfile -Command %s", quoted);
        break;
    case EXEC_PROCESS:
        quote(quoted, sizeof quoted, p->filename ? p->filename : "");
        quote(directory, sizeof directory, p->directory && *p->directory ? p->directory : conf.home);
        snprintf(e->command, sizeof e->command, "cd %s && exec %s %s", directory, quoted, p->parameters ? p->parameters : "");
        break;
    case EXEC_APPLESCRIPT:
        if (!on_path("osascript"))
            missing = "osascript";
        quote(quoted, sizeof quoted, p->command ? p->command : "");
        snprintf(e->command, sizeof e->command, "osascript -e %s", quoted);
        break;
    default:
        missing = "style";
    }
    e->to_disk = p->outputToDisk;
    if (p->outputPath)
        snprintf(e->output_path, sizeof e->output_path, "%s%s%s", p->outputPath[0] == '/' ? "" : conf.home, p->outputPath[0] == '/' ? "" : "/", p->outputPath);

    if (!s->connected || !access_enabled(s, ACCESS_EXEC) || missing) {
        exec_status(e, "OnAbort", missing ? 127 : 5);
        pthread_mutex_lock(&c->lock);
        c->execs = e->next;
        pthread_mutex_unlock(&c->lock);
        free(e);
        return NULL;
    }
    mkdir(conf.home, 0755);
    pthread_create(&e->thread, NULL, exec_run, e);
    return e;
}

/* The library's log (called by 058's WaykManager.InitLog): the log file FILENAME in the folder PATH is opened
   for appending and gets a first line with the level and the filter. */
EXPORT int NowLog_Init(int level, const char *filter, const char *path, const char *filename)
{
    char full[4096];
    FILE *log;
    snprintf(full, sizeof full, "%s/%s", path ? path : ".", filename ? filename : "now.log");
    log = fopen(full, "a");
    if (!log)
        return -1;
    fprintf(log, "NowLog started: level %d, filter %s\n", level, filter ? filter : "");
    fclose(log);
    return 0;
}
