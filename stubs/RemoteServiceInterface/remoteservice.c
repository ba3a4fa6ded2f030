/*
 * Stand-in for the product's native RemoteServiceInterface.dll, which runs an installer on a target machine
 * through a remote service. Here only this machine is a target: InstallMSI(server, installer, arguments, user,
 * password, logOptions, resumeData, timeout) runs the installer on this machine when the server names it
 * (127.0.0.1, localhost, ".", ::1 or its host name) and answers its exit code; a .NET program (a file starting
 * with "MZ") runs under mono, any other file as a shell script, with the arguments as a shell command line would
 * split them. The account is not used (this machine needs none); no resume data comes back (empty). Answers: the exit code, -1 when the installer
 * ran longer than the timeout in milliseconds (it is killed; 0 or less: no limit), 2 (ERROR_FILE_NOT_FOUND) for
 * a missing installer, 1722 (RPC_S_SERVER_UNAVAILABLE) for any other server.
 * Strings cross as UTF-16, as the caller declares them (CharSet.Unicode).
 */
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

typedef uint16_t WCHAR;

static char *to_utf8(const WCHAR *s)
{
    size_t n = 0, i, o = 0;
    char *out;
    if (s == NULL)
        return strdup("");
    while (s[n])
        n++;
    out = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        unsigned c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
            out = realloc(out, n * 4 + 1);
        }
        if (c < 0x80)
            out[o++] = (char)c;
        else if (c < 0x800) {
            out[o++] = (char)(0xC0 | (c >> 6));
            out[o++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[o++] = (char)(0xE0 | (c >> 12));
            out[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[o++] = (char)(0xF0 | (c >> 18));
            out[o++] = (char)(0x80 | ((c >> 12) & 0x3F));
            out[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[o] = 0;
    return out;
}

static int is_this_machine(const char *server)
{
    char name[256];
    if (!*server || !strcmp(server, ".") || !strcmp(server, "127.0.0.1") || !strcmp(server, "::1") || !strcasecmp(server, "localhost"))
        return 1;
    return gethostname(name, sizeof name) == 0 && !strcasecmp(server, name);
}

/* The path quoted for sh: 'a'\''b'. */
static char *quote(const char *s)
{
    char *out = malloc(strlen(s) * 4 + 3), *o = out;
    *o++ = '\'';
    for (; *s; s++) {
        if (*s == '\'') {
            memcpy(o, "'\\''", 4);
            o += 4;
        } else
            *o++ = *s;
    }
    *o++ = '\'';
    *o = 0;
    return out;
}

int InstallMSI(const WCHAR *server, const WCHAR *installer, const WCHAR *arguments, const WCHAR *user,
               const WCHAR *password, int logOptions, WCHAR **resumeData, int timeout)
{
    char *host = to_utf8(server), *file = to_utf8(installer), *args = to_utf8(arguments), *path, *command;
    char magic[2] = { 0, 0 };
    FILE *f;
    pid_t child;
    int status = 0, result;
    struct timespec start, now;

    /* The resume data comes back empty: the caller's marshaller takes and frees what this points to. */
    if (resumeData != NULL) {
        *resumeData = calloc(1, sizeof(WCHAR));
    }
    if (!is_this_machine(host)) {
        free(host); free(file); free(args);
        return 1722;
    }
    f = fopen(file, "rb");
    if (f == NULL) {
        free(host); free(file); free(args);
        return 2;
    }
    if (fread(magic, 1, 2, f) != 2)
        magic[0] = 0;
    fclose(f);
    path = quote(file);
    command = malloc(strlen(path) + strlen(args) + 16);
    sprintf(command, "%s %s %s", magic[0] == 'M' && magic[1] == 'Z' ? "mono" : "sh", path, args);
    child = fork();
    if (child == 0) {
        execl("/bin/sh", "sh", "-c", command, (char *)NULL);
        _exit(127);
    }
    clock_gettime(CLOCK_MONOTONIC, &start);
    result = -1;
    while (child > 0) {
        pid_t done = waitpid(child, &status, WNOHANG);
        if (done == child) {
            result = WIFEXITED(status) ? WEXITSTATUS(status) : -1;
            break;
        }
        clock_gettime(CLOCK_MONOTONIC, &now);
        if (timeout > 0 && (now.tv_sec - start.tv_sec) * 1000 + (now.tv_nsec - start.tv_nsec) / 1000000 > timeout) {
            kill(child, SIGKILL);
            waitpid(child, &status, 0);
            break;
        }
        usleep(100000);
    }
    free(host); free(file); free(args); free(path); free(command);
    return result;
}
