/* Stand-in for the Windows credential store (advapi32 CredWriteW, CredReadW, CredDeleteW,
 * CredFree), written for this project so the plug-in's own credential code runs under Mono: the
 * credentials live in this process's memory. Mono maps Advapi32.dll here (Calbedex.dll.config). */
#include <errno.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_NOT_FOUND 1168

typedef uint16_t wchar16;

typedef struct {
    uint32_t Flags;
    uint32_t Type;
    wchar16 *TargetName;
    wchar16 *Comment;
    uint32_t LastWrittenLow, LastWrittenHigh;
    uint32_t CredentialBlobSize;
    uint8_t *CredentialBlob;
    uint32_t Persist;
    uint32_t AttributeCount;
    void *Attributes;
    wchar16 *TargetAlias;
    wchar16 *UserName;
} Credential;

typedef struct Entry {
    Credential *credential;
    struct Entry *next;
} Entry;

static Entry *entries;

static size_t wlen(const wchar16 *s) { size_t n = 0; while (s && s[n]) n++; return n; }

static int wsame(const wchar16 *a, const wchar16 *b) {
    size_t n = wlen(a);
    return n == wlen(b) && memcmp(a, b, n * sizeof(wchar16)) == 0;
}

/* One block holding the record and copies of its strings and blob; freed with CredFree. */
static Credential *copy(const Credential *c) {
    size_t t = (wlen(c->TargetName) + 1) * 2, u = (wlen(c->UserName) + 1) * 2, a = (wlen(c->TargetAlias) + 1) * 2;
    Credential *r = calloc(1, sizeof(Credential) + t + u + a + c->CredentialBlobSize);
    uint8_t *p = (uint8_t *)(r + 1);
    *r = *c;
    r->Comment = NULL; r->Attributes = NULL; r->AttributeCount = 0;
    r->TargetName = (wchar16 *)p; if (c->TargetName) memcpy(p, c->TargetName, t); p += t;
    r->UserName = (wchar16 *)p; if (c->UserName) memcpy(p, c->UserName, u); p += u;
    r->TargetAlias = c->TargetAlias ? (wchar16 *)p : NULL; if (c->TargetAlias) memcpy(p, c->TargetAlias, a); p += a;
    r->CredentialBlob = p; if (c->CredentialBlobSize) memcpy(p, c->CredentialBlob, c->CredentialBlobSize);
    return r;
}

static Entry **find(const wchar16 *target, uint32_t type) {
    Entry **e = &entries;
    while (*e && !((*e)->credential->Type == type && wsame((*e)->credential->TargetName, target))) e = &(*e)->next;
    return e;
}

int CredWriteW(const Credential *credential, uint32_t flags) {
    Entry **e = find(credential->TargetName, credential->Type);
    if (!*e) { *e = calloc(1, sizeof(Entry)); } else { free((*e)->credential); }
    (*e)->credential = copy(credential);
    return 1;
}

int CredReadW(const wchar16 *target, uint32_t type, int flags, Credential **credential) {
    Entry **e = find(target, type);
    if (!*e) { *credential = NULL; errno = ERROR_NOT_FOUND; return 0; }
    *credential = copy((*e)->credential);
    return 1;
}

int CredDeleteW(const wchar16 *target, uint32_t type, int flags) {
    Entry **e = find(target, type), *gone = *e;
    if (!gone) { errno = ERROR_NOT_FOUND; return 0; }
    *e = gone->next;
    free(gone->credential);
    free(gone);
    return 1;
}

int CredFree(void *credential) { free(credential); return 1; }
