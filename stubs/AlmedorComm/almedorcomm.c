/* Stand-in for the native messaging library AlmedorCommLib.dll, which cannot be had: an app (a name given to
   InitAlmedorComm) connects to a named app on a host over TCP and exchanges envelopes with it.
   The remote address is "host[:port]" (port 5566 when none is given); this host is 127.0.0.1.
   Wire form: every message is a frame of a 4-byte big-endian length and its bytes. The first frame on a connection
   names the remote app and the local one ("ISS-SERVER\nAPP-REGSERVER"); the remote answers "OK" or closes.
   A comm holds its connections; CommRecvEvlp waits for the next frame on any of them. */
#include <arpa/inet.h>
#include <netdb.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#define CC_MSG_CONN 0x2022
#define CC_MSG_DISCONN 0x2023
#define MAX_CONN 64

typedef struct { int fd; char address[128]; char app[64]; } conn_t;
typedef struct { char name[64]; conn_t conn[MAX_CONN]; int count; } comm_t;
typedef struct { int fd; char *data; } evlp_t;
typedef struct { comm_t *comm; } app_comm_t;
typedef struct { evlp_t *evlp; } envelope_t;

static int write_all(int fd, const char *buf, size_t len)
{
    while (len > 0) {
        ssize_t n = send(fd, buf, len, MSG_NOSIGNAL);
        if (n <= 0)
            return -1;
        buf += n;
        len -= n;
    }
    return 0;
}

static int read_all(int fd, char *buf, size_t len)
{
    while (len > 0) {
        ssize_t n = recv(fd, buf, len, 0);
        if (n <= 0)
            return -1;
        buf += n;
        len -= n;
    }
    return 0;
}

static int write_frame(int fd, const char *data)
{
    uint32_t len = (uint32_t)strlen(data), size = htonl(len);
    if (write_all(fd, (const char *)&size, 4) < 0 || write_all(fd, data, len) < 0)
        return -1;
    return (int)len;
}

static char *read_frame(int fd)
{
    uint32_t size;
    char *data;
    if (read_all(fd, (char *)&size, 4) < 0)
        return NULL;
    size = ntohl(size);
    if (!(data = malloc(size + 1)))
        return NULL;
    if (read_all(fd, data, size) < 0) {
        free(data);
        return NULL;
    }
    data[size] = 0;
    return data;
}

static void drop(comm_t *comm, int i)
{
    close(comm->conn[i].fd);
    comm->conn[i] = comm->conn[--comm->count];
}

int InitAlmedorComm(app_comm_t *pComm, const char *app_name)
{
    comm_t *comm = calloc(1, sizeof *comm);
    if (!comm || !app_name)
        return -1;
    snprintf(comm->name, sizeof comm->name, "%s", app_name);
    pComm->comm = comm;
    return 0;
}

int DestroyAlmedorComm(app_comm_t *pComm)
{
    comm_t *comm = pComm->comm;
    if (!comm)
        return -1;
    while (comm->count > 0)
        drop(comm, 0);
    free(comm);
    pComm->comm = NULL;
    return 0;
}

int AlmedorCommConnect(app_comm_t *pComm, const char *remote_hostip, const char *app_name)
{
    comm_t *comm = pComm->comm;
    char host[128], port[16], hello[160], *colon, *answer;
    struct addrinfo hints = { 0 }, *res;
    int fd;
    if (!comm || !remote_hostip || !app_name || comm->count >= MAX_CONN)
        return -1;
    snprintf(host, sizeof host, "%s", remote_hostip);
    snprintf(port, sizeof port, "5566");
    if ((colon = strrchr(host, ':'))) {
        *colon = 0;
        snprintf(port, sizeof port, "%s", colon + 1);
    }
    hints.ai_family = AF_INET;
    hints.ai_socktype = SOCK_STREAM;
    if (getaddrinfo(host, port, &hints, &res) != 0)
        return -1;
    fd = socket(res->ai_family, res->ai_socktype, 0);
    if (fd < 0 || connect(fd, res->ai_addr, res->ai_addrlen) < 0) {
        if (fd >= 0)
            close(fd);
        freeaddrinfo(res);
        return -1;
    }
    freeaddrinfo(res);
    snprintf(hello, sizeof hello, "%s\n%s", app_name, comm->name);
    answer = write_frame(fd, hello) < 0 ? NULL : read_frame(fd);
    if (!answer || strcmp(answer, "OK") != 0) {
        free(answer);
        close(fd);
        return -1;
    }
    free(answer);
    comm->conn[comm->count].fd = fd;
    snprintf(comm->conn[comm->count].address, sizeof comm->conn[0].address, "%s", remote_hostip);
    snprintf(comm->conn[comm->count].app, sizeof comm->conn[0].app, "%s", app_name);
    comm->count++;
    return fd;
}

int AlmedorCommDisconnect(app_comm_t *pComm, int fd)
{
    comm_t *comm = pComm->comm;
    int i;
    for (i = 0; comm && i < comm->count; i++) {
        if (comm->conn[i].fd == fd) {
            drop(comm, i);
            return 0;
        }
    }
    return -1;
}

/* The length from the caller counts characters; the UTF-8 text is sent whole. */
int CommSendMessage(app_comm_t *pComm, int fd, const char *data, int len)
{
    (void)len;
    if (!pComm->comm || !data)
        return -1;
    return write_frame(fd, data);
}

/* Waits for the next frame on any connection. A connection that closed is dropped, its fd is left in the
   envelope and -1 is returned; -1 as well when the comm has no connections. */
int CommRecvEvlp(app_comm_t *pComm, envelope_t *pEvlp)
{
    comm_t *comm = pComm->comm;
    evlp_t *evlp = pEvlp->evlp;
    struct pollfd fds[MAX_CONN];
    int i;
    if (!comm || !evlp)
        return -1;
    free(evlp->data);
    evlp->data = NULL;
    evlp->fd = -1;
    if (comm->count == 0)
        return -1;
    for (i = 0; i < comm->count; i++) {
        fds[i].fd = comm->conn[i].fd;
        fds[i].events = POLLIN;
    }
    if (poll(fds, comm->count, -1) < 0)
        return -1;
    for (i = 0; i < comm->count; i++) {
        if (fds[i].revents) {
            evlp->fd = fds[i].fd;
            if (!(evlp->data = read_frame(fds[i].fd))) {
                drop(comm, i);
                return -1;
            }
            return 0;
        }
    }
    return -1;
}

int CommRetEvlp(app_comm_t *pComm, envelope_t *pEvlp, const char *data, int len)
{
    (void)len;
    if (!pComm->comm || !pEvlp->evlp || !data)
        return -1;
    return write_frame(pEvlp->evlp->fd, data);
}

int AlmedorCommIsConnect(app_comm_t *pComm, const char *remote_hostip, const char *app_name)
{
    comm_t *comm = pComm->comm;
    struct pollfd pfd;
    char byte;
    int i;
    for (i = 0; comm && i < comm->count; i++) {
        if (strcmp(comm->conn[i].address, remote_hostip) != 0 || strcmp(comm->conn[i].app, app_name) != 0)
            continue;
        pfd.fd = comm->conn[i].fd;
        pfd.events = POLLIN;
        if (poll(&pfd, 1, 0) == 0 || recv(pfd.fd, &byte, 1, MSG_PEEK | MSG_DONTWAIT) > 0)
            return CC_MSG_CONN;
    }
    return CC_MSG_DISCONN;
}

int CommGetEvlpFD(app_comm_t *pComm, envelope_t *pEvlp)
{
    (void)pComm;
    return pEvlp->evlp ? pEvlp->evlp->fd : -1;
}

int InitAlmedorCommEvlp(envelope_t *pEvlp)
{
    if (!(pEvlp->evlp = calloc(1, sizeof(evlp_t))))
        return -1;
    pEvlp->evlp->fd = -1;
    return 0;
}

void ReleaseAlmedorCommEvlp(envelope_t *pEvlp)
{
    if (pEvlp->evlp) {
        free(pEvlp->evlp->data);
        free(pEvlp->evlp);
        pEvlp->evlp = NULL;
    }
}

const char *CommGetEvlpData(envelope_t *pEvlp)
{
    return pEvlp->evlp ? pEvlp->evlp->data : NULL;
}

const char *GetGlobalHostIP(void)
{
    return "127.0.0.1";
}
