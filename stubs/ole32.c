/*
 * Stand-in for ole32's COM object creation, for Mono's own P/Invokes (found on LD_LIBRARY_PATH).
 * There is no COM here: CoCreateInstance hands back an object that answers only IUnknown, so a
 * cast to any COM interface (such as the network list manager that ServiceManager asks for)
 * fails with InvalidCastException, which the program's code catches.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef struct { uint32_t a; uint16_t b, c; uint8_t d[8]; } GUID;
typedef struct object object;
typedef struct {
    int32_t (*QueryInterface)(object *, const GUID *, void **);
    uint32_t (*AddRef)(object *);
    uint32_t (*Release)(object *);
} vtable;
struct object { const vtable *vt; int refs; };

#define S_OK 0
#define E_NOINTERFACE ((int32_t)0x80004002)
#define E_POINTER ((int32_t)0x80004003)
static const GUID IID_IUnknown = { 0, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };

static uint32_t add_ref(object *o) { return ++o->refs; }
static uint32_t release(object *o) { int n = --o->refs; if (!n) free(o); return n; }
static int32_t query(object *o, const GUID *iid, void **out)
{
    if (!out) return E_POINTER;
    if (memcmp(iid, &IID_IUnknown, sizeof *iid)) { *out = NULL; return E_NOINTERFACE; }
    add_ref(o);
    *out = o;
    return S_OK;
}
static const vtable unknown_vt = { query, add_ref, release };

int32_t CoCreateInstance(const GUID *clsid, void *outer, uint32_t ctx, const GUID *iid, void **out)
{
    object *o;
    (void)clsid; (void)outer; (void)ctx;
    if (!out) return E_POINTER;
    o = calloc(1, sizeof *o);
    o->vt = &unknown_vt;
    o->refs = 1;
    if (query(o, iid, out) != S_OK) { free(o); return E_NOINTERFACE; }
    release(o);
    return S_OK;
}

int32_t CoInitialize(void *reserved) { (void)reserved; return S_OK; }
int32_t CoInitializeEx(void *reserved, uint32_t flags) { (void)reserved; (void)flags; return S_OK; }
void CoUninitialize(void) { }
