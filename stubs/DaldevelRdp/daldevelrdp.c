/*
 * Stand-in for the native RDP engine library DaldevelRdp (the entry points that 008's NativeRdp
 * and Clipboard call). There is no RDP server here: the engine plays the remote machine itself,
 * in the process, once the host name resolves:
 *  - connect resolves the host name (an unknown name fails with ERRCONNECT_DNS_NAME_NOT_FOUND),
 *    shows its certificate to the verify callback, asks the authenticate callback for missing
 *    credentials and checks them against DALDEVELRDP_ACCOUNT ("user:password", any non-empty
 *    credentials when unset), asking again with INVALID_USERNAME/INVALID_PASSWORD;
 *  - the remote desktop is a text editor: keys (scan codes, virtual keys, unicode) type into its
 *    text, Ctrl+C copies the text to the remote clipboard and offers it to the client, Ctrl+V
 *    pastes the remote clipboard, Enter on a line "logoff" ends the session; each character is
 *    drawn as a block into the caller's frame buffer and the region reported;
 *  - the clipboard channel "cliprdr" is a function table in the slot order of 008's
 *    CliprdrFunctions; the remote side takes the client's text formats and serves its own;
 *  - the custom virtual channels echo each message back to the client;
 *  - a monitor layout resizes the desktop when dynamic resolution is on.
 * Events reach the client from CheckEventHandles on the caller's update thread. The engine log
 * (ConfigureLogFile / ConfigureLogCallback / PrintMessage) tells what the remote machine did.
 * Built by DaldevelRdp.csproj with cc into libDaldevelRdp.so.
 */
#include <ctype.h>
#include <fcntl.h>
#include <netdb.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

#define ERRCONNECT_CONNECT_FAILED 0x00020006
#define ERRCONNECT_DNS_NAME_NOT_FOUND 0x00020005
#define ERRCONNECT_AUTHENTICATION_FAILED 0x00020009
#define ERRCONNECT_CONNECT_CANCELLED 0x0002000B
#define ERRCONNECT_CERTIFICATE_REJECTED 0x0002000D
#define ERRINFO_LOGOFF_BY_USER 0x0000000C

enum { AUTH_NLA, AUTH_TLS, AUTH_RDP, GW_AUTH_HTTP, GW_AUTH_RDG, GW_AUTH_RPC, INVALID_USERNAME, INVALID_PASSWORD };
enum { WLOG_TRACE, WLOG_DEBUG, WLOG_INFO, WLOG_WARN, WLOG_ERROR, WLOG_FATAL, WLOG_OFF };

#define CF_TEXT 1
#define CF_UNICODETEXT 13
#define CB_RESPONSE_OK 1
#define CB_RESPONSE_FAIL 2
#define CB_CAPSTYPE_GENERAL 1
#define CB_USE_LONG_FORMAT_NAMES 0x2
#define CB_CHANNEL_CLOSED 4
#define TEXT_MAX 4096

typedef bool (*AuthenticateCallback)(void *context, char *user, int cchUser, char *password, int cchPassword, char *domain, int cchDomain, int reason);
typedef bool (*ChannelCallback)(void *context, const char *name, void *iface);
typedef void (*ChannelReceivedDataCallback)(void *context, const char *name, const void *buffer, uint32_t size);
typedef void (*ClipboardUpdateCallback)(void *context, const char *buffer, int length);
typedef void (*DefaultCursorCallback)(void *context);
typedef void *(*DesktopSizeChangedCallback)(void *context, int width, int height);
typedef void *(*FreeCursorCallback)(void *context, void *id);
typedef bool (*LogCallback)(const char *message);
typedef void (*NewCursorCallback)(void *context, void *id, void *data, uint32_t x, uint32_t y, uint32_t w, uint32_t h, uint32_t hotX, uint32_t hotY);
typedef void (*ErrorCallback)(void *context, int code);
typedef void (*RegionUpdatedCallback)(void *context, int x, int y, int width, int height);
typedef void (*SetCursorCallback)(void *context, void *id);
typedef bool (*VerifyCertificateCallback)(void *context, const char *host, short port, const char *commonName, const char *subject, const char *issuer, const char *fingerprint, uint32_t flags);
typedef bool (*VerifyX509CertificateCallback)(void *context, const void *data, size_t length, const char *host, short port, uint32_t flags);
typedef uint32_t (*CliprdrFn)(void *cliprdr, void *message);

/* Messages of the clipboard channel, laid out as 008's structs (default alignment). */
typedef struct { int16_t msgType; int16_t msgFlags; uint32_t dataLen; } CliprdrHeader;
typedef struct { CliprdrHeader common; uint32_t numFormats; void *formats; } CliprdrFormatList;
typedef struct { uint32_t formatId; char *formatName; } CliprdrFormat;
typedef struct { CliprdrHeader common; uint32_t requestedFormatId; } CliprdrFormatDataRequest;
typedef struct { CliprdrHeader common; const void *requestedFormatData; } CliprdrFormatDataResponse;
typedef struct { CliprdrHeader common; uint32_t cCapabilitiesSets; void *capabilitySets; } CliprdrCapabilities;
typedef struct { int16_t capabilitySetType; int16_t capabilitySetLength; uint32_t version; uint32_t generalFlags; } CliprdrGeneralCapabilitySet;

/* Slots of the function table: handle, custom, then CliprdrFunctions in order. */
enum { SLOT_HANDLE, SLOT_CUSTOM, ServerCapabilities, ClientCapabilities, MonitorReady, TempDirectory, ClientFormatList, ServerFormatList,
	ClientFormatListResponse, ServerFormatListResponse, ClientLockClipboardData, ServerLockClipboardData, ClientUnlockClipboardData,
	ServerUnlockClipboardData, ClientFormatDataRequest, ServerFormatDataRequest, ClientFormatDataResponse, ServerFormatDataResponse,
	ClientFileContentsRequest, ServerFileContentsRequest, ClientFileContentsResponse, ServerFileContentsResponse, SLOT_COUNT };

enum { EV_PAINT, EV_CURSOR, EV_CHANNELS, EV_FORMAT_LIST, EV_FORMAT_LIST_RESPONSE, EV_DATA_REQUEST, EV_DATA_RESPONSE, EV_CHANNEL_DATA, EV_RESIZE, EV_LOGOFF };

typedef struct Event
{
	int type;
	int a, b, c, d;
	char *text;
	void *data;
	uint32_t size;
	struct Event *next;
} Event;

typedef struct Pair
{
	char *name;
	char *value;
	struct Pair *next;
} Pair;

typedef struct
{
	pthread_mutex_t lock;
	pthread_cond_t cond;
	char *hostname, *username, *password, *domain, *clientHostname, *home, *shell, *workingDirectory, *loadBalanceInfo, *preconnectionBlob;
	char *gatewayHostname, *gatewayUsername, *gatewayPassword, *gatewayDomain;
	uint32_t width, height, colorDepth, port, gatewayPort;
	int codecLevel, keyboardLayout, redirectSound;
	bool tls, nla, console, restrictedAdmin, redirectClipboard, dynamicResolution, displayControl, smartSizing;
	Pair *values, *drives;
	char *virtualChannels;
	AuthenticateCallback authenticate, gatewayAuthenticate;
	ChannelCallback channelConnected, channelDisconnected;
	ChannelReceivedDataCallback channelReceivedData;
	ClipboardUpdateCallback clipboardUpdate;
	NewCursorCallback newCursor;
	FreeCursorCallback freeCursor;
	SetCursorCallback setCursor;
	DefaultCursorCallback defaultCursor;
	ErrorCallback error;
	RegionUpdatedCallback regionUpdated;
	DesktopSizeChangedCallback desktopSizeChanged;
	VerifyCertificateCallback verifyCertificate;
	VerifyX509CertificateCallback verifyX509Certificate;
	uint8_t *buffer;
	bool connected, ended, ctrl, shift;
	uint32_t toggles;
	int lastError;
	Event *events;
	char text[TEXT_MAX];
	char *remoteClipboard;
	uint32_t *cursor;
	void *cliprdr[SLOT_COUNT];
	bool cliprdrOpen;
} Instance;

/* ---- engine log ---- */

static pthread_mutex_t logLock = PTHREAD_MUTEX_INITIALIZER;
static FILE *logFile;
static int logFileLevel = WLOG_OFF;
static LogCallback logCallback;
static int logCallbackLevel = WLOG_OFF;
static const char *levelNames[] = { "TRACE", "DEBUG", "INFO", "WARN", "ERROR", "FATAL", "OFF" };

static void log_line(int level, const char *tag, const char *message)
{
	char line[8192];
	struct timeval now;
	struct tm tm;

	if (level < 0 || level >= WLOG_OFF)
		return;
	gettimeofday(&now, NULL);
	localtime_r(&now.tv_sec, &tm);
	snprintf(line, sizeof(line), "[%02d:%02d:%02d:%03d] [%s][%s] - %s", tm.tm_hour, tm.tm_min, tm.tm_sec, (int)(now.tv_usec / 1000), levelNames[level], tag, message);
	pthread_mutex_lock(&logLock);
	if (logFile && level >= logFileLevel)
	{
		fprintf(logFile, "%s\n", line);
		fflush(logFile);
	}
	if (logCallback && level >= logCallbackLevel)
		logCallback(line);
	pthread_mutex_unlock(&logLock);
}

static void logf_(int level, const char *format, ...)
{
	char message[6144];
	va_list args;

	va_start(args, format);
	vsnprintf(message, sizeof(message), format, args);
	va_end(args);
	log_line(level, "remote", message);
}

bool csharp_configure_log_file(int level, const char *path, const char *name)
{
	char file[4096];

	if (!path || !name)
		return false;
	snprintf(file, sizeof(file), "%s/%s", path, name);
	pthread_mutex_lock(&logLock);
	if (logFile)
		fclose(logFile);
	logFile = fopen(file, "a");
	logFileLevel = level;
	pthread_mutex_unlock(&logLock);
	return logFile != NULL;
}

bool csharp_configure_log_callback(int level, LogCallback fn)
{
	pthread_mutex_lock(&logLock);
	logCallback = fn;
	logCallbackLevel = level;
	pthread_mutex_unlock(&logLock);
	return true;
}

void csharp_print_message(const char *tag, int level, uint32_t line, const char *file, const char *function, const char *message)
{
	log_line(level, tag, message);
}

const char *csharp_get_error_info_string(int code)
{
	switch (code)
	{
	case 0: return "Success";
	case ERRCONNECT_CONNECT_FAILED: return "The connection failed: no host name was given";
	case ERRCONNECT_DNS_NAME_NOT_FOUND: return "The host name could not be resolved";
	case ERRCONNECT_AUTHENTICATION_FAILED: return "The user name or the password is not valid";
	case ERRCONNECT_CONNECT_CANCELLED: return "The connection was cancelled";
	case ERRCONNECT_CERTIFICATE_REJECTED: return "The server's certificate was not accepted";
	case ERRINFO_LOGOFF_BY_USER: return "The user logged off the remote session";
	default: return "Unknown error";
	}
}

/* ---- helpers ---- */

static char *dup_or_null(const char *s)
{
	return s ? strdup(s) : NULL;
}

static void set_string(char **field, const char *value)
{
	free(*field);
	*field = dup_or_null(value);
}

static bool empty(const char *s)
{
	return !s || !*s;
}

static void push_event(Instance *instance, int type, int a, int b, int c, int d, const char *text, const void *data, uint32_t size)
{
	Event *event = calloc(1, sizeof(Event));
	Event **tail;

	event->type = type;
	event->a = a;
	event->b = b;
	event->c = c;
	event->d = d;
	event->text = dup_or_null(text);
	if (data)
	{
		event->data = malloc(size ? size : 1);
		memcpy(event->data, data, size);
		event->size = size;
	}
	pthread_mutex_lock(&instance->lock);
	for (tail = &instance->events; *tail; tail = &(*tail)->next)
		;
	*tail = event;
	pthread_cond_broadcast(&instance->cond);
	pthread_mutex_unlock(&instance->lock);
}

/* UTF-16LE (size bytes) to a new UTF-8 string. */
static char *utf16_to_utf8(const uint8_t *data, uint32_t size)
{
	char *out = malloc(size * 2 + 1);
	char *p = out;
	uint32_t i;

	for (i = 0; i + 1 < size; i += 2)
	{
		uint32_t c = data[i] | (data[i + 1] << 8);
		if (c == 0)
			break;
		if (c >= 0xD800 && c < 0xDC00 && i + 3 < size)
		{
			uint32_t low = data[i + 2] | (data[i + 3] << 8);
			c = 0x10000 + ((c - 0xD800) << 10) + (low - 0xDC00);
			i += 2;
		}
		if (c < 0x80)
			*p++ = (char)c;
		else if (c < 0x800)
		{
			*p++ = (char)(0xC0 | (c >> 6));
			*p++ = (char)(0x80 | (c & 0x3F));
		}
		else if (c < 0x10000)
		{
			*p++ = (char)(0xE0 | (c >> 12));
			*p++ = (char)(0x80 | ((c >> 6) & 0x3F));
			*p++ = (char)(0x80 | (c & 0x3F));
		}
		else
		{
			*p++ = (char)(0xF0 | (c >> 18));
			*p++ = (char)(0x80 | ((c >> 12) & 0x3F));
			*p++ = (char)(0x80 | ((c >> 6) & 0x3F));
			*p++ = (char)(0x80 | (c & 0x3F));
		}
	}
	*p = 0;
	return out;
}

/* A new UTF-16LE copy of UTF-8 text (with its terminating zero); *size gets its byte count. */
static uint8_t *utf8_to_utf16(const char *text, uint32_t *size)
{
	const uint8_t *s = (const uint8_t *)text;
	uint8_t *out = malloc(strlen(text) * 4 + 4);
	uint32_t n = 0;

	while (*s)
	{
		uint32_t c = *s++;
		if (c >= 0xF0) { c = ((c & 0x07) << 18) | ((s[0] & 0x3F) << 12) | ((s[1] & 0x3F) << 6) | (s[2] & 0x3F); s += 3; }
		else if (c >= 0xE0) { c = ((c & 0x0F) << 12) | ((s[0] & 0x3F) << 6) | (s[1] & 0x3F); s += 2; }
		else if (c >= 0xC0) { c = ((c & 0x1F) << 6) | (s[0] & 0x3F); s += 1; }
		if (c >= 0x10000)
		{
			uint32_t high = 0xD800 + ((c - 0x10000) >> 10), low = 0xDC00 + ((c - 0x10000) & 0x3FF);
			out[n++] = high & 0xFF; out[n++] = high >> 8; out[n++] = low & 0xFF; out[n++] = low >> 8;
		}
		else
		{
			out[n++] = c & 0xFF;
			out[n++] = c >> 8;
		}
	}
	out[n++] = 0;
	out[n++] = 0;
	*size = n;
	return out;
}

/* ---- the clipboard (formats by id and name, one piece of data, text formats synthesized) ---- */

typedef struct
{
	pthread_mutex_t lock;
	char *names[256];
	uint32_t count;
	uint32_t formatId;
	uint8_t *data;
	uint32_t size;
	uint64_t owner;
} Clipboard;

static const char *standardNames[] = { "CF_RAW", "CF_TEXT", "CF_BITMAP", "CF_METAFILEPICT", "CF_SYLK", "CF_DIF", "CF_TIFF", "CF_OEMTEXT", "CF_DIB",
	"CF_PALETTE", "CF_PENDATA", "CF_RIFF", "CF_WAVE", "CF_UNICODETEXT", "CF_ENHMETAFILE", "CF_HDROP", "CF_LOCALE", "CF_DIBV5" };
#define STANDARD_COUNT 18
#define REGISTERED_BASE 0xC000

void *ClipboardCreate(void)
{
	Clipboard *clipboard = calloc(1, sizeof(Clipboard));
	pthread_mutex_init(&clipboard->lock, NULL);
	return clipboard;
}

void ClipboardDestroy(Clipboard *clipboard)
{
	uint32_t i;

	if (!clipboard)
		return;
	for (i = 0; i < clipboard->count; i++)
		free(clipboard->names[i]);
	free(clipboard->data);
	free(clipboard);
}

void ClipboardLock(Clipboard *clipboard) { pthread_mutex_lock(&clipboard->lock); }
void ClipboardUnlock(Clipboard *clipboard) { pthread_mutex_unlock(&clipboard->lock); }
uint64_t ClipboardGetOwner(Clipboard *clipboard) { return clipboard->owner; }
void ClipboardSetOwner(Clipboard *clipboard, uint64_t owner) { clipboard->owner = owner; }

uint32_t ClipboardGetFormatId(Clipboard *clipboard, const char *name)
{
	uint32_t i;

	if (!name)
		return 0;
	for (i = 0; i < STANDARD_COUNT; i++)
		if (strcmp(standardNames[i], name) == 0)
			return i;
	for (i = 0; i < clipboard->count; i++)
		if (strcmp(clipboard->names[i], name) == 0)
			return REGISTERED_BASE + i;
	return 0;
}

uint32_t ClipboardRegisterFormat(Clipboard *clipboard, const char *name)
{
	uint32_t id = ClipboardGetFormatId(clipboard, name);

	if (id || !name || clipboard->count == 256)
		return id;
	clipboard->names[clipboard->count] = strdup(name);
	return REGISTERED_BASE + clipboard->count++;
}

const char *ClipboardGetFormatName(Clipboard *clipboard, uint32_t formatId)
{
	if (formatId < STANDARD_COUNT)
		return standardNames[formatId];
	if (formatId >= REGISTERED_BASE && formatId - REGISTERED_BASE < clipboard->count)
		return clipboard->names[formatId - REGISTERED_BASE];
	return NULL;
}

uint32_t ClipboardCountRegisteredFormats(Clipboard *clipboard)
{
	return clipboard->count;
}

uint32_t ClipboardGetRegisteredFormatIds(Clipboard *clipboard, uint32_t **ids)
{
	uint32_t i;

	*ids = malloc(sizeof(uint32_t) * (clipboard->count + 1));
	for (i = 0; i < clipboard->count; i++)
		(*ids)[i] = REGISTERED_BASE + i;
	return clipboard->count;
}

static bool is_utf8_text(Clipboard *clipboard, uint32_t formatId)
{
	const char *name = ClipboardGetFormatName(clipboard, formatId);
	return formatId == CF_TEXT || (name && (strcmp(name, "UTF8_STRING") == 0 || strcmp(name, "text/plain") == 0));
}

static bool is_text(Clipboard *clipboard, uint32_t formatId)
{
	return formatId == CF_UNICODETEXT || is_utf8_text(clipboard, formatId);
}

/* The format that is held, then the text formats that can be made from held text. */
uint32_t ClipboardGetFormatIds(Clipboard *clipboard, uint32_t **ids)
{
	uint32_t n = 0;

	*ids = malloc(sizeof(uint32_t) * 4);
	if (!clipboard->data)
		return 0;
	(*ids)[n++] = clipboard->formatId;
	if (is_text(clipboard, clipboard->formatId))
	{
		uint32_t utf8 = ClipboardRegisterFormat(clipboard, "UTF8_STRING");
		if (clipboard->formatId != CF_TEXT) (*ids)[n++] = CF_TEXT;
		if (clipboard->formatId != CF_UNICODETEXT) (*ids)[n++] = CF_UNICODETEXT;
		if (clipboard->formatId != utf8) (*ids)[n++] = utf8;
	}
	return n;
}

uint32_t ClipboardCountFormats(Clipboard *clipboard)
{
	uint32_t *ids;
	uint32_t n = ClipboardGetFormatIds(clipboard, &ids);
	free(ids);
	return n;
}

bool ClipboardEmpty(Clipboard *clipboard)
{
	free(clipboard->data);
	clipboard->data = NULL;
	clipboard->size = 0;
	clipboard->formatId = 0;
	return true;
}

bool ClipboardSetData(Clipboard *clipboard, uint32_t formatId, const void *data, uint32_t size)
{
	ClipboardEmpty(clipboard);
	clipboard->data = malloc(size ? size : 1);
	memcpy(clipboard->data, data, size);
	clipboard->size = size;
	clipboard->formatId = formatId;
	return true;
}

uint32_t ClipboardRegisterSynthesizer(Clipboard *clipboard, uint32_t formatId, uint32_t syntheticId, void *fn)
{
	return 0;
}

/* A copy of the data in the format (free it with csharp_deallocate), text converted between
   UTF-8 and UTF-16 as asked; NULL when the clipboard holds nothing that gives this format. */
void *ClipboardGetData(Clipboard *clipboard, uint32_t formatId, uint32_t *size)
{
	void *copy;

	if (!clipboard->data)
		return NULL;
	if (formatId == clipboard->formatId)
	{
		copy = malloc(clipboard->size ? clipboard->size : 1);
		memcpy(copy, clipboard->data, clipboard->size);
		*size = clipboard->size;
		return copy;
	}
	if (!is_text(clipboard, formatId) || !is_text(clipboard, clipboard->formatId))
		return NULL;
	if (formatId == CF_UNICODETEXT)
	{
		char *text = strndup((const char *)clipboard->data, clipboard->size);
		copy = utf8_to_utf16(text, size);
		free(text);
		return copy;
	}
	if (clipboard->formatId == CF_UNICODETEXT)
		copy = utf16_to_utf8(clipboard->data, clipboard->size);
	else
		copy = strndup((const char *)clipboard->data, clipboard->size);
	*size = (uint32_t)strlen(copy) + 1;
	return copy;
}

void csharp_deallocate(void *pointer)
{
	free(pointer);
}

/* ---- the remote desktop ---- */

#define BACKGROUND 0xFF2D5D8Cu
#define PAPER 0xFFF4F4F4u
#define INK 0xFF202020u
#define CELL_W 8
#define CELL_H 12
#define MARGIN 16

static void fill(Instance *instance, uint8_t *buffer, int x, int y, int w, int h, uint32_t color)
{
	int i, j;

	if (!buffer)
		return;
	for (j = y; j < y + h && j < (int)instance->height; j++)
		for (i = x; i < x + w && i < (int)instance->width; i++)
			if (i >= 0 && j >= 0)
				((uint32_t *)buffer)[j * instance->width + i] = color;
}

/* The editor's page: one block for each character that is not a space, a line for each line. */
static void draw_text(Instance *instance, uint8_t *buffer, int *area)
{
	int x = MARGIN, y = MARGIN, pageW = (int)instance->width - 2 * MARGIN, pageH = (int)instance->height - 2 * MARGIN;
	const char *p;

	fill(instance, buffer, MARGIN, MARGIN, pageW, pageH, PAPER);
	for (p = instance->text; *p; p++)
	{
		if (*p == '\n' || x + CELL_W > MARGIN + pageW)
		{
			x = MARGIN;
			y += CELL_H;
			if (*p == '\n')
				continue;
		}
		if ((*p & 0xC0) == 0x80)
			continue;
		if (*p != ' ')
			fill(instance, buffer, x + 1, y + 2, CELL_W - 2, CELL_H - 4, INK);
		x += CELL_W;
	}
	area[0] = MARGIN;
	area[1] = MARGIN;
	area[2] = pageW;
	area[3] = pageH;
}

static void type_text(Instance *instance, const char *s)
{
	size_t length = strlen(instance->text);

	pthread_mutex_lock(&instance->lock);
	strncat(instance->text, s, TEXT_MAX - length - 1);
	pthread_mutex_unlock(&instance->lock);
	logf_(WLOG_INFO, "text: \"%s\"", instance->text);
	push_event(instance, EV_PAINT, 1, 0, 0, 0, NULL, NULL, 0);
}

static void copy_text(Instance *instance)
{
	pthread_mutex_lock(&instance->lock);
	set_string(&instance->remoteClipboard, instance->text);
	pthread_mutex_unlock(&instance->lock);
	logf_(WLOG_INFO, "copied to the clipboard: \"%s\"", instance->text);
	if (instance->cliprdrOpen)
		push_event(instance, EV_FORMAT_LIST, 0, 0, 0, 0, NULL, NULL, 0);
	else if (instance->clipboardUpdate)
		push_event(instance, EV_FORMAT_LIST, 1, 0, 0, 0, NULL, NULL, 0);
}

static void enter_line(Instance *instance)
{
	char *line = strrchr(instance->text, '\n');

	line = line ? line + 1 : instance->text;
	if (strcmp(line, "logoff") == 0)
	{
		logf_(WLOG_INFO, "logoff");
		push_event(instance, EV_LOGOFF, ERRINFO_LOGOFF_BY_USER, 0, 0, 0, NULL, NULL, 0);
		return;
	}
	type_text(instance, "\n");
}

/* US layout, set 1 scan codes. */
static const char *rows[] = { "1234567890", "qwertyuiop", "asdfghjkl", "zxcvbnm" };
static const int rowStarts[] = { 0x02, 0x10, 0x1E, 0x2C };

static char scancode_char(uint32_t scancode)
{
	int r;

	if (scancode == 0x39)
		return ' ';
	for (r = 0; r < 4; r++)
		if (scancode >= (uint32_t)rowStarts[r] && scancode < (uint32_t)rowStarts[r] + strlen(rows[r]))
			return rows[r][scancode - rowStarts[r]];
	return 0;
}

static void key(Instance *instance, uint32_t scancode, bool down)
{
	char c[2] = { 0, 0 };

	scancode &= 0xFF;
	if (scancode == 0x1D)
		instance->ctrl = down;
	else if (scancode == 0x2A || scancode == 0x36)
		instance->shift = down;
	if (!down || !instance->connected)
		return;
	if (scancode == 0x3A)
		instance->toggles ^= 4;
	else if (instance->ctrl && scancode == 0x2E)
		copy_text(instance);
	else if (instance->ctrl && scancode == 0x2F)
	{
		if (instance->remoteClipboard)
			type_text(instance, instance->remoteClipboard);
	}
	else if (scancode == 0x1C)
		enter_line(instance);
	else if (scancode == 0x0E)
	{
		size_t n = strlen(instance->text);
		while (n > 0 && (instance->text[n - 1] & 0xC0) == 0x80)
			n--;
		if (n > 0)
			instance->text[n - 1] = 0;
		type_text(instance, "");
	}
	else if ((c[0] = scancode_char(scancode)) != 0 && !instance->ctrl)
	{
		if (isalpha((unsigned char)c[0]) && (instance->shift != ((instance->toggles & 4) != 0)))
			c[0] = (char)toupper((unsigned char)c[0]);
		type_text(instance, c);
	}
}

/* ---- key maps ---- */

static const struct { uint32_t vk, scancode; } vkScancodes[] = {
	{ 0x08, 0x0E }, { 0x09, 0x0F }, { 0x0D, 0x1C }, { 0x10, 0x2A }, { 0x11, 0x1D }, { 0x12, 0x38 }, { 0x14, 0x3A }, { 0x1B, 0x01 },
	{ 0x20, 0x39 }, { 0xC0, 0x29 }, { 0xE2, 0x56 }, { 0x90, 0x45 }, { 0x91, 0x46 },
};

uint32_t csharp_get_scancode_from_vk(uint32_t vk, uint32_t keyboardType)
{
	const char *letters = "QWERTYUIOPASDFGHJKLZXCVBNM";
	const char *p;
	size_t i;

	if (vk >= '1' && vk <= '9')
		return 0x02 + vk - '1';
	if (vk == '0')
		return 0x0B;
	if (vk >= 'A' && vk <= 'Z' && (p = strchr(letters, (int)vk)) != NULL)
	{
		int index = (int)(p - letters);
		return index < 10 ? 0x10 + index : index < 19 ? 0x1E + index - 10 : 0x2C + index - 19;
	}
	for (i = 0; i < sizeof(vkScancodes) / sizeof(vkScancodes[0]); i++)
		if (vkScancodes[i].vk == vk)
			return vkScancodes[i].scancode;
	return 0;
}

/* Apple virtual key codes of the letters and digits, by index, as VK characters. */
static const char appleKeys[] = "ASDFHGZXCV\0BQWERYT123465\0" "97\0" "80\0OU\0IP\0LJ\0K\0\0\0\0NM";

uint32_t csharp_get_vk_from_keycode(uint32_t keycode, uint32_t flags)
{
	if (flags & 2)
	{
		/* evdev: the set 1 scan code plus 8 */
		uint32_t scancode = keycode - 8, vk;
		for (vk = 1; vk < 256; vk++)
			if (csharp_get_scancode_from_vk(vk, 0) == scancode)
				return vk;
		return 0;
	}
	switch (keycode)
	{
	case 0x24: return 0x0D;
	case 0x30: return 0x09;
	case 0x31: return 0x20;
	case 0x32: return 0xC0;
	case 0x33: return 0x08;
	case 0x35: return 0x1B;
	case 0x38: return 0x10;
	case 0x39: return 0x14;
	case 0x3A: return 0x12;
	case 0x3B: return 0x11;
	case 0x0A: return 0xE2;
	}
	if (keycode < sizeof(appleKeys) - 1 && appleKeys[keycode])
		return (uint32_t)appleKeys[keycode];
	return 0;
}

/* ---- instance and settings ---- */

void *csharp_freerdp_new(void)
{
	Instance *instance = calloc(1, sizeof(Instance));

	pthread_mutex_init(&instance->lock, NULL);
	pthread_cond_init(&instance->cond, NULL);
	instance->colorDepth = 32;
	instance->port = 3389;
	instance->tls = true;
	instance->nla = true;
	instance->toggles = 2;
	return instance;
}

static void free_pairs(Pair *pair)
{
	while (pair)
	{
		Pair *next = pair->next;
		free(pair->name);
		free(pair->value);
		free(pair);
		pair = next;
	}
}

static void add_pair(Pair **list, const char *name, const char *value)
{
	Pair *pair;

	for (pair = *list; pair; pair = pair->next)
		if (strcmp(pair->name, name) == 0)
		{
			set_string(&pair->value, value);
			return;
		}
	pair = calloc(1, sizeof(Pair));
	pair->name = strdup(name);
	pair->value = dup_or_null(value);
	pair->next = *list;
	*list = pair;
}

static const char *get_value(Instance *instance, const char *name)
{
	Pair *pair;

	for (pair = instance->values; pair; pair = pair->next)
		if (strcmp(pair->name, name) == 0)
			return pair->value;
	return NULL;
}

static void close_session(Instance *instance);

void csharp_freerdp_free(Instance *instance)
{
	Event *event;

	if (!instance)
		return;
	close_session(instance);
	while ((event = instance->events) != NULL)
	{
		instance->events = event->next;
		free(event->text);
		free(event->data);
		free(event);
	}
	free(instance->hostname); free(instance->username); free(instance->password); free(instance->domain);
	free(instance->clientHostname); free(instance->home); free(instance->shell); free(instance->workingDirectory);
	free(instance->loadBalanceInfo); free(instance->preconnectionBlob); free(instance->gatewayHostname);
	free(instance->gatewayUsername); free(instance->gatewayPassword); free(instance->gatewayDomain);
	free(instance->virtualChannels); free(instance->remoteClipboard);
	free_pairs(instance->values);
	free_pairs(instance->drives);
	free(instance);
}

bool csharp_freerdp_set_connection_info(Instance *instance, const char *hostname, const char *username, const char *password, const char *domain,
	uint32_t width, uint32_t height, uint32_t colorDepth, uint32_t port, int codecLevel)
{
	set_string(&instance->hostname, hostname);
	set_string(&instance->username, username);
	set_string(&instance->password, password);
	set_string(&instance->domain, domain);
	instance->width = width;
	instance->height = height;
	instance->colorDepth = colorDepth;
	instance->port = port ? port : 3389;
	instance->codecLevel = codecLevel;
	return true;
}

bool csharp_freerdp_set_gateway_settings(Instance *instance, const char *hostname, uint32_t port, const char *username, const char *password, const char *domain,
	bool bypassLocal, bool httpTransport, bool rpcTransport)
{
	set_string(&instance->gatewayHostname, hostname);
	set_string(&instance->gatewayUsername, username);
	set_string(&instance->gatewayPassword, password);
	set_string(&instance->gatewayDomain, domain);
	instance->gatewayPort = port;
	return true;
}

void csharp_freerdp_set_initial_buffer(Instance *instance, void *buffer) { instance->buffer = buffer; }
void csharp_freerdp_set_security_info(Instance *instance, bool tls, bool nla) { instance->tls = tls; instance->nla = nla; }
bool csharp_freerdp_set_client_hostname(Instance *instance, const char *name) { set_string(&instance->clientHostname, name); return true; }
void csharp_freerdp_set_console_mode(Instance *instance, bool console, bool restricted) { instance->console = console; instance->restrictedAdmin = restricted; }
void csharp_freerdp_set_hyperv_info(Instance *instance, const char *pcb) { set_string(&instance->preconnectionBlob, pcb); }
void csharp_freerdp_set_keyboard_layout(Instance *instance, int layout) { instance->keyboardLayout = layout; }
void csharp_freerdp_set_load_balance_info(Instance *instance, const char *info) { set_string(&instance->loadBalanceInfo, info); }
void csharp_freerdp_set_redirect_audio(Instance *instance, int sound, bool capture) { instance->redirectSound = sound; }
bool csharp_freerdp_set_data_directory(Instance *instance, const char *home) { set_string(&instance->home, home); return true; }
void csharp_freerdp_set_support_display_control(Instance *instance, bool value) { instance->displayControl = value; }
bool csharp_freerdp_set_dynamic_resolution_update(Instance *instance, bool value) { instance->dynamicResolution = value; return true; }
void csharp_freerdp_set_smart_sizing(Instance *instance, bool value) { instance->smartSizing = value; }
void csharp_freerdp_set_redirect_clipboard(Instance *instance, bool value) { instance->redirectClipboard = value; }
void csharp_freerdp_set_alternate_shell(Instance *instance, const char *shell) { set_string(&instance->shell, shell); }
void csharp_freerdp_set_shell_working_directory(Instance *instance, const char *directory) { set_string(&instance->workingDirectory, directory); }

static void set_flag(Instance *instance, const char *name, bool value)
{
	add_pair(&instance->values, name, value ? "TRUE" : "FALSE");
}

void csharp_freerdp_set_performance_flags(Instance *instance, bool disableWallpaper, bool fontSmoothing, bool desktopComposition, bool bitmapCache,
	bool disableFullWindowDrag, bool disableMenuAnims, bool disableThemes)
{
	set_flag(instance, "FreeRDP_DisableWallpaper", disableWallpaper);
	set_flag(instance, "FreeRDP_AllowFontSmoothing", fontSmoothing);
	set_flag(instance, "FreeRDP_AllowDesktopComposition", desktopComposition);
	set_flag(instance, "FreeRDP_BitmapCacheEnabled", bitmapCache);
	set_flag(instance, "FreeRDP_DisableFullWindowDrag", disableFullWindowDrag);
	set_flag(instance, "FreeRDP_DisableMenuAnims", disableMenuAnims);
	set_flag(instance, "FreeRDP_DisableThemes", disableThemes);
}

void csharp_freerdp_set_redirect_all_drives(Instance *instance, bool value) { set_flag(instance, "FreeRDP_RedirectDrives", value); }
void csharp_freerdp_set_redirect_home_drive(Instance *instance, bool value) { set_flag(instance, "FreeRDP_RedirectHomeDrive", value); }
void csharp_freerdp_set_redirect_smartcards(Instance *instance, bool value) { set_flag(instance, "FreeRDP_RedirectSmartCards", value); }
void csharp_freerdp_set_redirect_printers(Instance *instance, bool value) { set_flag(instance, "FreeRDP_RedirectPrinters", value); }

void csharp_freerdp_set_scale_factor(Instance *instance, uint32_t desktop, uint32_t device)
{
	char text[16];
	snprintf(text, sizeof(text), "%u", desktop);
	add_pair(&instance->values, "FreeRDP_DesktopScaleFactor", text);
	snprintf(text, sizeof(text), "%u", device);
	add_pair(&instance->values, "FreeRDP_DeviceScaleFactor", text);
}

void csharp_freerdp_set_tcpacktimeout(Instance *instance, uint32_t value)
{
	char text[16];
	snprintf(text, sizeof(text), "%u", value);
	add_pair(&instance->values, "FreeRDP_TcpAckTimeout", text);
}

bool csharp_freerdp_set_value_for_name(Instance *instance, const char *name, const char *value)
{
	if (empty(name))
		return false;
	add_pair(&instance->values, name, value);
	return true;
}

void csharp_freerdp_redirect_drive(Instance *instance, const char *name, const char *path)
{
	if (!empty(name))
		add_pair(&instance->drives, name, path);
}

int csharp_freerdp_create_virtual_channels(Instance *instance, const char *names)
{
	set_string(&instance->virtualChannels, names);
	return 0;
}

void csharp_freerdp_set_on_channel_connected(Instance *i, ChannelCallback fn) { i->channelConnected = fn; }
void csharp_freerdp_set_on_channel_disconnected(Instance *i, ChannelCallback fn) { i->channelDisconnected = fn; }
void csharp_set_on_authenticate(Instance *i, AuthenticateCallback fn) { i->authenticate = fn; }
void csharp_set_on_gateway_authenticate(Instance *i, AuthenticateCallback fn) { i->gatewayAuthenticate = fn; }
void csharp_set_on_clipboard_update(Instance *i, ClipboardUpdateCallback fn) { i->clipboardUpdate = fn; }
void csharp_set_on_error(Instance *i, ErrorCallback fn) { i->error = fn; }
void csharp_freerdp_set_on_region_updated(Instance *i, RegionUpdatedCallback fn) { i->regionUpdated = fn; }
void csharp_freerdp_set_on_desktop_size_changed(Instance *i, DesktopSizeChangedCallback fn) { i->desktopSizeChanged = fn; }
void csharp_set_on_verify_certificate(Instance *i, VerifyCertificateCallback fn) { i->verifyCertificate = fn; }
void csharp_set_on_verify_x509_certificate(Instance *i, VerifyX509CertificateCallback fn) { i->verifyX509Certificate = fn; }
uint32_t csharp_freerdp_channel_set_on_received_data(Instance *i, ChannelReceivedDataCallback fn) { i->channelReceivedData = fn; return 0; }

void csharp_set_on_cursor_notifications(Instance *i, NewCursorCallback newCursor, FreeCursorCallback freeCursor, SetCursorCallback setCursor, DefaultCursorCallback defaultCursor)
{
	i->newCursor = newCursor;
	i->freeCursor = freeCursor;
	i->setCursor = setCursor;
	i->defaultCursor = defaultCursor;
}

/* ---- connecting ---- */

static bool resolves(const char *host)
{
	struct addrinfo *result = NULL;
	bool ok = getaddrinfo(host, NULL, NULL, &result) == 0;

	if (result)
		freeaddrinfo(result);
	return ok;
}

static bool ask(AuthenticateCallback fn, Instance *instance, char **user, char **password, char **domain, int reason)
{
	char u[256], p[256], d[256];
	bool ok;

	if (!fn)
		return false;
	snprintf(u, sizeof(u), "%s", *user ? *user : "");
	snprintf(p, sizeof(p), "%s", *password ? *password : "");
	snprintf(d, sizeof(d), "%s", *domain ? *domain : "");
	ok = fn(instance, u, sizeof(u), p, sizeof(p), d, sizeof(d), reason);
	if (ok)
	{
		set_string(user, u);
		set_string(password, p);
		set_string(domain, d);
	}
	return ok;
}

/* The remote machine's account "user:password" from DALDEVELRDP_ACCOUNT; 0 when the credentials
   fit, else the reason to ask again. */
static int check_account(const char *user, const char *password)
{
	const char *account = getenv("DALDEVELRDP_ACCOUNT");
	const char *colon;

	if (empty(user))
		return INVALID_USERNAME;
	if (empty(password))
		return INVALID_PASSWORD;
	if (empty(account) || !(colon = strchr(account, ':')))
		return 0;
	if (strlen(user) != (size_t)(colon - account) || strncmp(account, user, colon - account) != 0)
		return INVALID_USERNAME;
	return strcmp(colon + 1, password) == 0 ? 0 : INVALID_PASSWORD;
}

static unsigned long fingerprint_of(const char *text)
{
	unsigned long hash = 5381;
	while (*text)
		hash = hash * 33 + (unsigned char)*text++;
	return hash;
}

static bool verify_certificate(Instance *instance)
{
	char subject[512], fingerprint[64], pem[2048];
	const char *preferPem = get_value(instance, "FreeRDP_CertificateCallbackPreferPEM");
	bool accepted;

	snprintf(subject, sizeof(subject), "CN=%s", instance->hostname);
	snprintf(fingerprint, sizeof(fingerprint), "sha256:%016lx", fingerprint_of(subject));
	if (instance->verifyX509Certificate && (!instance->verifyCertificate || (preferPem && strcmp(preferPem, "TRUE") == 0)))
	{
		/* A description of the server's self-signed certificate, not an encoded one. */
		snprintf(pem, sizeof(pem), "-----BEGIN CERTIFICATE-----\nSubject: %s\nIssuer: %s\nFingerprint: %s\n-----END CERTIFICATE-----\n", subject, subject, fingerprint);
		accepted = instance->verifyX509Certificate(instance, pem, strlen(pem), instance->hostname, (short)instance->port, 0);
	}
	else if (instance->verifyCertificate)
		accepted = instance->verifyCertificate(instance, instance->hostname, (short)instance->port, instance->hostname, subject, subject, fingerprint, 0);
	else
		accepted = true;
	logf_(WLOG_INFO, "certificate %s %s", subject, accepted ? "accepted" : "rejected");
	return accepted;
}

static bool fail(Instance *instance, int code)
{
	instance->lastError = code;
	logf_(WLOG_ERROR, "connection to %s failed: %s", instance->hostname ? instance->hostname : "", csharp_get_error_info_string(code));
	return false;
}

static bool logon(Instance *instance, AuthenticateCallback fn, char **user, char **password, char **domain, int reason)
{
	int tries, check;

	if ((empty(*user) || empty(*password)) && !ask(fn, instance, user, password, domain, reason))
		return false;
	for (tries = 0; (check = check_account(*user, *password)) != 0; tries++)
		if (tries == 2 || !ask(fn, instance, user, password, domain, check))
			return false;
	return true;
}

bool csharp_freerdp_connect(Instance *instance)
{
	Pair *drive;

	instance->lastError = 0;
	if (empty(instance->hostname))
		return fail(instance, ERRCONNECT_CONNECT_FAILED);
	logf_(WLOG_INFO, "connecting to %s:%u", instance->hostname, instance->port);
	if (!resolves(instance->hostname))
		return fail(instance, ERRCONNECT_DNS_NAME_NOT_FOUND);
	if (!empty(instance->gatewayHostname))
	{
		if (!resolves(instance->gatewayHostname))
			return fail(instance, ERRCONNECT_DNS_NAME_NOT_FOUND);
		if (!logon(instance, instance->gatewayAuthenticate, &instance->gatewayUsername, &instance->gatewayPassword, &instance->gatewayDomain, GW_AUTH_HTTP))
			return fail(instance, ERRCONNECT_AUTHENTICATION_FAILED);
		logf_(WLOG_INFO, "gateway %s:%u passed", instance->gatewayHostname, instance->gatewayPort);
	}
	if (!verify_certificate(instance))
		return fail(instance, ERRCONNECT_CERTIFICATE_REJECTED);
	if (!logon(instance, instance->authenticate, &instance->username, &instance->password, &instance->domain,
		instance->nla ? AUTH_NLA : instance->tls ? AUTH_TLS : AUTH_RDP))
		return fail(instance, ERRCONNECT_AUTHENTICATION_FAILED);
	logf_(WLOG_INFO, "logged on as %s%s%s, desktop %ux%u", empty(instance->domain) ? "" : instance->domain, empty(instance->domain) ? "" : "\\",
		instance->username, instance->width, instance->height);
	for (drive = instance->drives; drive; drive = drive->next)
		logf_(WLOG_INFO, "drive %s redirected from %s", drive->name, drive->value ? drive->value : "");
	instance->connected = true;
	instance->ended = false;
	instance->text[0] = 0;
	push_event(instance, EV_PAINT, 0, 0, 0, 0, NULL, NULL, 0);
	push_event(instance, EV_CURSOR, 0, 0, 0, 0, NULL, NULL, 0);
	push_event(instance, EV_CHANNELS, 0, 0, 0, 0, NULL, NULL, 0);
	return true;
}

bool csharp_freerdp_abort_connect(Instance *instance)
{
	return fail(instance, ERRCONNECT_CONNECT_CANCELLED);
}

int csharp_get_last_error(Instance *instance)
{
	return instance ? instance->lastError : 0;
}

static void close_session(Instance *instance)
{
	if (instance->cliprdrOpen)
	{
		instance->cliprdrOpen = false;
		if (instance->channelDisconnected)
			instance->channelDisconnected(instance, "cliprdr", instance->cliprdr);
	}
	if (instance->cursor)
	{
		if (instance->freeCursor)
			instance->freeCursor(instance, (void *)1);
		free(instance->cursor);
		instance->cursor = NULL;
	}
	if (instance->connected)
		logf_(WLOG_INFO, "session closed");
	pthread_mutex_lock(&instance->lock);
	instance->connected = false;
	pthread_cond_broadcast(&instance->cond);
	pthread_mutex_unlock(&instance->lock);
}

bool csharp_freerdp_disconnect(Instance *instance)
{
	if (!instance)
		return false;
	close_session(instance);
	return true;
}

bool csharp_shall_disconnect(Instance *instance)
{
	return !instance->connected || instance->ended;
}

/* ---- the clipboard channel: the remote side ---- */

static uint32_t client_capabilities(void *cliprdr, void *message) { return 0; }
static uint32_t client_temp_directory(void *cliprdr, void *message) { return 0; }
static uint32_t client_lock(void *cliprdr, void *message) { return 0; }
static uint32_t client_file_contents(void *cliprdr, void *message) { return 0; }

/* The client offers formats: the remote side answers and asks for the best text format. */
static uint32_t client_format_list(void *cliprdr, void *message)
{
	Instance *instance = ((void **)cliprdr)[SLOT_HANDLE];
	CliprdrFormatList *list = message;
	uint32_t i, best = 0;

	for (i = 0; i < list->numFormats; i++)
	{
		CliprdrFormat *format = (CliprdrFormat *)list->formats + i;
		if (format->formatId == CF_UNICODETEXT)
			best = CF_UNICODETEXT;
		else if (best != CF_UNICODETEXT && (format->formatId == CF_TEXT || (format->formatName && strcmp(format->formatName, "UTF8_STRING") == 0)))
			best = format->formatId;
	}
	push_event(instance, EV_FORMAT_LIST_RESPONSE, 0, 0, 0, 0, NULL, NULL, 0);
	if (best)
		push_event(instance, EV_DATA_REQUEST, (int)best, 0, 0, 0, NULL, NULL, 0);
	return 0;
}

static uint32_t client_format_list_response(void *cliprdr, void *message) { return 0; }

/* The client's data for the remote side's request: it becomes the remote clipboard. */
static uint32_t client_format_data_response(void *cliprdr, void *message)
{
	Instance *instance = ((void **)cliprdr)[SLOT_HANDLE];
	CliprdrFormatDataResponse *response = message;
	uint32_t requested = (uint32_t)(uintptr_t)((void **)cliprdr)[SLOT_CUSTOM];
	char *text;

	if (response->common.msgFlags != CB_RESPONSE_OK || !response->requestedFormatData)
	{
		logf_(WLOG_WARN, "the client sent no clipboard data");
		return 0;
	}
	text = requested == CF_UNICODETEXT ? utf16_to_utf8(response->requestedFormatData, response->common.dataLen)
		: strndup(response->requestedFormatData, response->common.dataLen);
	pthread_mutex_lock(&instance->lock);
	free(instance->remoteClipboard);
	instance->remoteClipboard = text;
	pthread_mutex_unlock(&instance->lock);
	logf_(WLOG_INFO, "clipboard from the client: \"%s\"", text);
	return 0;
}

/* The client asks for the remote clipboard: the answer comes with the next events. */
static uint32_t client_format_data_request(void *cliprdr, void *message)
{
	CliprdrFormatDataRequest *request = message;

	push_event(((void **)cliprdr)[SLOT_HANDLE], EV_DATA_RESPONSE, (int)request->requestedFormatId, 0, 0, 0, NULL, NULL, 0);
	return 0;
}

/* The remote clipboard's text as UTF-16 or UTF-8. */
static void send_format_data(Instance *instance, uint32_t formatId)
{
	CliprdrFormatDataResponse response;
	uint8_t *data = NULL;
	uint32_t size = 0;

	memset(&response, 0, sizeof(response));
	response.common.msgType = 5;
	pthread_mutex_lock(&instance->lock);
	if (instance->remoteClipboard && formatId == CF_UNICODETEXT)
		data = utf8_to_utf16(instance->remoteClipboard, &size);
	else if (instance->remoteClipboard && formatId == CF_TEXT)
	{
		data = (uint8_t *)strdup(instance->remoteClipboard);
		size = (uint32_t)strlen(instance->remoteClipboard) + 1;
	}
	pthread_mutex_unlock(&instance->lock);
	response.common.msgFlags = data ? CB_RESPONSE_OK : CB_RESPONSE_FAIL;
	response.common.dataLen = size;
	response.requestedFormatData = data;
	if (instance->cliprdr[ServerFormatDataResponse])
		((CliprdrFn)instance->cliprdr[ServerFormatDataResponse])(instance->cliprdr, &response);
	free(data);
}

static void open_cliprdr(Instance *instance)
{
	CliprdrGeneralCapabilitySet set = { CB_CAPSTYPE_GENERAL, 12, 2, CB_USE_LONG_FORMAT_NAMES };
	CliprdrCapabilities capabilities;
	CliprdrHeader ready = { 1, 0, 0 };

	memset(instance->cliprdr, 0, sizeof(instance->cliprdr));
	instance->cliprdr[SLOT_HANDLE] = instance;
	instance->cliprdr[ClientCapabilities] = (void *)client_capabilities;
	instance->cliprdr[TempDirectory] = (void *)client_temp_directory;
	instance->cliprdr[ClientFormatList] = (void *)client_format_list;
	instance->cliprdr[ClientFormatListResponse] = (void *)client_format_list_response;
	instance->cliprdr[ClientLockClipboardData] = (void *)client_lock;
	instance->cliprdr[ClientUnlockClipboardData] = (void *)client_lock;
	instance->cliprdr[ClientFormatDataRequest] = (void *)client_format_data_request;
	instance->cliprdr[ClientFormatDataResponse] = (void *)client_format_data_response;
	instance->cliprdr[ClientFileContentsRequest] = (void *)client_file_contents;
	instance->cliprdr[ClientFileContentsResponse] = (void *)client_file_contents;
	if (!instance->channelConnected || !instance->channelConnected(instance, "cliprdr", instance->cliprdr))
		return;
	instance->cliprdrOpen = true;
	memset(&capabilities, 0, sizeof(capabilities));
	capabilities.common.msgType = 7;
	capabilities.cCapabilitiesSets = 1;
	capabilities.capabilitySets = &set;
	if (instance->cliprdr[ServerCapabilities])
		((CliprdrFn)instance->cliprdr[ServerCapabilities])(instance->cliprdr, &capabilities);
	if (instance->cliprdr[MonitorReady])
		((CliprdrFn)instance->cliprdr[MonitorReady])(instance->cliprdr, &ready);
}

static void send_format_list(Instance *instance)
{
	CliprdrFormat formats[2] = { { CF_UNICODETEXT, NULL }, { CF_TEXT, NULL } };
	CliprdrFormatList list;

	memset(&list, 0, sizeof(list));
	list.common.msgType = 2;
	list.numFormats = 2;
	list.formats = formats;
	if (instance->cliprdr[ServerFormatList])
		((CliprdrFn)instance->cliprdr[ServerFormatList])(instance->cliprdr, &list);
}

/* ---- input and channels from the client ---- */

void csharp_freerdp_send_scancode(Instance *instance, int flags, uint32_t scancode)
{
	push_event(instance, EV_CHANNEL_DATA, -1, (int)scancode, !(flags & 0x8000), 0, NULL, NULL, 0);
}

void csharp_freerdp_send_vkcode(Instance *instance, int vk, bool down)
{
	csharp_freerdp_send_scancode(instance, down ? 0x4000 : 0x8000, csharp_get_scancode_from_vk((uint32_t)vk, 0));
}

void csharp_freerdp_send_input(Instance *instance, int vk, bool down)
{
	csharp_freerdp_send_vkcode(instance, vk, down);
}

void csharp_freerdp_send_unicode(Instance *instance, int unicode)
{
	uint16_t unit[2] = { (uint16_t)unicode, 0 };
	char *text = utf16_to_utf8((uint8_t *)unit, 4);

	push_event(instance, EV_CHANNEL_DATA, -2, 0, 0, 0, text, NULL, 0);
	free(text);
}

void csharp_freerdp_send_cursor_event(Instance *instance, int x, int y, int flags)
{
	if (flags & 0x8000)
		push_event(instance, EV_PAINT, 2, x, y, 0, NULL, NULL, 0);
}

void csharp_freerdp_send_cursor_event_ex(Instance *instance, int x, int y, int flags)
{
	csharp_freerdp_send_cursor_event(instance, x, y, flags);
}

bool csharp_freerdp_input_send_focus_in_event(Instance *instance, short toggles)
{
	instance->toggles = (uint32_t)toggles;
	return instance->connected;
}

bool csharp_freerdp_input_send_synchronize_event(Instance *instance, uint32_t flags)
{
	instance->toggles = flags;
	return instance->connected;
}

void csharp_freerdp_sync_toggle_keys(Instance *instance)
{
}

bool csharp_freerdp_send_monitor_layout(Instance *instance, uint32_t width, uint32_t height)
{
	if (!instance->connected || !(instance->dynamicResolution || instance->displayControl))
		return false;
	push_event(instance, EV_RESIZE, (int)width, (int)height, 0, 0, NULL, NULL, 0);
	return true;
}

/* Text from the client's own clipboard, set by the engine's clipboard: the remote clipboard. */
void csharp_freerdp_send_clipboard_text(Instance *instance, const char *text)
{
	pthread_mutex_lock(&instance->lock);
	set_string(&instance->remoteClipboard, text);
	pthread_mutex_unlock(&instance->lock);
	logf_(WLOG_INFO, "clipboard from the client: \"%s\"", text ? text : "");
}

static bool has_channel(Instance *instance, const char *name)
{
	const char *p = instance->virtualChannels;
	size_t n = strlen(name);

	while (p && *p)
	{
		if (strncmp(p, name, n) == 0 && (p[n] == ',' || p[n] == 0))
			return true;
		p = strchr(p, ',');
		if (p)
			p++;
	}
	return false;
}

/* The remote end of a custom channel sends each message back. */
uint32_t csharp_freerdp_channel_write(Instance *instance, const char *name, const uint16_t *message, int size)
{
	char *text;

	if (!instance->connected)
		return CB_CHANNEL_CLOSED;
	if (!name || !has_channel(instance, name))
		return 13;
	text = utf16_to_utf8((const uint8_t *)message, (uint32_t)size);
	logf_(WLOG_INFO, "channel %s: \"%s\"", name, text);
	free(text);
	push_event(instance, EV_CHANNEL_DATA, 0, 0, 0, 0, name, message, (uint32_t)size);
	return 0;
}

bool csharp_create_shared_buffer(const char *name, int size)
{
	char path[512];
	int fd;
	bool ok;

	snprintf(path, sizeof(path), "/dev/shm/%s", name);
	fd = open(path, O_CREAT | O_RDWR, 0600);
	if (fd < 0)
		return false;
	ok = ftruncate(fd, size) == 0;
	close(fd);
	return ok;
}

void csharp_destroy_shared_buffer(const char *name)
{
	char path[512];

	snprintf(path, sizeof(path), "/dev/shm/%s", name);
	unlink(path);
}

/* ---- the event loop ---- */

int csharp_waitforsingleobject(Instance *instance)
{
	struct timespec until;
	int rc = 0;

	clock_gettime(CLOCK_REALTIME, &until);
	until.tv_nsec += 100 * 1000000;
	if (until.tv_nsec >= 1000000000)
	{
		until.tv_sec++;
		until.tv_nsec -= 1000000000;
	}
	pthread_mutex_lock(&instance->lock);
	while (!instance->events && instance->connected && rc == 0)
		rc = pthread_cond_timedwait(&instance->cond, &instance->lock, &until);
	rc = instance->events ? 0 : 0x102;
	pthread_mutex_unlock(&instance->lock);
	return rc;
}

static void paint(Instance *instance, uint8_t *buffer, Event *event)
{
	int area[4];

	if (event->a == 2)
	{
		fill(instance, buffer, event->b - 2, event->c - 2, 5, 5, INK);
		if (instance->regionUpdated)
			instance->regionUpdated(instance, event->b - 2, event->c - 2, 5, 5);
		return;
	}
	if (event->a == 0)
		fill(instance, buffer, 0, 0, (int)instance->width, (int)instance->height, BACKGROUND);
	draw_text(instance, buffer, area);
	if (instance->regionUpdated)
	{
		if (event->a == 0)
			instance->regionUpdated(instance, 0, 0, (int)instance->width, (int)instance->height);
		else
			instance->regionUpdated(instance, area[0], area[1], area[2], area[3]);
	}
}

bool csharp_check_event_handles(Instance *instance, uint8_t *buffer)
{
	Event *event;

	if (buffer)
		instance->buffer = buffer;
	for (;;)
	{
		pthread_mutex_lock(&instance->lock);
		event = instance->events;
		if (event)
			instance->events = event->next;
		pthread_mutex_unlock(&instance->lock);
		if (!event)
			break;
		if (instance->connected && !instance->ended)
		{
			switch (event->type)
			{
			case EV_PAINT:
				paint(instance, instance->buffer, event);
				break;
			case EV_CURSOR:
				instance->cursor = malloc(16 * 16 * 4);
				for (int i = 0; i < 16 * 16; i++)
					instance->cursor[i] = (i % 16) <= (i / 16) ? 0xFF000000u : 0;
				if (instance->newCursor)
					instance->newCursor(instance, (void *)1, instance->cursor, 0, 0, 16, 16, 0, 0);
				if (instance->setCursor)
					instance->setCursor(instance, (void *)1);
				break;
			case EV_CHANNELS:
				if (instance->redirectClipboard)
					open_cliprdr(instance);
				break;
			case EV_FORMAT_LIST:
				if (event->a == 1 && instance->remoteClipboard)
					instance->clipboardUpdate(instance, instance->remoteClipboard, (int)strlen(instance->remoteClipboard));
				else if (instance->cliprdrOpen)
					send_format_list(instance);
				break;
			case EV_FORMAT_LIST_RESPONSE:
				if (instance->cliprdrOpen && instance->cliprdr[ServerFormatListResponse])
				{
					CliprdrHeader response = { 3, CB_RESPONSE_OK, 0 };
					((CliprdrFn)instance->cliprdr[ServerFormatListResponse])(instance->cliprdr, &response);
				}
				break;
			case EV_DATA_REQUEST:
				if (instance->cliprdrOpen && instance->cliprdr[ServerFormatDataRequest])
				{
					CliprdrFormatDataRequest request = { { 4, 0, 4 }, (uint32_t)event->a };
					instance->cliprdr[SLOT_CUSTOM] = (void *)(uintptr_t)event->a;
					((CliprdrFn)instance->cliprdr[ServerFormatDataRequest])(instance->cliprdr, &request);
				}
				break;
			case EV_DATA_RESPONSE:
				if (instance->cliprdrOpen)
					send_format_data(instance, (uint32_t)event->a);
				break;
			case EV_CHANNEL_DATA:
				if (event->a == -1)
					key(instance, (uint32_t)event->b, event->c != 0);
				else if (event->a == -2)
					type_text(instance, event->text);
				else if (instance->channelReceivedData)
					instance->channelReceivedData(instance, event->text, event->data, event->size);
				break;
			case EV_RESIZE:
				if (instance->desktopSizeChanged)
				{
					void *resized = instance->desktopSizeChanged(instance, event->a, event->b);
					instance->width = (uint32_t)event->a;
					instance->height = (uint32_t)event->b;
					instance->buffer = resized;
					logf_(WLOG_INFO, "desktop resized to %dx%d", event->a, event->b);
					event->a = 0;
					paint(instance, instance->buffer, event);
				}
				break;
			case EV_LOGOFF:
				instance->ended = true;
				instance->lastError = event->a;
				if (instance->error)
					instance->error(instance, event->a);
				break;
			}
		}
		free(event->text);
		free(event->data);
		free(event);
	}
	return instance->connected && !instance->ended;
}
