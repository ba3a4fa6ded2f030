/* Stand-in for Wintrust.dll (Windows signature and catalog checks), built as a native library that
 * Mono loads for the updater's P/Invoke calls. It is plain: a "catalog" is a text file with the line
 * "<file name> <digest algorithm OID> <hex digest>", and WinVerifyTrust only tells whether the file
 * can be read (no signatures exist here). Only the calls the updater makes are present.
 * Build: gcc -shared -fPIC -o Wintrust.dll wintrust.c (the project file does it). */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { uint32_t cbData; uint8_t *pbData; } BLOB;
typedef struct { int32_t d1; int16_t d2; int16_t d3; uint8_t d4[8]; } GUID;
typedef struct {
    uint32_t cbStruct; uint16_t *pwszReferenceTag; uint16_t *pwszFileName; GUID gSubjectType;
    uint32_t fdwMemberFlags; void *pIndirectData; uint32_t dwCertVersion; uint32_t dwReserved;
    void *hReserved; BLOB sEncodedIndirectData; BLOB sEncodedMemberInfo;
} CRYPTCATMEMBER;
typedef struct {
    struct { char *pszObjId; BLOB Value; } Data;
    struct { char *pszObjId; BLOB Parameters; } DigestAlgorithm;
    BLOB Digest;
} SIP_INDIRECT_DATA;
typedef struct {
    int32_t cbStruct; uint16_t *pwszReferenceTag; int32_t dwAttrTypeAndAction; int32_t cbValue;
    uint16_t *pbValue; int32_t dwReserved;
} CRYPTCATATTRIBUTE;
typedef struct { uint32_t cbStruct; void *path; void *hFile; void *pgKnownSubject; } WINTRUST_FILE_INFO;
typedef struct {
    uint32_t cbStruct; void *pPolicyCallbackData; void *pSIPCallbackData; int32_t dwUIChoice;
    int32_t fdwRevocationChecks; int32_t dwUnionChoice; WINTRUST_FILE_INFO *pInfoStruct;
} WINTRUST_DATA;

typedef struct {
    CRYPTCATMEMBER member; SIP_INDIRECT_DATA data; CRYPTCATATTRIBUTE attr;
    char oid[64]; uint8_t digest[64]; uint16_t name[260]; uint16_t tag[9];
} CATALOG;

/* A path comes as UTF-16 or as UTF-8, depending on how the runtime marshals LPTStr. */
static void path_of(const void *p, char *out, size_t size)
{
    const uint8_t *b = p;
    size_t i = 0;
    if (b[0] && !b[1]) {
        const uint16_t *w = p;
        for (; w[i] && i + 1 < size; i++) out[i] = (char)w[i];
        out[i] = 0;
    } else {
        snprintf(out, size, "%s", (const char *)p);
    }
}

static void wide(uint16_t *out, const char *text, size_t size)
{
    size_t i = 0;
    for (; text[i] && i + 1 < size; i++) out[i] = (uint8_t)text[i];
    out[i] = 0;
}

void *CryptCATOpen(const void *fileName, uint32_t flags, void *prov, uint32_t version, uint32_t encoding)
{
    char path[4096], name[260], oid[64], hex[129];
    path_of(fileName, path, sizeof path);
    FILE *f = fopen(path, "r");
    if (!f) return NULL;
    int n = fscanf(f, "%259s %63s %128s", name, oid, hex);
    fclose(f);
    if (n != 3) return NULL;
    CATALOG *c = calloc(1, sizeof *c);
    strcpy(c->oid, oid);
    size_t len = strlen(hex) / 2;
    for (size_t i = 0; i < len; i++) sscanf(hex + 2 * i, "%2hhx", &c->digest[i]);
    wide(c->name, name, 260);
    wide(c->tag, "FilePath", 9);
    c->data.DigestAlgorithm.pszObjId = c->oid;
    c->data.Digest.cbData = (uint32_t)len;
    c->data.Digest.pbData = c->digest;
    c->member.cbStruct = sizeof c->member;
    c->member.pwszReferenceTag = c->name;
    c->member.pIndirectData = &c->data;
    c->attr.cbStruct = sizeof c->attr;
    c->attr.pwszReferenceTag = c->tag;
    c->attr.cbValue = (int32_t)(2 * strlen(name) + 2);
    c->attr.pbValue = c->name;
    return c;
}

int32_t CryptCATClose(void *catalog)
{
    free(catalog);
    return 1;
}

void *CryptCATEnumerateMember(void *catalog, void *previous)
{
    return previous ? NULL : &((CATALOG *)catalog)->member;
}

void *CryptCATEnumerateAttr(void *catalog, void *member, void *previous)
{
    return previous ? NULL : &((CATALOG *)catalog)->attr;
}

uint32_t WinVerifyTrust(void *hwnd, void *action, WINTRUST_DATA *data)
{
    char path[4096];
    path_of(data->pInfoStruct->path, path, sizeof path);
    FILE *f = fopen(path, "r");
    if (!f) return 0x80092003u;
    fclose(f);
    return 0;
}
