/*
 * Stand-in for ole32's COM object creation, for Mono's own P/Invokes (found on LD_LIBRARY_PATH).
 * There is no COM here: CoCreateInstance hands back an object that answers IUnknown and the
 * network list manager interface the program declares (HDVC/src/NETWORKLIST/
 * INetworkListManager.cs, dual: IUnknown, IDispatch, then the IsConnectedToInternet getter).
 * It reports a connection to the internet when the routing table has a default route (a line of
 * /proc/net/route, or of the file named by OLE32_ROUTES, whose destination is 00000000).
 * A cast to any other COM interface fails with InvalidCastException, which the program catches.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { uint32_t a; uint16_t b, c; uint8_t d[8]; } GUID;
typedef struct object object;
typedef struct {
    int32_t (*QueryInterface)(object *, const GUID *, void **);
    uint32_t (*AddRef)(object *);
    uint32_t (*Release)(object *);
    int32_t (*GetTypeInfoCount)(object *, uint32_t *);
    int32_t (*GetTypeInfo)(object *, uint32_t, uint32_t, void **);
    int32_t (*GetIDsOfNames)(object *, const GUID *, void *, uint32_t, uint32_t, int32_t *);
    int32_t (*Invoke)(object *, int32_t, const GUID *, uint32_t, uint16_t, void *, void *, void *, uint32_t *);
    int32_t (*get_IsConnectedToInternet)(object *, int16_t *);
} vtable;
struct object { const vtable *vt; int refs; };

#define S_OK 0
#define E_NOTIMPL ((int32_t)0x80004001)
#define E_NOINTERFACE ((int32_t)0x80004002)
#define E_POINTER ((int32_t)0x80004003)
static const GUID IID_IUnknown = { 0, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_INetworkListManager = { 0xDCB00000, 0x570F, 0x4A9B, { 0x8D, 0x69, 0x19, 0x9F, 0xDB, 0xA5, 0x72, 0x3B } };

static uint32_t add_ref(object *o) { return ++o->refs; }
static uint32_t release(object *o) { int n = --o->refs; if (!n) free(o); return n; }
static int32_t query(object *o, const GUID *iid, void **out)
{
    if (!out) return E_POINTER;
    if (memcmp(iid, &IID_IUnknown, sizeof *iid) && memcmp(iid, &IID_INetworkListManager, sizeof *iid)) {
        *out = NULL;
        return E_NOINTERFACE;
    }
    add_ref(o);
    *out = o;
    return S_OK;
}

/* IDispatch: the program binds early through the vtable; late binding is not offered. */
static int32_t type_info_count(object *o, uint32_t *n) { (void)o; if (n) *n = 0; return S_OK; }
static int32_t type_info(object *o, uint32_t i, uint32_t lcid, void **info) { (void)o; (void)i; (void)lcid; if (info) *info = NULL; return E_NOTIMPL; }
static int32_t ids_of_names(object *o, const GUID *riid, void *names, uint32_t n, uint32_t lcid, int32_t *ids) { (void)o; (void)riid; (void)names; (void)n; (void)lcid; (void)ids; return E_NOTIMPL; }
static int32_t invoke(object *o, int32_t id, const GUID *riid, uint32_t lcid, uint16_t flags, void *params, void *result, void *excep, uint32_t *arg)
{
    (void)o; (void)id; (void)riid; (void)lcid; (void)flags; (void)params; (void)result; (void)excep; (void)arg;
    return E_NOTIMPL;
}

static int32_t is_connected_to_internet(object *o, int16_t *connected)
{
    const char *path = getenv("OLE32_ROUTES");
    char line[512], destination[16];
    FILE *f;
    (void)o;
    if (!connected) return E_POINTER;
    *connected = 0;
    if (!(f = fopen(path ? path : "/proc/net/route", "r"))) return S_OK;
    while (!*connected && fgets(line, sizeof line, f))
        if (sscanf(line, "%*s %15s", destination) == 1 && !strcmp(destination, "00000000"))
            *connected = -1; /* VARIANT_TRUE */
    fclose(f);
    return S_OK;
}

static const vtable network_list_vt = {
    query, add_ref, release, type_info_count, type_info, ids_of_names, invoke, is_connected_to_internet
};

int32_t CoCreateInstance(const GUID *clsid, void *outer, uint32_t ctx, const GUID *iid, void **out)
{
    object *o;
    (void)clsid; (void)outer; (void)ctx;
    if (!out) return E_POINTER;
    o = calloc(1, sizeof *o);
    o->vt = &network_list_vt;
    o->refs = 1;
    if (query(o, iid, out) != S_OK) { free(o); return E_NOINTERFACE; }
    release(o);
    return S_OK;
}

int32_t CoInitialize(void *reserved) { (void)reserved; return S_OK; }
int32_t CoInitializeEx(void *reserved, uint32_t flags) { (void)reserved; (void)flags; return S_OK; }
void CoUninitialize(void) { }
