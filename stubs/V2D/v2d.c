/* Stand-in for the product's native library V2D.dll, which writes a VHD or VHDX image onto a physical disk: the
   disks are the image files of stubs/DiskDevices (\\.\PhysicalDrive<n> is <DISK_DEVICES>/PhysicalDrive<n>.img,
   DISK_DEVICES else <temp>/disk-devices), a handle is a file descriptor. Its functions: OpenVdFile, OpenPhDrive;
   VHD: ReadVhdFooter, ReadVhdDynamicHeader, DumpVHD, DumpBat (the present blocks of a dynamic VHD at their place);
   VHDX: ReadVhdxFileId, ReadVhdxFirstHeader, ReadVhdxSecondHeader, ParseRegionTable, ParseVhdxMetadata, DumpVhdx,
   DumpBat (the present blocks of a dynamic VHDX); the disk calls CleanDisk (zeroes the partition tables, and the
   whole disk when zeroOut), OnlineDisk, OfflineDisk (a disk's state is the file <image>.offline; the answer for a
   disk already in the state is the virtual disk service's code for it), InfInstall (no drivers here: it fails with
   ERROR_NOT_SUPPORTED). Progress goes to the INI file given (VHD_RESTORE or VHDX_RESTORE CurrentBlock, Status F or
   E) through the INI functions of libwinapi.so (stubs/WinApi), loaded from this library's folder. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

#define VDS_E_DISK_NOT_ONLINE 0x80042458L
#define VDS_E_DISK_NOT_OFFLINE 0x80042459L
#define VDS_E_OBJECT_NOT_FOUND 0x80042405L

typedef long (*write_ini_t)(const char *, const char *, const char *, const char *);

static void ini(const char *file, const char *section, const char *key, const char *value)
{
    static write_ini_t write_ini;
    if (!write_ini) {
        Dl_info info;
        char path[4096], *slash;
        void *lib;
        dladdr((void *)ini, &info);
        snprintf(path, sizeof path, "%s", info.dli_fname);
        slash = strrchr(path, '/');
        snprintf(slash ? slash + 1 : path, sizeof path - (slash ? slash + 1 - path : 0), "libwinapi.so");
        lib = dlopen(path, RTLD_NOW);
        if (!lib)
            lib = dlopen("libwinapi.so", RTLD_NOW);
        if (lib)
            write_ini = (write_ini_t)dlsym(lib, "WritePrivateProfileString");
    }
    if (write_ini && file && *file)
        write_ini(section, key, value, file);
}

static char *utf8_of(const unsigned short *w)
{
    size_t n = 0, i;
    char *s, *o;
    while (w[n])
        n++;
    o = s = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        unsigned c = w[i];
        if (c < 0x80)
            *o++ = c == '\\' ? '/' : c;
        else if (c < 0x800)
            *o++ = 0xc0 | c >> 6, *o++ = 0x80 | (c & 0x3f);
        else
            *o++ = 0xe0 | c >> 12, *o++ = 0x80 | ((c >> 6) & 0x3f), *o++ = 0x80 | (c & 0x3f);
    }
    *o = 0;
    return s;
}

/* \\.\PhysicalDrive<n> (any slashes, any case) as its image file; other paths as they are. */
static char *disk_file(const char *path)
{
    const char *p = strcasestr(path, "PhysicalDrive"), *dir = getenv("DISK_DEVICES");
    char *out = malloc(4096);
    if (!p) {
        snprintf(out, 4096, "%s", path);
        return out;
    }
    if (dir && *dir)
        snprintf(out, 4096, "%s/PhysicalDrive%d.img", dir, atoi(p + 13));
    else
        snprintf(out, 4096, "%s/disk-devices/PhysicalDrive%d.img", getenv("TMPDIR") ? getenv("TMPDIR") : "/tmp", atoi(p + 13));
    return out;
}

static int open_path(const unsigned short *path, int flags)
{
    char *u = utf8_of(path), *f = disk_file(u);
    int fd = open(f, flags);
    free(u), free(f);
    return fd;
}

intptr_t OpenVdFile(const unsigned short *path) { return open_path(path, O_RDONLY); }
intptr_t OpenPhDrive(const unsigned short *path) { return open_path(path, O_RDWR); }

static int read_at(int fd, void *buf, size_t n, off_t at)
{
    size_t done = 0;
    while (done < n) {
        ssize_t r = pread(fd, (char *)buf + done, n - done, at + done);
        if (r <= 0)
            return -1;
        done += r;
    }
    return 0;
}

static int copy(int from, off_t at, int to, off_t dest, uint64_t n)
{
    static char buf[1 << 20];
    while (n > 0) {
        size_t chunk = n < sizeof buf ? n : sizeof buf;
        if (read_at(from, buf, chunk, at) || pwrite(to, buf, chunk, dest) != (ssize_t)chunk)
            return -1;
        at += chunk, dest += chunk, n -= chunk;
    }
    return 0;
}

static uint64_t be64(const unsigned char *b) { uint64_t v = 0; int i; for (i = 0; i < 8; i++) v = v << 8 | b[i]; return v; }
static uint32_t be32(const unsigned char *b) { return (uint32_t)b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]; }
static uint64_t le64(const unsigned char *b) { uint64_t v; memcpy(&v, b, 8); return v; }
static uint32_t le32(const unsigned char *b) { uint32_t v; memcpy(&v, b, 4); return v; }

/* VHD */
typedef struct { uint64_t tableOffset; uint32_t headerVersion, maxTableEntries, blockSize; } vhd_dyn_t;

int ReadVhdFooter(intptr_t fd)
{
    unsigned char f[512];
    off_t end = lseek(fd, 0, SEEK_END);
    if (end < 512 || read_at(fd, f, 512, end - 512))
        return 0;
    errno = 0;
    return memcmp(f, "conectix", 8) == 0;
}

static int vhd_header(int fd, vhd_dyn_t *h)
{
    unsigned char f[512], d[1024];
    off_t end = lseek(fd, 0, SEEK_END);
    if (end < 512 || read_at(fd, f, 512, end - 512) || memcmp(f, "conectix", 8) || read_at(fd, d, 1024, be64(f + 16)) || memcmp(d, "cxsparse", 8)) {
        errno = EINVAL;
        return -1;
    }
    h->tableOffset = be64(d + 16), h->headerVersion = be32(d + 24), h->maxTableEntries = be32(d + 28), h->blockSize = be32(d + 32);
    return 0;
}

void *ReadVhdDynamicHeader(intptr_t fd)
{
    vhd_dyn_t *h = calloc(1, sizeof *h);
    vhd_header(fd, h);
    return h;
}

static int vhd_block(int vhd, int disk, const vhd_dyn_t *h, uint32_t b)
{
    unsigned char e[4];
    uint32_t sector, bitmap = ((h->blockSize / 512 / 8) + 511) / 512 * 512;
    if (read_at(vhd, e, 4, h->tableOffset + 4 * (off_t)b))
        return -1;
    sector = be32(e);
    if (sector == 0xffffffff)
        return 0;
    return copy(vhd, (off_t)sector * 512 + bitmap, disk, (off_t)b * h->blockSize, h->blockSize);
}

int DumpBat(intptr_t vd, intptr_t disk, unsigned b, const char *iniPath)
{
    vhd_dyn_t h;
    unsigned char id[8];
    if (read_at(vd, id, 8, 0) == 0 && memcmp(id, "vhdxfile", 8) == 0) {
        errno = ENOTSUP;
        return 0;
    }
    return vhd_header(vd, &h) == 0 && vhd_block(vd, disk, &h, b) == 0;
}

int DumpVHD(intptr_t vhd, intptr_t disk, const char *iniPath)
{
    vhd_dyn_t h;
    char n[32];
    uint32_t b;
    if (vhd_header(vhd, &h)) {
        ini(iniPath, "VHD_RESTORE", "Status", "E");
        return 0;
    }
    for (b = 0; b < h.maxTableEntries; b++) {
        if (vhd_block(vhd, disk, &h, b)) {
            ini(iniPath, "VHD_RESTORE", "Status", "E");
            return 0;
        }
        snprintf(n, sizeof n, "%u", b);
        ini(iniPath, "VHD_RESTORE", "CurrentBlock", n);
    }
    fsync(disk);
    ini(iniPath, "VHD_RESTORE", "Status", "F");
    return 1;
}

/* VHDX */
typedef struct { uint64_t metadata_offset, bat_offset; uint32_t bat_length, metadata_length; } vhdx_regions_t;
typedef struct { uint64_t virtualDiskSize; uint32_t blockSize, logicalSectorSize, physicalSectorSize; int32_t hasParent, leaveBlockAllocated; } vhdx_metadata_t;
typedef struct { uint64_t virtualDiskSize; uint32_t blockSize, logicalSectorSize, bat_length; uint64_t bat_offset; } vhdx_dump_t;

int ReadVhdxFileId(intptr_t fd)
{
    unsigned char id[8];
    if (read_at(fd, id, 8, 0))
        return 0;
    errno = 0;
    return memcmp(id, "vhdxfile", 8) == 0;
}

static int vhdx_header(int fd, off_t at)
{
    unsigned char h[4];
    if (read_at(fd, h, 4, at))
        return 0;
    errno = 0;
    return memcmp(h, "head", 4) == 0;
}

int ReadVhdxFirstHeader(intptr_t fd) { return vhdx_header(fd, 64 * 1024); }
int ReadVhdxSecondHeader(intptr_t fd) { return vhdx_header(fd, 128 * 1024); }

void *ParseRegionTable(intptr_t fd)
{
    static const unsigned char bat[16] = { 0x66, 0x77, 0xc2, 0x2d, 0x23, 0xf6, 0x00, 0x42, 0x9d, 0x64, 0x11, 0x5e, 0x9b, 0xfd, 0x4a, 0x08 };
    static const unsigned char meta[16] = { 0x06, 0xa2, 0x7c, 0x8b, 0x90, 0x47, 0x9a, 0x4b, 0xb8, 0xfe, 0x57, 0x5f, 0x05, 0x0f, 0x88, 0x6e };
    vhdx_regions_t *r = calloc(1, sizeof *r);
    unsigned char t[64 * 1024];
    uint32_t i;
    if (read_at(fd, t, sizeof t, 192 * 1024) || memcmp(t, "regi", 4))
        if (read_at(fd, t, sizeof t, 256 * 1024) || memcmp(t, "regi", 4))
            return r;
    for (i = 0; i < le32(t + 8) && i < 2047; i++) {
        unsigned char *e = t + 16 + 32 * i;
        if (!memcmp(e, bat, 16))
            r->bat_offset = le64(e + 16), r->bat_length = le32(e + 24);
        else if (!memcmp(e, meta, 16))
            r->metadata_offset = le64(e + 16), r->metadata_length = le32(e + 24);
    }
    return r;
}

void *ParseVhdxMetadata(intptr_t fd, int64_t offset)
{
    static const unsigned char params[16] = { 0x37, 0x67, 0xa1, 0xca, 0x36, 0xfa, 0x43, 0x4d, 0xb3, 0xb6, 0x33, 0xf0, 0xaa, 0x44, 0xe7, 0x6b };
    static const unsigned char size[16] = { 0x24, 0x42, 0xa5, 0x2f, 0x1b, 0xcd, 0x76, 0x48, 0xb2, 0x11, 0x5d, 0xbe, 0xd8, 0x3b, 0xf4, 0xb8 };
    static const unsigned char logical[16] = { 0x1d, 0xbf, 0x41, 0x81, 0x6f, 0xa9, 0x09, 0x47, 0xba, 0x47, 0xf2, 0x33, 0xa8, 0xfa, 0xab, 0x5f };
    static const unsigned char physical[16] = { 0xc7, 0x48, 0xa3, 0xcd, 0x5d, 0x44, 0x71, 0x44, 0x9c, 0xc9, 0xe9, 0x88, 0x52, 0x51, 0xc5, 0x56 };
    vhdx_metadata_t *m = calloc(1, sizeof *m);
    unsigned char t[64 * 1024], v[8];
    uint32_t i;
    if (read_at(fd, t, sizeof t, offset) || memcmp(t, "metadata", 8))
        return m;
    for (i = 0; i < (uint32_t)(t[10] | t[11] << 8) && i < 2047; i++) {
        unsigned char *e = t + 32 + 32 * i;
        if (read_at(fd, v, 8, offset + le32(e + 16)))
            continue;
        if (!memcmp(e, params, 16))
            m->blockSize = le32(v), m->leaveBlockAllocated = v[4] & 1, m->hasParent = (v[4] & 2) != 0;
        else if (!memcmp(e, size, 16))
            m->virtualDiskSize = le64(v);
        else if (!memcmp(e, logical, 16))
            m->logicalSectorSize = le32(v);
        else if (!memcmp(e, physical, 16))
            m->physicalSectorSize = le32(v);
    }
    return m;
}

int DumpVhdx(intptr_t vhdx, intptr_t disk, vhdx_dump_t in, const char *iniPath)
{
    uint64_t blocks, b, chunk;
    char n[32];
    if (in.blockSize == 0 || in.logicalSectorSize == 0) {
        ini(iniPath, "STATUS", "Status", "E");
        errno = EINVAL;
        return 0;
    }
    chunk = ((uint64_t)1 << 23) * in.logicalSectorSize / in.blockSize;
    blocks = (in.virtualDiskSize + in.blockSize - 1) / in.blockSize;
    for (b = 0; b < blocks; b++) {
        unsigned char e[8];
        uint64_t entry, length = in.virtualDiskSize - b * in.blockSize;
        if (read_at(vhdx, e, 8, in.bat_offset + 8 * (b + b / chunk))) {
            ini(iniPath, "STATUS", "Status", "E");
            return 0;
        }
        entry = le64(e);
        if ((entry & 7) == 6 || (entry & 7) == 7)
            if (copy(vhdx, (entry >> 20) << 20, disk, b * in.blockSize, length < in.blockSize ? length : in.blockSize)) {
                ini(iniPath, "STATUS", "Status", "E");
                return 0;
            }
        snprintf(n, sizeof n, "%llu", (unsigned long long)(b + b / chunk));
        ini(iniPath, "VHDX_RESTORE", "CurrentBlock", n);
    }
    fsync(disk);
    ini(iniPath, "STATUS", "Status", "F");
    return 1;
}

/* Disk management */
static long disk_state(const unsigned short *path, int offline)
{
    char *u = utf8_of(path), *f = disk_file(u), marker[4200];
    struct stat st;
    long result = 0;
    snprintf(marker, sizeof marker, "%s.offline", f);
    if (stat(f, &st))
        result = VDS_E_OBJECT_NOT_FOUND;
    else if (offline && stat(marker, &st) == 0)
        result = VDS_E_DISK_NOT_ONLINE;
    else if (!offline && stat(marker, &st))
        result = VDS_E_DISK_NOT_OFFLINE;
    else if (offline)
        close(open(marker, O_CREAT | O_WRONLY, 0644));
    else
        unlink(marker);
    free(u), free(f);
    return result;
}

long OnlineDisk(const unsigned short *path, const char *iniPath) { return disk_state(path, 0); }
long OfflineDisk(const unsigned short *path, const char *iniPath) { return disk_state(path, 1); }

long CleanDisk(const unsigned short *path, int force, int forceOEM, int zeroOut, const char *iniPath)
{
    char *u = utf8_of(path), *f = disk_file(u);
    static char zero[1 << 20];
    int fd = open(f, O_RDWR);
    off_t end, at;
    free(u), free(f);
    if (fd < 0)
        return VDS_E_OBJECT_NOT_FOUND;
    end = lseek(fd, 0, SEEK_END);
    if (zeroOut) {
        for (at = 0; at < end; at += sizeof zero)
            pwrite(fd, zero, end - at < (off_t)sizeof zero ? end - at : (off_t)sizeof zero, at);
    } else if (end >= 67 * 512) {
        pwrite(fd, zero, 34 * 512, 0);
        pwrite(fd, zero, 33 * 512, end - 33 * 512);
    }
    close(fd);
    return 0;
}

int InfInstall(const unsigned short *infPath)
{
    errno = ENOTSUP;
    return 0;
}
