/*
 * Stand-in for the native remote-management library DaldevelVnc.dylib (the entry points that 010
 * calls) and for the managed computer it talks to. There is no remote agent here: the library
 * plays the computer itself, on this machine, once its address resolves:
 *  - the administrator signs in with DALDEVELVNC_ACCOUNT ("user:password"; any non-empty
 *    credentials when unset); a wrong password ends step 2 of the sign-in (Step2Failed);
 *  - the machine facts are this machine's (uname, /proc/cpuinfo, /etc/machine-id, the root
 *    file system);
 *  - the computer's user repeats each chat line back and answers each message;
 *  - its screen locks and unlocks; restart and shutdown end the session, sleep and wake are kept;
 *  - Unix commands run through /bin/sh in its folder, DALDEVELVNC_ROOT (default
 *    <temp>/daldevelvnc-remote), as this machine's user; its ls takes the macOS date format
 *    option "-D format";
 *  - files are sent into that folder (Desktop, Applications or a custom path below it) and
 *    received from it into the custom destination path, in 64 KiB steps with progress events,
 *    asking about an existing name unless the replace rule decides.
 * Events reach the subscribers from one worker thread for each session. Built by
 * DaldevelVnc.csproj with cc into libDaldevelVnc.so.
 */
#include <errno.h>
#include <fcntl.h>
#include <netdb.h>
#include <pthread.h>
#include <signal.h>
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <sys/types.h>
#include <sys/utsname.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

#define EVENT_COUNT 0x3B
enum { EV_AUTH_STATE = 0x01, EV_AUTH_STATUS = 0x02, EV_NOTIFICATION_HEADER = 0x04, EV_NOTIFICATION = 0x05, EV_TASK_STATUS = 0x0A,
	EV_CHAT = 0x0D, EV_USER_MESSAGE = 0x0E };
/* File transfer events, indexed by direction (send, receive). */
enum { FT_SPEED, FT_ERROR_TYPE, FT_ERROR_CODE, FT_BYTES_TOTAL, FT_BYTES_TRANSFERRED_TOTAL, FT_CURRENT_SIZE, FT_CURRENT_BYTES, FT_CURRENT_NAME,
	FT_DUPLICATE_NAME, FT_EVENTS };
static const int ftEvents[2][FT_EVENTS] = {
	{ 0x0F, 0x14, 0x15, 0x17, 0x18, 0x19, 0x1A, 0x1B, 0x1D },
	{ 0x22, 0x25, 0x26, 0x28, 0x29, 0x2A, 0x2B, 0x2C, 0x2E },
};
enum { AUTH_STEP2_FAILED = -6, AUTH_WANTED = 1, AUTH_PING_PASSED = 2, AUTH_GOT_PUB_KEY = 3, AUTH_STEP1_PASSED = 5, AUTH_STEP2_PASSED = 6,
	AUTH_AUTHENTICATED = 7, AUTH_NOT_AUTHENTICATED = 8 };
enum { TASK_ACCEPTED = 1, TASK_STARTED = 2, TASK_OUTPUT = 3, TASK_SUCCEEDED = 4 };
enum { REPLACE_ASK, REPLACE_FORCE, REPLACE_RENAME_EXISTING, REPLACE_RENAME_NEW, REPLACE_IF_OLDER };
#define FT_FAILED 2
#define FT_FINISHED 3

typedef int (*EventHandler)(void *ctx, void *data);
typedef int (*LoadCallback)(void *hwId, void *buffer);
typedef bool (*SaveCallback)(void *hwId, const void *data, uint64_t length);

/* ---- small objects ---- */

typedef struct { uint8_t *data; uint64_t length; } Buffer;
typedef struct { char id[128]; } HwId;
typedef struct { int unused; } Transport;
typedef struct { uint32_t flags; } AccessRights;
typedef struct { uint8_t major, minor, bugfix; } ArdVersion;
typedef struct { int unused; } CachePolicy;
typedef struct { char *user, *password; LoadCallback load; SaveCallback save; } SessionContext;
typedef struct { char *keys[16]; char *values[16]; int count; } FtConfig;
typedef struct { uint16_t status; uint32_t taskId; Buffer payload; } TaskUpdate;
typedef struct { HwId hwId; AccessRights rights; ArdVersion version; char username[128]; } Status;
typedef struct { char build[256]; ArdVersion version; } OsVersion;
typedef struct { int cores, perPackage; } HwInfo;
typedef struct { uint16_t command; void *data; } Topic;
typedef struct { uint16_t topics[32]; int count; } NotificationRequest;
typedef struct { uint16_t count; } NotificationHeader;
typedef struct { uint8_t cmd, eol; char machine[256], user[128], text[4096]; Buffer textBuffer; } ChatCmd;

void *buffer_new(void) { return calloc(1, sizeof(Buffer)); }
void buffer_free(Buffer *b) { if (b) { free(b->data); free(b); } }
uint64_t buffer_get_data(Buffer *b, void **data) { *data = b->data; return b->length; }

void buffer_append(Buffer *b, const void *data, uint64_t length)
{
	b->data = realloc(b->data, b->length + length + 1);
	memcpy(b->data + b->length, data, length);
	b->length += length;
	b->data[b->length] = 0;
}

void buffer_concat(Buffer *b, Buffer *other) { if (other && other->length) buffer_append(b, other->data, other->length); }

void *hw_id_new(void) { return calloc(1, sizeof(HwId)); }
void hw_id_free(HwId *id) { free(id); }
void hw_id_set(HwId *id, const char *value) { snprintf(id->id, sizeof(id->id), "%s", value ? value : ""); }
const char *hw_id_get(HwId *id) { return id->id; }
void hw_id_copy(HwId *dst, HwId *src) { *dst = *src; }
bool hw_id_is_empty(HwId *id) { return !id || !id->id[0]; }

void *transport_layer_new(void) { return calloc(1, sizeof(Transport)); }
void transport_layer_free(Transport *t) { free(t); }

void *access_rights_new(void) { return calloc(1, sizeof(AccessRights)); }
void access_rights_free(AccessRights *r) { free(r); }
bool access_rights_get_flag(AccessRights *r, uint32_t mask) { return mask && (r->flags & mask) == mask; }
bool access_rights_is_empty(AccessRights *r) { return r->flags == 0; }
void access_rights_copy(AccessRights *dst, AccessRights *src) { *dst = *src; }

void *ard_version_new(void) { return calloc(1, sizeof(ArdVersion)); }
void ard_version_free(ArdVersion *v) { free(v); }
uint8_t ard_version_get_major(ArdVersion *v) { return v->major; }
uint8_t ard_version_get_minor(ArdVersion *v) { return v->minor; }
uint8_t ard_version_get_bugfix(ArdVersion *v) { return v->bugfix; }
void ard_version_copy(ArdVersion *dst, ArdVersion *src) { *dst = *src; }

void *cache_policy_set_new(void) { return calloc(1, sizeof(CachePolicy)); }
void cache_policy_set_free(CachePolicy *p) { free(p); }
void cache_policy_set_init_with_default(CachePolicy *p) { }
void cache_policy_set_configure(CachePolicy *p, uint8_t category, uint8_t days, uint8_t hour, uint8_t minute, int update, uint16_t appDays, uint16_t userDays) { }

void *session_context_new(void) { return calloc(1, sizeof(SessionContext)); }
void session_context_free(SessionContext *c) { if (c) { free(c->user); free(c->password); free(c); } }

void session_context_set_credentials(SessionContext *c, const char *user, const char *password)
{
	free(c->user);
	free(c->password);
	c->user = strdup(user ? user : "");
	c->password = strdup(password ? password : "");
}

void session_context_set_storage(SessionContext *c, LoadCallback load, SaveCallback save) { c->load = load; c->save = save; }

void *ft_config_new(void) { return calloc(1, sizeof(FtConfig)); }

void ft_config_free(FtConfig *c)
{
	int i;
	if (!c)
		return;
	for (i = 0; i < c->count; i++)
	{
		free(c->keys[i]);
		free(c->values[i]);
	}
	free(c);
}

void ft_config_set(FtConfig *c, const char *key, const char *value)
{
	int i;
	for (i = 0; i < c->count && strcmp(c->keys[i], key) != 0; i++)
		;
	if (i == 16)
		return;
	if (i == c->count)
		c->keys[c->count++] = strdup(key);
	else
		free(c->values[i]);
	c->values[i] = strdup(value ? value : "");
}

static const char *ft_config_get(FtConfig *c, const char *key)
{
	int i;
	for (i = 0; c && i < c->count; i++)
		if (strcmp(c->keys[i], key) == 0)
			return c->values[i];
	return NULL;
}

uint16_t task_update_get_status(TaskUpdate *t) { return t->status; }
uint32_t task_update_get_task_id(TaskUpdate *t) { return t->taskId; }
void *task_update_get_payload(TaskUpdate *t) { return &t->payload; }

void *status_get_hw_id(Status *s) { return &s->hwId; }
void *status_get_access_rights(Status *s) { return &s->rights; }
void *status_get_ard_version(Status *s) { return &s->version; }
const char *status_get_username(Status *s) { return s->username; }

const char *os_version_get_build(OsVersion *v) { return v->build; }
void *os_version_get_version(OsVersion *v) { return &v->version; }
int hw_info_get_cpu_core_count(HwInfo *h) { return h->cores; }
int hw_info_get_cpu_cores_per_package(HwInfo *h) { return h->perPackage; }

uint16_t notification_topic_get_command(Topic *t) { return t->command; }
void *notification_topic_get_data(Topic *t) { return t->data; }
void *notification_request_new(void) { return calloc(1, sizeof(NotificationRequest)); }
void notification_request_free(NotificationRequest *r) { free(r); }
void notification_request_add_topic(NotificationRequest *r, uint16_t command) { if (r->count < 32) r->topics[r->count++] = command; }

uint8_t chat_cmd_get_cmd(ChatCmd *c) { return c->cmd; }
uint8_t chat_cmd_get_eol(ChatCmd *c) { return c->eol; }
const char *chat_cmd_get_machine_name(ChatCmd *c) { return c->machine; }
const char *chat_cmd_get_username(ChatCmd *c) { return c->user; }
const char *chat_cmd_get_text(ChatCmd *c) { return c->text; }
void *chat_cmd_get_text_buffer(ChatCmd *c) { return &c->textBuffer; }

void free_cstring(char *s) { free(s); }

/* ---- the session ---- */

struct Unattended;

typedef struct Job
{
	void (*run)(struct Unattended *, struct Job *);
	int number;
	char *text;
	void *data;
	struct Job *next;
} Job;

typedef struct Unattended
{
	pthread_mutex_t lock;
	pthread_cond_t cond;
	pthread_t worker;
	bool quit;
	Job *jobs;
	SessionContext *context;
	char host[256];
	uint16_t port;
	HwId hwId;
	EventHandler handlers[EVENT_COUNT];
	void *params[EVENT_COUNT];
	bool authenticated, chatting, locked, asleep;
	char chatLine[4096];
	uint32_t lastTaskId;
	pid_t command;
	FtConfig send, recv;
	char *sendItems[64], *recvItems[64];
	int sendCount, recvCount;
} Unattended;

static void emit(Unattended *u, int event, void *data)
{
	EventHandler handler;
	void *param;

	pthread_mutex_lock(&u->lock);
	handler = event < EVENT_COUNT ? u->handlers[event] : NULL;
	param = event < EVENT_COUNT ? u->params[event] : NULL;
	pthread_mutex_unlock(&u->lock);
	if (handler)
		handler(param, data);
}

static int emit_answer(Unattended *u, int event, void *data)
{
	EventHandler handler;
	void *param;

	pthread_mutex_lock(&u->lock);
	handler = u->handlers[event];
	param = u->params[event];
	pthread_mutex_unlock(&u->lock);
	return handler ? handler(param, data) : 0;
}

static void emit_auth(Unattended *u, int32_t state)
{
	emit(u, EV_AUTH_STATE, &state);
}

static void *work(void *arg)
{
	Unattended *u = arg;
	Job *job;

	for (;;)
	{
		pthread_mutex_lock(&u->lock);
		while (!u->jobs && !u->quit)
			pthread_cond_wait(&u->cond, &u->lock);
		if (u->quit)
		{
			pthread_mutex_unlock(&u->lock);
			return NULL;
		}
		job = u->jobs;
		u->jobs = job->next;
		pthread_mutex_unlock(&u->lock);
		job->run(u, job);
		free(job->text);
		free(job->data);
		free(job);
	}
}

static void enqueue_data(Unattended *u, void (*run)(Unattended *, Job *), int number, const char *text, void *data)
{
	Job *job = calloc(1, sizeof(Job)), **tail;

	job->run = run;
	job->number = number;
	job->text = text ? strdup(text) : NULL;
	job->data = data;
	pthread_mutex_lock(&u->lock);
	for (tail = &u->jobs; *tail; tail = &(*tail)->next)
		;
	*tail = job;
	pthread_cond_broadcast(&u->cond);
	pthread_mutex_unlock(&u->lock);
}

static void enqueue(Unattended *u, void (*run)(Unattended *, Job *), int number, const char *text)
{
	enqueue_data(u, run, number, text, NULL);
}

static const char *root_folder(void)
{
	static char root[1024];
	const char *configured = getenv("DALDEVELVNC_ROOT");

	if (configured && *configured)
		snprintf(root, sizeof(root), "%s", configured);
	else
		snprintf(root, sizeof(root), "%s/daldevelvnc-remote", getenv("TMPDIR") ? getenv("TMPDIR") : "/tmp");
	mkdir(root, 0700);
	return root;
}

static void read_line_of(const char *path, const char *prefix, char *out, size_t size)
{
	char line[512];
	FILE *f = fopen(path, "r");

	out[0] = 0;
	if (!f)
		return;
	while (fgets(line, sizeof(line), f))
	{
		if (!prefix || strncmp(line, prefix, strlen(prefix)) == 0)
		{
			char *value = prefix ? strchr(line, ':') : line;
			value = value ? value + (prefix ? 1 : 0) : line;
			while (*value == ' ' || *value == '\t')
				value++;
			value[strcspn(value, "\n")] = 0;
			snprintf(out, size, "%.*s", (int)size - 1, value);
			break;
		}
	}
	fclose(f);
}

static void machine_hw_id(char *out, size_t size)
{
	char id[128];
	read_line_of("/etc/machine-id", NULL, id, sizeof(id));
	snprintf(out, size, "%.12s", id[0] ? id : "000000000000");
}

void *unattended_new_with_session_context(SessionContext *context)
{
	Unattended *u = calloc(1, sizeof(Unattended));

	pthread_mutex_init(&u->lock, NULL);
	pthread_cond_init(&u->cond, NULL);
	u->context = context;
	pthread_create(&u->worker, NULL, work, u);
	return u;
}

void unattended_free(Unattended *u)
{
	int i;

	if (!u)
		return;
	pthread_mutex_lock(&u->lock);
	u->quit = true;
	pthread_cond_broadcast(&u->cond);
	pthread_mutex_unlock(&u->lock);
	if (u->command > 0)
		kill(u->command, SIGTERM);
	if (pthread_equal(pthread_self(), u->worker))
		pthread_detach(u->worker);
	else
		pthread_join(u->worker, NULL);
	while (u->jobs)
	{
		Job *next = u->jobs->next;
		free(u->jobs->text);
		free(u->jobs->data);
		free(u->jobs);
		u->jobs = next;
	}
	for (i = 0; i < u->sendCount; i++) free(u->sendItems[i]);
	for (i = 0; i < u->recvCount; i++) free(u->recvItems[i]);
	free(u);
}

bool unattended_init_from_connection_info(Unattended *u, Transport *t, uint64_t timeout, uint64_t retries, const char *ip, uint16_t port)
{
	struct addrinfo *result = NULL;
	bool ok;

	if (!ip || !*ip)
		return false;
	ok = getaddrinfo(ip, NULL, NULL, &result) == 0;
	if (result)
		freeaddrinfo(result);
	snprintf(u->host, sizeof(u->host), "%s", ip);
	u->port = port;
	return ok;
}

/* A computer known by id: its address comes from the data saved when it was last reached. */
bool unattended_init_from_id(Unattended *u, Transport *t, uint64_t timeout, uint64_t retries, HwId *hwId)
{
	Buffer saved = { 0 };
	char address[300], *colon;
	bool ok = false;

	if (!hwId || !u->context || !u->context->load || u->context->load(hwId, &saved) <= 0)
		return false;
	snprintf(address, sizeof(address), "%.*s", (int)saved.length, (char *)saved.data);
	colon = strrchr(address, ':');
	if (colon)
	{
		*colon = 0;
		ok = unattended_init_from_connection_info(u, t, timeout, retries, address, (uint16_t)atoi(colon + 1));
	}
	u->hwId = *hwId;
	free(saved.data);
	return ok;
}

int unattended_subscribe_for_event(Unattended *u, uint32_t event, EventHandler handler, void *param)
{
	if (event >= EVENT_COUNT)
		return 1;
	pthread_mutex_lock(&u->lock);
	u->handlers[event] = handler;
	u->params[event] = param;
	pthread_mutex_unlock(&u->lock);
	return 0;
}

int unattended_unsubscribe_from_event(Unattended *u, uint32_t event)
{
	return unattended_subscribe_for_event(u, event, NULL, NULL);
}

static bool credentials_fit(const char *user, const char *password)
{
	const char *account = getenv("DALDEVELVNC_ACCOUNT");
	const char *colon;

	if (!user || !*user || !password || !*password)
		return false;
	if (!account || !(colon = strchr(account, ':')))
		return true;
	return strlen(user) == (size_t)(colon - account) && strncmp(account, user, colon - account) == 0 && strcmp(colon + 1, password) == 0;
}

static void run_connect(Unattended *u, Job *job)
{
	Status status;
	char address[300];

	emit_auth(u, AUTH_WANTED);
	emit_auth(u, AUTH_PING_PASSED);
	emit_auth(u, AUTH_GOT_PUB_KEY);
	emit_auth(u, AUTH_STEP1_PASSED);
	if (!credentials_fit(u->context->user, u->context->password))
	{
		emit_auth(u, AUTH_STEP2_FAILED);
		return;
	}
	emit_auth(u, AUTH_STEP2_PASSED);
	u->authenticated = true;
	emit_auth(u, AUTH_AUTHENTICATED);

	memset(&status, 0, sizeof(status));
	machine_hw_id(status.hwId.id, sizeof(status.hwId.id));
	u->hwId = status.hwId;
	status.rights.flags = 0xFF;
	status.version.major = 3;
	status.version.minor = 9;
	status.version.bugfix = 8;
	snprintf(status.username, sizeof(status.username), "%s", u->context->user);
	snprintf(address, sizeof(address), "%s:%u", u->host, u->port);
	if (u->context->save)
		u->context->save(&u->hwId, address, strlen(address));
	emit(u, EV_AUTH_STATUS, &status);
}

int unattended_main_connect(Unattended *u, CachePolicy *policy)
{
	if (!u->host[0])
		return 1;
	enqueue(u, run_connect, 0, NULL);
	return 0;
}

bool unattended_is_authenticated(Unattended *u) { return u && u->authenticated; }

int unattended_send_logout(Unattended *u)
{
	if (!u->authenticated)
		return 1;
	u->authenticated = false;
	u->chatting = false;
	return 0;
}

int unattended_get_client_hw_id(Unattended *u, HwId *out)
{
	if (hw_id_is_empty(&u->hwId))
		return 1;
	*out = u->hwId;
	return 0;
}

/* ---- machine facts ---- */

static void root_device(char *out, size_t size)
{
	char device[256], point[256], line[1024];
	FILE *f = fopen("/proc/mounts", "r");

	snprintf(out, size, "/");
	while (f && fgets(line, sizeof(line), f))
		if (sscanf(line, "%255s %255s", device, point) == 2 && strcmp(point, "/") == 0)
			snprintf(out, size, "%s", device);
	if (f)
		fclose(f);
}

static void send_topic(Unattended *u, uint16_t command, void *data)
{
	Topic topic = { command, data };
	emit(u, EV_NOTIFICATION, &topic);
}

static void run_notifications(Unattended *u, Job *job)
{
	NotificationRequest *request = job->data;
	NotificationHeader header = { (uint16_t)request->count };
	struct utsname name;
	OsVersion os;
	HwInfo hw;
	ArdVersion protocol = { 3, 9, 8 };
	char text[256], mount[256];
	Buffer volume = { 0 };
	int i, a = 0, b = 0, c = 0;

	uname(&name);
	memset(&os, 0, sizeof(os));
	snprintf(os.build, sizeof(os.build), "%s", name.version);
	sscanf(name.release, "%d.%d.%d", &a, &b, &c);
	os.version.major = (uint8_t)a;
	os.version.minor = (uint8_t)b;
	os.version.bugfix = (uint8_t)c;
	hw.cores = (int)sysconf(_SC_NPROCESSORS_ONLN);
	read_line_of("/proc/cpuinfo", "cpu cores", text, sizeof(text));
	hw.perPackage = text[0] ? atoi(text) : hw.cores;
	emit(u, EV_NOTIFICATION_HEADER, &header);
	for (i = 0; i < request->count; i++)
	{
		switch (request->topics[i])
		{
		case 1: send_topic(u, 1, &os); break;
		case 2: send_topic(u, 2, &protocol); break;
		case 3:
			/* The root file system's device, as big-endian UTF-16. */
			root_device(mount, sizeof(mount));
			for (char *p = mount; *p; p++)
			{
				uint8_t pair[2] = { 0, (uint8_t)*p };
				buffer_append(&volume, pair, 2);
			}
			send_topic(u, 3, &volume);
			free(volume.data);
			break;
		case 4: send_topic(u, 4, &hw); break;
		case 5:
			read_line_of("/sys/class/dmi/id/product_name", NULL, text, sizeof(text));
			send_topic(u, 5, text[0] ? text : name.sysname);
			break;
		case 6: send_topic(u, 6, name.machine); break;
		case 7: machine_hw_id(text, sizeof(text)); send_topic(u, 7, text); break;
		case 8: read_line_of("/proc/cpuinfo", "model name", text, sizeof(text)); send_topic(u, 8, text); break;
		}
	}
}

int unattended_send_notification_subscription_request(Unattended *u, NotificationRequest *request)
{
	NotificationRequest *copy;

	if (!u->authenticated)
		return 1;
	copy = malloc(sizeof(NotificationRequest));
	*copy = *request;
	enqueue_data(u, run_notifications, 0, NULL, copy);
	return 0;
}

/* ---- chat, messages, screen and power ---- */

static void run_chat_answer(Unattended *u, Job *job)
{
	ChatCmd chat;

	memset(&chat, 0, sizeof(chat));
	chat.cmd = 3;
	gethostname(chat.machine, sizeof(chat.machine));
	snprintf(chat.user, sizeof(chat.user), "%s", getenv("USER") ? getenv("USER") : "user");
	snprintf(chat.text, sizeof(chat.text), "%s", job->text);
	emit(u, EV_CHAT, &chat);
	chat.eol = 1;
	emit(u, EV_CHAT, &chat);
}

int unattended_chat_start(Unattended *u) { if (!u->authenticated) return 1; u->chatting = true; u->chatLine[0] = 0; return 0; }
int unattended_chat_stop(Unattended *u) { if (!u->chatting) return 1; u->chatting = false; return 0; }

int unattended_chat_send_msg_update(Unattended *u, const char *message)
{
	if (!u->chatting)
		return 1;
	snprintf(u->chatLine, sizeof(u->chatLine), "%s", message ? message : "");
	return 0;
}

/* The line ends: the computer's user says it back. */
int unattended_chat_send_eol(Unattended *u)
{
	if (!u->chatting)
		return 1;
	enqueue(u, run_chat_answer, 0, u->chatLine);
	u->chatLine[0] = 0;
	return 0;
}

static void run_message_answer(Unattended *u, Job *job)
{
	char answer[4200];
	snprintf(answer, sizeof(answer), "Message received: %s", job->text);
	emit(u, EV_USER_MESSAGE, answer);
}

int unattended_send_msg(Unattended *u, const char *message)
{
	if (!u->authenticated || !message)
		return 1;
	enqueue(u, run_message_answer, 0, message);
	return 0;
}

int unattended_screen_lock(Unattended *u, const char *reason)
{
	if (!u->authenticated || u->locked)
		return 1;
	u->locked = true;
	return 0;
}

int unattended_screen_unlock(Unattended *u)
{
	if (!u->authenticated || !u->locked)
		return 1;
	u->locked = false;
	return 0;
}

static void run_power_off(Unattended *u, Job *job)
{
	u->authenticated = false;
	emit_auth(u, AUTH_NOT_AUTHENTICATED);
}

int unattended_power_management(Unattended *u, uint8_t command)
{
	if (!u->authenticated && command != 5)
		return 1;
	switch (command)
	{
	case 1: case 2: case 3: case 4:
		enqueue(u, run_power_off, command, NULL);
		return 0;
	case 5:
		u->asleep = false;
		return 0;
	case 6:
		if (u->asleep)
			return 1;
		u->asleep = true;
		return 0;
	}
	return 1;
}

/* ---- Unix commands ---- */

static void task_update(Unattended *u, uint32_t id, uint16_t status, const void *data, uint64_t length)
{
	TaskUpdate update = { status, id, { NULL, 0 } };
	if (data)
		buffer_append(&update.payload, data, length);
	emit(u, EV_TASK_STATUS, &update);
	free(update.payload.data);
}

/* The macOS "ls -D format" becomes this machine's "ls --time-style=+format". */
static char *as_local_command(const char *command)
{
	const char *d = strstr(command, "ls -lAnBD ");
	char *local;
	const char *format, *end;

	if (d != command)
		return strdup(command);
	format = command + strlen("ls -lAnBD ");
	end = strchr(format, ' ');
	end = end ? end : format + strlen(format);
	local = malloc(strlen(command) + 32);
	sprintf(local, "ls -lAnB --time-style=+%.*s%s", (int)(end - format), format, end);
	return local;
}

static void run_command(Unattended *u, Job *job)
{
	int out[2];
	char chunk[65536], *local;
	Buffer output = { 0 };
	ssize_t n;
	pid_t pid;

	if (pipe(out) != 0)
		return;
	task_update(u, (uint32_t)job->number, TASK_STARTED, NULL, 0);
	local = as_local_command(job->text);
	pid = fork();
	if (pid == 0)
	{
		dup2(out[1], 1);
		dup2(out[1], 2);
		close(out[0]);
		close(out[1]);
		if (chdir(root_folder()) != 0)
			_exit(127);
		execl("/bin/sh", "sh", "-c", local, (char *)NULL);
		_exit(127);
	}
	free(local);
	close(out[1]);
	u->command = pid;
	while ((n = read(out[0], chunk, sizeof(chunk))) > 0)
		buffer_append(&output, chunk, (uint64_t)n);
	close(out[0]);
	waitpid(pid, NULL, 0);
	u->command = 0;
	task_update(u, (uint32_t)job->number, TASK_OUTPUT, output.data ? output.data : (uint8_t *)"", output.length);
	task_update(u, (uint32_t)job->number, TASK_SUCCEEDED, NULL, 0);
	free(output.data);
}

/* The computer's answer comes over the network, a moment after the command was sent. */
static void run_accept(Unattended *u, Job *job)
{
	usleep(50000);
	task_update(u, (uint32_t)job->number, TASK_ACCEPTED, NULL, 0);
}

/* The task id (above 0) of the command, run by the worker in order. */
int unattended_send_unix_cmd(Unattended *u, const char *command, const char *username)
{
	int id;

	if (!u->authenticated || u->asleep || !command)
		return -1;
	id = (int)++u->lastTaskId;
	enqueue(u, run_accept, id, NULL);
	enqueue(u, run_command, id, command);
	return id;
}

int unattended_unix_cmd_stop(Unattended *u)
{
	pid_t pid = u->command;
	return pid > 0 && kill(pid, SIGTERM) == 0 ? 0 : 1;
}

/* ---- file transfer ---- */

static void emit64(Unattended *u, int event, uint64_t value) { emit(u, event, &value); }

static void free_items(char **items, int *count)
{
	int i;
	for (i = 0; i < *count; i++)
		free(items[i]);
	*count = 0;
}

static void copy_config(FtConfig *dst, FtConfig *src)
{
	int i;
	for (i = 0; i < dst->count; i++)
	{
		free(dst->keys[i]);
		free(dst->values[i]);
	}
	dst->count = 0;
	for (i = 0; src && i < src->count; i++)
		ft_config_set(dst, src->keys[i], src->values[i]);
}

/* A name beside path that is not taken: "name 2.ext", "name 3.ext" ... */
static void free_name(const char *path, char *out, size_t size)
{
	const char *slash = strrchr(path, '/'), *dot = strrchr(path, '.');
	struct stat st;
	int n;

	if (!dot || (slash && dot < slash))
		dot = path + strlen(path);
	for (n = 2; ; n++)
	{
		snprintf(out, size, "%.*s %d%s", (int)(dot - path), path, n, dot);
		if (stat(out, &st) != 0)
			return;
	}
}

static bool copy_file(Unattended *u, int base, const char *from, const char *to, uint64_t *done, uint64_t total)
{
	char chunk[65536];
	int in = open(from, O_RDONLY), out;
	uint64_t current = 0;
	ssize_t n;
	struct timeval start, now;

	if (in < 0)
		return false;
	out = open(to, O_WRONLY | O_CREAT | O_TRUNC, 0644);
	if (out < 0)
	{
		close(in);
		return false;
	}
	gettimeofday(&start, NULL);
	while ((n = read(in, chunk, sizeof(chunk))) > 0)
	{
		if (write(out, chunk, (size_t)n) != n)
			break;
		current += (uint64_t)n;
		*done += (uint64_t)n;
		gettimeofday(&now, NULL);
		emit64(u, ftEvents[base][FT_SPEED], (uint64_t)(*done * 1000000.0 / ((now.tv_sec - start.tv_sec) * 1000000.0 + (now.tv_usec - start.tv_usec) + 1)));
		emit64(u, ftEvents[base][FT_CURRENT_BYTES], current);
		emit64(u, ftEvents[base][FT_BYTES_TRANSFERRED_TOTAL], *done);
	}
	close(in);
	close(out);
	return n == 0;
}

/* Copies items into folder (a send) or from the computer's folder into folder (a receive). */
static void transfer(Unattended *u, int base, FtConfig *config, char **items, int count, const char *folder, bool fromRemote)
{
	char from[2048], to[2048], other[2048];
	uint64_t total = 0, done = 0;
	const char *rule = ft_config_get(config, "on_replace");
	struct stat st, existing;
	uint16_t result = FT_FINISHED;
	uint8_t code = 0;
	int i;

	for (i = 0; i < count; i++)
	{
		snprintf(from, sizeof(from), fromRemote ? "%s/%s" : "%.0s%s", root_folder(), items[i]);
		if (stat(from, &st) == 0)
			total += (uint64_t)st.st_size;
	}
	emit64(u, ftEvents[base][FT_BYTES_TOTAL], total);
	for (i = 0; i < count && result == FT_FINISHED; i++)
	{
		const char *name = strrchr(items[i], '/') ? strrchr(items[i], '/') + 1 : items[i];
		int replace = rule ? atoi(rule) : REPLACE_ASK;

		snprintf(from, sizeof(from), fromRemote ? "%s/%s" : "%.0s%s", root_folder(), items[i]);
		snprintf(to, sizeof(to), "%s/%s", folder, name);
		if (stat(from, &st) != 0 || !S_ISREG(st.st_mode))
		{
			result = FT_FAILED;
			code = 2;
			break;
		}
		emit(u, ftEvents[base][FT_CURRENT_NAME], (void *)name);
		emit64(u, ftEvents[base][FT_CURRENT_SIZE], (uint64_t)st.st_size);
		if (stat(to, &existing) == 0)
		{
			if (replace == REPLACE_ASK)
				replace = emit_answer(u, ftEvents[base][FT_DUPLICATE_NAME], (void *)name);
			if (replace == REPLACE_RENAME_EXISTING)
			{
				free_name(to, other, sizeof(other));
				rename(to, other);
			}
			else if (replace == REPLACE_RENAME_NEW)
			{
				free_name(to, other, sizeof(other));
				snprintf(to, sizeof(to), "%s", other);
			}
			else if (replace == REPLACE_IF_OLDER && existing.st_mtime >= st.st_mtime)
			{
				done += (uint64_t)st.st_size;
				continue;
			}
			else if (replace != REPLACE_FORCE && replace != REPLACE_IF_OLDER)
			{
				done += (uint64_t)st.st_size;
				continue;
			}
		}
		if (!copy_file(u, base, from, to, &done, total))
		{
			result = FT_FAILED;
			code = 2;
		}
	}
	emit(u, ftEvents[base][FT_ERROR_CODE], &code);
	emit(u, ftEvents[base][FT_ERROR_TYPE], &result);
}

static void destination(FtConfig *config, char *out, size_t size, bool remote)
{
	const char *type = ft_config_get(config, "dest_path_type"), *custom = ft_config_get(config, "custom_dest_path");

	if (!remote)
		snprintf(out, size, "%s", custom && *custom ? custom : ".");
	else if (type && atoi(type) == 2 && custom && *custom)
		snprintf(out, size, "%s/%s", root_folder(), custom);
	else
		snprintf(out, size, "%s/%s", root_folder(), type && atoi(type) == 1 ? "Applications" : "Desktop");
	mkdir(out, 0755);
}

static void run_send(Unattended *u, Job *job)
{
	char folder[1024];
	destination(&u->send, folder, sizeof(folder), true);
	transfer(u, 0, &u->send, u->sendItems, u->sendCount, folder, false);
}

static void run_recv(Unattended *u, Job *job)
{
	char folder[1024];
	destination(&u->recv, folder, sizeof(folder), false);
	transfer(u, 1, &u->recv, u->recvItems, u->recvCount, folder, true);
}

int unattended_ft_send_init(Unattended *u, FtConfig *config)
{
	if (!u->authenticated)
		return 1;
	copy_config(&u->send, config);
	free_items(u->sendItems, &u->sendCount);
	return 0;
}

int unattended_ft_send_append_item(Unattended *u, const char *path)
{
	if (!path || u->sendCount == 64)
		return 1;
	u->sendItems[u->sendCount++] = strdup(path);
	return 0;
}

int unattended_ft_send_start(Unattended *u)
{
	if (!u->authenticated || u->sendCount == 0)
		return 1;
	enqueue(u, run_send, 0, NULL);
	return 0;
}

int unattended_ft_send_get_status(Unattended *u) { return u->authenticated ? 0 : 1; }
int unattended_ft_send_close(Unattended *u) { free_items(u->sendItems, &u->sendCount); return 0; }

int unattended_ft_recv_init(Unattended *u, FtConfig *config)
{
	if (!u->authenticated)
		return 1;
	copy_config(&u->recv, config);
	free_items(u->recvItems, &u->recvCount);
	return 0;
}

int unattended_ft_recv_add_dest_folder_path(Unattended *u, const char *key, const char *value)
{
	ft_config_set(&u->recv, "custom_dest_path", value);
	return 0;
}

int unattended_ft_recv_append_item(Unattended *u, const char *path)
{
	if (!path || u->recvCount == 64)
		return 1;
	u->recvItems[u->recvCount++] = strdup(path);
	return 0;
}

int unattended_ft_recv_start(Unattended *u)
{
	if (!u->authenticated || u->recvCount == 0)
		return 1;
	enqueue(u, run_recv, 0, NULL);
	return 0;
}

int unattended_ft_recv_get_status(Unattended *u) { return u->authenticated ? 0 : 1; }
int unattended_ft_recv_close(Unattended *u) { free_items(u->recvItems, &u->recvCount); return 0; }
