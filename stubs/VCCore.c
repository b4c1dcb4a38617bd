/*
 * Stand-in for VCCore.dll, the call engine (SIP signalling and media) that ComManager drives.
 * It is not the engine: it carries no audio or video. It carries a call between two running
 * instances of the program over a small line protocol on TCP, and sends the GUI the notifications
 * the real engine sends (see ComManager.VccMessageType), always from its own thread.
 *
 * Environment:
 *   VCCORE_LISTEN     address:port this instance answers on (default 127.0.0.2:5060; loopback only)
 *   VCCORE_NAME       terminal name shown to the peer (default: the host name)
 *   VCCORE_SETTINGS   settings file read for //GUI/MaxBandWidth (default: the program's VCCoreSetting.xml)
 *
 * Protocol, one line each:  INVITE <addr> <user> <term> <kbps> | RINGING | ACCEPT <kbps> [<term>] | DECLINE |
 *                           BUSY | CANCEL | BYE | PING | VIDEO <source> (1 screen, 2 camera: what this
 *                           side now sends in the call)
 */
#include <arpa/inet.h>
#include <ctype.h>
#include <errno.h>
#include <netinet/in.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <time.h>
#include <unistd.h>

#define LEN 128
enum { N_IDLE = 1, N_OUTGOING, N_RINGING, N_CONNECT, N_AUTODISC = 6, N_DISCONNECTING, N_INCOMING,
       N_STUN, N_REGISTER, N_FAILED, N_SIPINIT = 14 };
enum { ERR_BUSY = 35142, ERR_UNREACHABLE = 35141, ERR_DECLINED = 35520, ERR_END_LOCAL = 35521,
       ERR_END_REMOTE = 35522, ERR_CANCEL_LOCAL = 35523, ERR_CANCEL_IN_LOCAL = 35524,
       ERR_CANCEL_REMOTE = 35525, ERR_OUT_TIMEOUT = 35527, ERR_IN_TIMEOUT = 35528 };
enum state { IDLE, DIALING, INCOMING, CONNECTED };

typedef struct { int year, month, day, hour, min, sec; } vtime;
typedef struct {
    char ipAddr[LEN], userName[LEN], termName[LEN];
    uint16_t SipPort, AudioRtpPort, AudioRtcpPort, VideoRtpPort, VideoRtcpPort, subRtp, subRtcp, bfcp;
} netinfo;
typedef struct {
    int errorCode, byeCode; unsigned isBfcpEnable;
    vtime startTime, endTime; int inviteDirection, byeDirection, bandwidth;
    netinfo local, remote;
} sessioninfo;
typedef struct { char UserName[LEN], DomainName[LEN]; uint16_t SipPort, pad; } nodeinfo;
typedef struct { char proxy[LEN]; uint16_t port; char auth[LEN], pass[LEN], term[LEN], domain[LEN]; } sipserver;
typedef struct { void (*cb)(int, sessioninfo *); void *devcb; } callbacks;
typedef struct {
    int audio, video, video_sub; unsigned dual, sw, sh, sfps, srate, rw, rh, rfps, rws, rhs, rfpss,
    rrate, rpkts, rloss, rdelay, rrate_sub, rpkts_sub, rloss_sub, rdelay_sub;
} statistics;

static pthread_mutex_t mtx = PTHREAD_MUTEX_INITIALIZER;
static pthread_t worker;
static int running, wake[2] = { -1, -1 }, lfd = -1, pfd = -1;
static void (*callback)(int, sessioninfo *);
static char user[LEN], listen_addr[LEN];
static uint16_t listen_port = 5060;
/* requests handed from the API to the worker */
static int req_start, req_call, req_answer, req_end, req_video;
static nodeinfo req_node;
/* call state, owned by the worker */
static enum state st = IDLE;
static netinfo peer;
static int bandwidth, call_kbps, incoming;
static time_t deadline, connected_at, last_ping;
static unsigned pkts, bytes;
static char inbuf[1024];
static size_t inlen;

static void poke(void) { char c = 1; if (write(wake[1], &c, 1) < 0) { } }

static int my_kbps(void)
{
    const char *path = getenv("VCCORE_SETTINGS");
    char buf[65536], *p;
    FILE *f = fopen(path ? path : "/usr/share/Lorvolin/HD Visual Communication/VCCoreSetting.xml", "r");
    size_t n;
    if (!f) return 2000;
    n = fread(buf, 1, sizeof buf - 1, f); buf[n] = 0; fclose(f);
    p = strstr(buf, "<GUI>");
    p = p ? strstr(p, "<MaxBandWidth>") : NULL;
    return p && atoi(p + 14) > 0 ? atoi(p + 14) : 2000;
}

static void fill_local(netinfo *n)
{
    memset(n, 0, sizeof *n);
    snprintf(n->ipAddr, LEN, "%s", listen_addr);
    snprintf(n->userName, LEN, "%s", user);
    if (getenv("VCCORE_NAME")) snprintf(n->termName, LEN, "%s", getenv("VCCORE_NAME"));
    else gethostname(n->termName, LEN - 1);
    n->SipPort = listen_port;
}

static void notify(int type, int err)
{
    sessioninfo s;
    time_t now = time(NULL);
    struct tm tm;
    memset(&s, 0, sizeof s);
    s.errorCode = err;
    localtime_r(connected_at ? &connected_at : &now, &tm);
    s.startTime = (vtime){ tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday, tm.tm_hour, tm.tm_min, tm.tm_sec };
    localtime_r(&now, &tm);
    s.endTime = (vtime){ tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday, tm.tm_hour, tm.tm_min, tm.tm_sec };
    s.inviteDirection = s.byeDirection = incoming ? 2 : 1;
    s.bandwidth = call_kbps;
    fill_local(&s.local);
    s.remote = peer;
    if (callback) callback(type, &s);
}

static void sendline(const char *fmt, const char *a, const char *b, const char *c, int n)
{
    char line[600];
    int len = snprintf(line, sizeof line, fmt, a, b, c, n);
    if (pfd >= 0 && send(pfd, line, len, MSG_NOSIGNAL) < 0) { }
}

static void hangup(void)
{
    if (pfd >= 0) close(pfd);
    pfd = -1; inlen = 0; st = IDLE; connected_at = 0;
}

/* the call ends: this side shows why, then goes idle */
static void finish(int err)
{
    hangup();
    notify(N_DISCONNECTING, err);
    notify(N_IDLE, 0);
    call_kbps = 0; incoming = 0;
    memset(&peer, 0, sizeof peer);
}

static void connect_call(int kbps)
{
    st = CONNECTED;
    call_kbps = kbps < bandwidth ? kbps : bandwidth;
    connected_at = last_ping = time(NULL);
    pkts = bytes = 0;
    notify(N_CONNECT, 0);
}

static int split_addr(const char *s, char *host, uint16_t *port, uint16_t dflt)
{
    const char *at = strchr(s, '@'), *colon;
    if (at) s = at + 1;
    colon = strchr(s, ':');
    snprintf(host, LEN, "%.*s", colon ? (int)(colon - s) : (int)strlen(s), s);
    *port = colon ? (uint16_t)atoi(colon + 1) : dflt;
    return host[0] != 0;
}

static void dial(void)
{
    struct sockaddr_in sa = { .sin_family = AF_INET }, from = { .sin_family = AF_INET };
    char host[LEN], self[LEN * 2];
    uint16_t port;
    nodeinfo n = req_node;
    memset(&peer, 0, sizeof peer);
    incoming = 0;
    split_addr(n.DomainName, host, &port, n.SipPort ? n.SipPort : 5060);
    snprintf(peer.ipAddr, LEN, "%s", host);
    snprintf(peer.userName, LEN, "%s", n.UserName);
    snprintf(peer.termName, LEN, "%s", n.UserName[0] ? n.UserName : host);
    peer.SipPort = port;
    bandwidth = my_kbps();
    pfd = socket(AF_INET, SOCK_STREAM, 0);
    /* the call leaves from this instance's own address, as the INVITE says */
    from.sin_addr.s_addr = inet_addr(listen_addr);
    if (bind(pfd, (struct sockaddr *)&from, sizeof from) < 0) { }
    sa.sin_port = htons(port);
    if (inet_pton(AF_INET, host, &sa.sin_addr) != 1 || connect(pfd, (struct sockaddr *)&sa, sizeof sa) < 0) {
        finish(ERR_UNREACHABLE);
        return;
    }
    st = DIALING;
    deadline = time(NULL) + 60;
    if (listen_port == 5060) snprintf(self, sizeof self, "%s", listen_addr);
    else snprintf(self, sizeof self, "%s:%u", listen_addr, listen_port);
    {
        netinfo me; fill_local(&me);
        char line[600];
        int len = snprintf(line, sizeof line, "INVITE %s %s %s %d\n", self, user[0] ? user : "-", me.termName, bandwidth);
        if (send(pfd, line, len, MSG_NOSIGNAL) < 0) { }
    }
    notify(N_OUTGOING, 0);
}

static void on_line(char *line)
{
    char a[LEN], b[LEN], c[LEN];
    int kbps = 0;
    pkts++; bytes += strlen(line) + 1;
    if (st == DIALING && !strcmp(line, "RINGING")) notify(N_RINGING, 0);
    else if (st == DIALING && sscanf(line, "ACCEPT %d %127s", &kbps, c) >= 1) {
        if (sscanf(line, "ACCEPT %*d %127s", c) == 1) snprintf(peer.termName, LEN, "%s", c);
        connect_call(kbps);
    }
    else if (st == DIALING && !strcmp(line, "DECLINE")) finish(ERR_DECLINED);
    else if (st == DIALING && !strcmp(line, "BUSY")) finish(ERR_BUSY);
    else if (st == INCOMING && !strcmp(line, "CANCEL")) finish(ERR_CANCEL_REMOTE);
    else if (st == CONNECTED && !strcmp(line, "BYE")) finish(ERR_END_REMOTE);
    else if (st == IDLE && sscanf(line, "INVITE %127s %127s %127s %d", a, b, c, &kbps) == 4) {
        uint16_t port;
        memset(&peer, 0, sizeof peer);
        split_addr(a, peer.ipAddr, &port, 5060);
        snprintf(peer.ipAddr, LEN, "%s", a);
        snprintf(peer.userName, LEN, "%s", strcmp(b, "-") ? b : "");
        snprintf(peer.termName, LEN, "%s", c);
        peer.SipPort = port;
        call_kbps = kbps;
        bandwidth = my_kbps();
        incoming = 1;
        st = INCOMING;
        deadline = time(NULL) + 60;
        sendline("RINGING\n", "", "", "", 0);
        notify(N_INCOMING, 0);
    }
}

static void do_answer(int how)
{
    if (st != INCOMING) return;
    if (how == 1) {
        int kbps = call_kbps;
        netinfo me;
        fill_local(&me);
        bandwidth = my_kbps();
        sendline("ACCEPT %4$d %1$s\n", me.termName, "", "", bandwidth);
        connect_call(kbps);
    } else {
        sendline("DECLINE\n", "", "", "", 0);
        hangup();
        notify(N_IDLE, 0);
        incoming = 0;
    }
}

static void do_end(void)
{
    if (st == CONNECTED) { sendline("BYE\n", "", "", "", 0); finish(ERR_END_LOCAL); }
    else if (st == DIALING) { sendline("CANCEL\n", "", "", "", 0); finish(ERR_CANCEL_LOCAL); }
    else if (st == INCOMING) { sendline("DECLINE\n", "", "", "", 0); finish(ERR_CANCEL_IN_LOCAL); }
    else notify(N_IDLE, 0);
}

static void *run(void *arg)
{
    (void)arg;
    while (running) {
        struct pollfd p[3] = { { wake[0], POLLIN, 0 }, { lfd, POLLIN, 0 }, { pfd, POLLIN, 0 } };
        int n = pfd >= 0 ? 3 : 2, start, call, answer, end, video;
        poll(p, n, 1000);
        if (p[0].revents & POLLIN) { char buf[64]; if (read(wake[0], buf, sizeof buf) < 0) { } }
        if (!running) break;
        pthread_mutex_lock(&mtx);
        start = req_start; call = req_call; answer = req_answer; end = req_end; video = req_video;
        req_start = req_call = req_answer = req_end = req_video = 0;
        pthread_mutex_unlock(&mtx);
        if (start) {
            if (st != IDLE) do_end();
            if (start > 0) usleep(start * 1000);
            notify(N_STUN, 0);
            notify(N_SIPINIT, 0);
            notify(N_REGISTER, 0);
        }
        if (end) do_end();
        /* call set-up takes a moment, as over SIP: the program records the call before it hears of it */
        if (call && st == IDLE) { usleep(500000); dial(); }
        if (answer) do_answer(answer);
        if (video && st == CONNECTED) sendline("VIDEO %4$d\n", "", "", "", video);
        if (p[1].revents & POLLIN) {
            int fd = accept(lfd, NULL, NULL);
            if (fd >= 0 && st != IDLE) {
                if (send(fd, "BUSY\n", 5, MSG_NOSIGNAL) < 0) { }
                close(fd);
            } else if (fd >= 0) { pfd = fd; inlen = 0; }
        }
        if (n == 3 && pfd >= 0 && (p[2].revents & (POLLIN | POLLHUP | POLLERR))) {
            ssize_t r = recv(pfd, inbuf + inlen, sizeof inbuf - 1 - inlen, 0);
            if (r <= 0) {
                if (st == CONNECTED) finish(ERR_END_REMOTE);
                else if (st == INCOMING) finish(ERR_CANCEL_REMOTE);
                else if (st == DIALING) finish(ERR_UNREACHABLE);
                else hangup();
            } else {
                char *nl;
                inlen += r; inbuf[inlen] = 0;
                while (pfd >= 0 && (nl = memchr(inbuf, '\n', inlen))) {
                    *nl = 0;
                    on_line(inbuf);
                    if (pfd < 0) break;
                    inlen -= nl + 1 - inbuf;
                    memmove(inbuf, nl + 1, inlen);
                }
            }
        }
        if (st == DIALING && time(NULL) > deadline) { sendline("CANCEL\n", "", "", "", 0); finish(ERR_OUT_TIMEOUT); }
        if (st == INCOMING && time(NULL) > deadline) { sendline("DECLINE\n", "", "", "", 0); finish(ERR_IN_TIMEOUT); }
        if (st == CONNECTED && time(NULL) > last_ping) { last_ping = time(NULL); sendline("PING\n", "", "", "", 0); }
    }
    hangup();
    return NULL;
}

static int begin(void *pFunc, void *pSetting, int delay_ms)
{
    struct sockaddr_in sa = { .sin_family = AF_INET };
    const char *env = getenv("VCCORE_LISTEN");
    int one = 1;
    if (pFunc) callback = ((callbacks *)pFunc)->cb;
    if (pSetting) snprintf(user, LEN, "%s", ((sipserver *)pSetting)->term);
    if (running) {
        pthread_mutex_lock(&mtx); req_start = delay_ms ? delay_ms : -1; pthread_mutex_unlock(&mtx);
        poke();
        return 0;
    }
    split_addr(env ? env : "127.0.0.2:5060", listen_addr, &listen_port, 5060);
    if (strncmp(listen_addr, "127.", 4)) return -1;
    lfd = socket(AF_INET, SOCK_STREAM, 0);
    setsockopt(lfd, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    sa.sin_port = htons(listen_port);
    inet_pton(AF_INET, listen_addr, &sa.sin_addr);
    if (bind(lfd, (struct sockaddr *)&sa, sizeof sa) < 0 || listen(lfd, 4) < 0) {
        fprintf(stderr, "VCCore stand-in: cannot listen on %s:%u: %s\n", listen_addr, listen_port, strerror(errno));
        close(lfd); lfd = -1;
        return -1;
    }
    if (pipe(wake) < 0) return -1;
    running = 1;
    req_start = delay_ms ? delay_ms : -1;
    pthread_create(&worker, NULL, run, NULL);
    return 0;
}

/* STUN and SIP take a while: the program hears of them after its main window has loaded */
int VCC_Start(void *pFunc, void *pSetting) { return begin(pFunc, pSetting, 3000); }
int VCC_Restart(void *pFunc, void *pSetting) { return begin(pFunc, pSetting, 0); }

int VCC_Terminate(void)
{
    if (!running) return 0;
    running = 0;
    poke();
    pthread_join(worker, NULL);
    close(lfd); close(wake[0]); close(wake[1]);
    lfd = wake[0] = wake[1] = -1;
    return 0;
}

int VCC_OutgoingCall(nodeinfo *node)
{
    if (!running || !node) return -1;
    pthread_mutex_lock(&mtx); req_node = *node; req_call = 1; pthread_mutex_unlock(&mtx);
    poke();
    return 0;
}

int VCC_EndCall(void) { pthread_mutex_lock(&mtx); req_end = 1; pthread_mutex_unlock(&mtx); poke(); return 0; }

int VCC_AnswerCall(int answer)
{
    if (answer != 1 && answer != 2) return -1;
    pthread_mutex_lock(&mtx); req_answer = answer; pthread_mutex_unlock(&mtx);
    poke();
    return 0;
}

/* What this stand-in can measure of a call: its signalling traffic. It carries no media. */
int VCC_GetStatistics(statistics *s)
{
    memset(s, 0, sizeof *s);
    if (st != CONNECTED) return 0;
    s->audio = 1; s->video = 1;
    s->srate = s->rrate = (unsigned)(bytes * 8 / 1000 / (time(NULL) - connected_at + 1));
    s->rpkts = pkts;
    return 0;
}

int VCC_CheckUri(const char *uri)
{
    char host[LEN], *end;
    const char *at, *colon, *p;
    uint16_t port;
    struct in_addr a;
    if (!uri || !*uri || strlen(uri) >= LEN) return 0;
    at = strchr(uri, '@');
    if (at == uri) return 0;
    for (p = uri; at && p < at; p++) if (!isalnum((unsigned char)*p) && !strchr("._-+", *p)) return 0;
    colon = strchr(at ? at + 1 : uri, ':');
    if (colon && (strtol(colon + 1, &end, 10) < 1 || strtol(colon + 1, NULL, 10) > 65535 || *end || end == colon + 1)) return 0;
    if (!split_addr(uri, host, &port, 5060)) return 0;
    if (strspn(host, "0123456789.") == strlen(host)) return inet_pton(AF_INET, host, &a) == 1;
    if (host[0] == '.' || host[0] == '-' || strstr(host, "..")) return 0;
    return strspn(host, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789.-") == strlen(host);
}

int VCC_ChangeOutputVideo(int source)
{
    if (source != 1 && source != 2) return -1;
    pthread_mutex_lock(&mtx); req_video = source; pthread_mutex_unlock(&mtx);
    poke();
    return 0;
}
int VCC_GetDecodeStatistics(void *s) { (void)s; return 0; }
int VCC_ReceiveNotify(void *n) { (void)n; return 0; }
int VCC_checkDeviceChange(void) { return 0; }
void VCC_RequestIDR(void) { }
