/* network32.c - libnetwork32.so, a STAND-IN for network32.dll (device stand-in): simulated LED
 * controller cards on simulated network adapters, written from the callers in
 * Zenrotro/src/Zenrotro/Communications.cs and Upgrade/src/Form1.cs. No packet leaves the machine.
 *
 * - Adapters: one per interface of the machine (getifaddrs); name "\Device\NPF_<if>", so it
 *   contains the Id that Mono's NetworkInterface reports (the interface name).
 * - Cards: ZENROTRO_CARDS of them (default 1, 0 allowed), numbered 0.., all on one adapter:
 *   ZENROTRO_CARD_IF=<if> if set, else the first interface that is up, running and not loopback,
 *   else the first one. They answer only while that adapter is selected by FindCardInit.
 * - Replies (FindCard, ReadCardInfo, CheckCardData) come a few ms later from this library's own
 *   pthread through the registered callbacks; the probe feedback (X/Y/Width/Height, version,
 *   erase status) is latched just before cb_card_finded runs.
 * - Each card keeps live and flash parameters, a flash layout record and its firmware image.
 *   The PC-side store (Set/GetRealTimePara) is what Get returns: the last value set or read.
 * - ZENROTRO_TRACE=1 prints one line per exported call to stderr.
 * Callbacks are plain C function pointers: cdecl and stdcall are the same on aarch64. */
#include "common.h"
#include <ifaddrs.h>
#include <net/if.h>
#include <netpacket/packet.h>

#define NKEYS     256          /* parameter keys (EN_RealTimeParameters) accepted: 0..255 */
#define PKT       512          /* firmware packet size */
#define MAXCARDS  255          /* 255 is the "all cards" address */
#define FIND_MS   20           /* reply delays */
#define READ_MS   50
#define CHECK_MS  2
#define ERASE_MS  1500         /* erase time until EraseStatus reads 0xA5 */
#define IDLE_MS   200          /* the reply thread ends after this long without work */
#define T(...) trace("network", __VA_ARGS__)

typedef void (*card_cb)(int card_no);
typedef void (*upgrade_cb)(void *pkt_data, int len, uint32_t packet_id);

struct card {
  uint32_t live[NKEYS], flash[NKEYS];  /* parameters in use / kept over power-off */
  uint8_t layout[8];                   /* flash layout record: BE16 col, row, width, height */
  uint8_t *fw; size_t fw_len;          /* firmware image, erased bytes are 0xFF */
  long erase_done;                     /* 0: never erased, else time the erase ends */
};

/* ST_NetDevList in Communications.cs */
struct netdev { char *mac_addr; int mac_len; char *name; char *description; struct netdev *next; };

struct ev { struct ev *next; long due; int kind, card, pid; };
enum { EV_FOUND, EV_READ, EV_CHECK };

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cv;
static struct ev *queue;
static int worker_on;
static card_cb cb_rt_para, cb_card_finded;
static upgrade_cb cb_upgrade;

static struct card *cards;
static int ncards;
static char link_if[IF_NAMESIZE + 1];   /* interface the cards hang on */
static int linked;                       /* the adapter chosen by FindCardInit reaches the cards */
static uint32_t store[NKEYS], saved[NKEYS];
static int real_time_pattern, no_rgb = 1, smart_setting, redundancy = 2, auto_redundancy;
static int stream_w, stream_h;
static float gama;
static uint8_t *layout, *lut, *config;   /* blobs: card layout, lookup table, config data */
static int layout_len, lut_len, config_len;
static int *trace_tab, trace_len;
static const uint8_t version[4] = { 1, 0, 2, 0 };
static int fb[6];                        /* latched feedback by key: -, X, Y, Width, Height, EraseStatus */

/* start values, chosen so the dialogs accept them (keys from Enum.cs EN_RealTimeParameters) */
static const uint32_t defaults[40] = {
  0, 1, 0, 16, 32,       /* ModuleType full colour, ScreenCTRL on, SmartSettingState, ModuleHeight, ModuleWidth */
  0, 0, 1, 0x0F, 0,      /* DataPolarity, OEPolarity, DecodingMode 138, SignalOutput 0..3, SignalColor */
  0, 8, 0, 100, 6,       /* ScanCheck, ScanMode 1/8, LookupTableSetting, Brightness, Frequency 12.5 MHz */
  0, 7, 0, 22, 255,      /* HighDutyCycle, Gradation 256, DisplayMode text, GamaData 22 = gamma 2.2, RedCorrection */
  255, 255, 0, 0, 0,     /* Green/BlueCorrection, BlankingTime, DSignalExtended, RGB20 */
  128, 128, 0, 0, 128,   /* ScreenWidth, ScreenHeight, X, Y, Width */
  128, 0x01000200, 0, 0, 20, /* Height, FpgaVersion, PlotState, RgbGroup, ColourTemperature 20 = off */
  100, 16, 128, 32, 16   /* BrightnessValue %, CellScanRow, CtrlColMax, UnitBoardWidth, UnitBoardHeight */
};

static void *worker(void *arg);

__attribute__((constructor)) static void init(void)
{
  pthread_condattr_t ca;
  const char *e = getenv("ZENROTRO_CARDS");
  struct ifaddrs *ifa, *i;
  pthread_condattr_init(&ca);
  pthread_condattr_setclock(&ca, CLOCK_MONOTONIC);
  pthread_cond_init(&cv, &ca);
  memcpy(store, defaults, sizeof defaults);
  ncards = e && *e ? atoi(e) : 1;
  if (ncards < 0) ncards = 0;
  if (ncards > MAXCARDS - 1) ncards = MAXCARDS - 1;
  cards = calloc(ncards ? ncards : 1, sizeof *cards);
  for (int n = 0; n < ncards; n++) {   /* factory state: default parameters, 128x128 side by side */
    int col = n * 128;
    memcpy(cards[n].live, store, sizeof store);
    memcpy(cards[n].flash, store, sizeof store);
    cards[n].layout[0] = col >> 8; cards[n].layout[1] = col; cards[n].layout[5] = 128; cards[n].layout[7] = 128;
  }
  if ((e = getenv("ZENROTRO_CARD_IF")) && *e) snprintf(link_if, sizeof link_if, "%s", e);
  else if (!getifaddrs(&ifa)) {
    for (i = ifa; i && !*link_if; i = i->ifa_next)
      if ((i->ifa_flags & (IFF_UP | IFF_RUNNING)) == (IFF_UP | IFF_RUNNING) && !(i->ifa_flags & IFF_LOOPBACK))
        snprintf(link_if, sizeof link_if, "%s", i->ifa_name);
    if (!*link_if && ifa) snprintf(link_if, sizeof link_if, "%s", ifa->ifa_name);
    freeifaddrs(ifa);
  }
  T("%d card(s) on interface %s", ncards, link_if);
}

/* queue a reply (mu held); the reply thread is started when none runs */
static void post_ev(int kind, int card, int pid, int delay)
{
  struct ev *e = calloc(1, sizeof *e), **p = &queue;
  pthread_t t;
  e->kind = kind; e->card = card; e->pid = pid; e->due = now_ms() + delay;
  while (*p && (*p)->due <= e->due) p = &(*p)->next;
  e->next = *p; *p = e;
  if (worker_on) { pthread_cond_signal(&cv); return; }
  worker_on = 1;
  if (pthread_create(&t, NULL, worker, NULL)) worker_on = 0; else pthread_detach(t);
}

static int reachable(int card) { return linked && card >= 0 && card < ncards; }

static void wait_until(long due)
{
  struct timespec ts = { due / 1000, due % 1000 * 1000000L };
  pthread_cond_timedwait(&cv, &mu, &ts);
}

/* The reply thread. It ends after IDLE_MS without work, so it never outlives the program's
 * own activity (Mono would otherwise wait for it at exit once a callback attached it). */
static void *worker(void *arg)
{
  static uint8_t pkt[PKT];
  (void)arg;
  pthread_mutex_lock(&mu);
  for (;;) {
    struct ev *e = queue;
    card_cb cb = NULL;
    upgrade_cb ucb = NULL;
    long now = now_ms();
    if (!e) {
      wait_until(now + IDLE_MS);
      if (!queue && now_ms() >= now + IDLE_MS) break;
      continue;
    }
    if (e->due > now) { wait_until(e->due); continue; }
    queue = e->next;
    if (e->kind == EV_FOUND && reachable(e->card)) {       /* latch the probe reply */
      struct card *c = &cards[e->card];
      uint8_t *l = c->layout;
      fb[1] = l[0] << 8 | l[1]; fb[2] = l[2] << 8 | l[3]; fb[3] = l[4] << 8 | l[5]; fb[4] = l[6] << 8 | l[7];
      fb[5] = !c->erase_done ? 0 : now >= c->erase_done ? 0xA5 : 0x5A;
      cb = cb_card_finded;
    } else if (e->kind == EV_READ && reachable(e->card)) { /* the card reports its parameters */
      memcpy(store, cards[e->card].flash, sizeof store);
      cb = cb_rt_para;
    } else if (e->kind == EV_CHECK && reachable(e->card)) { /* read back one firmware packet */
      struct card *c = &cards[e->card];
      size_t off = (size_t)e->pid * PKT;
      memset(pkt, 0xFF, PKT);
      if (off < c->fw_len) memcpy(pkt, c->fw + off, c->fw_len - off < PKT ? c->fw_len - off : PKT);
      ucb = cb_upgrade;
    }
    pthread_mutex_unlock(&mu);
    if (cb) { T("reply %s card=%d", e->kind == EV_FOUND ? "card found" : "real-time parameters", e->card); cb(e->card); }
    if (ucb) { T("reply upgrade data card=%d packet=%d", e->card, e->pid); ucb(pkt, PKT, (uint32_t)e->pid); }
    free(e);
    pthread_mutex_lock(&mu);
  }
  worker_on = 0;
  pthread_mutex_unlock(&mu);
  return NULL;
}

/* ---- callbacks, adapters ---- */
EXPORT void SetCatchesCBFun(card_cb rt_para, card_cb card_finded)
{
  T("SetCatchesCBFun rt_para=%p card_finded=%p", (void *)rt_para, (void *)card_finded);
  pthread_mutex_lock(&mu);
  cb_rt_para = rt_para; cb_card_finded = card_finded;
  pthread_mutex_unlock(&mu);
}
/* the 32-bit DLL exports it stdcall-decorated; the Makefile turns "?Y" into "@8" after linking
 * ("_SetCatchesCBFun?Y" has the same GNU hash as "_SetCatchesCBFun@8"; ld rejects '@' here) */
__asm__(".globl \"_SetCatchesCBFun?Y\"\n.type \"_SetCatchesCBFun?Y\", %function\n"
        ".set \"_SetCatchesCBFun?Y\", SetCatchesCBFun\n");

EXPORT void SetUpgradeDataCBFun(upgrade_cb cb)
{
  T("SetUpgradeDataCBFun cb=%p", (void *)cb);
  pthread_mutex_lock(&mu);
  cb_upgrade = cb;
  pthread_mutex_unlock(&mu);
}

EXPORT void GetAllNetDev(struct netdev **list)
{
  struct ifaddrs *ifa, *i;
  struct netdev **tail = list;
  *list = NULL;
  if (getifaddrs(&ifa)) { T("GetAllNetDev -> none"); return; }
  for (i = ifa; i; i = i->ifa_next) {
    struct netdev *d;
    unsigned char *mac;
    int n = 0;
    if (!i->ifa_addr || i->ifa_addr->sa_family != AF_PACKET) continue;   /* one entry per link */
    mac = ((struct sockaddr_ll *)i->ifa_addr)->sll_addr;
    d = calloc(1, sizeof *d);
    d->mac_addr = malloc(18);
    snprintf(d->mac_addr, 18, "%02x:%02x:%02x:%02x:%02x:%02x", mac[0], mac[1], mac[2], mac[3], mac[4], mac[5]);
    d->mac_len = 17;
    if (asprintf(&d->name, "\\Device\\NPF_%s", i->ifa_name) < 0) d->name = NULL;
    if (!strcmp(i->ifa_name, link_if)) n = ncards;
    if (asprintf(&d->description, "%s (simulated LED link, %d card(s))", i->ifa_name, n) < 0) d->description = NULL;
    *tail = d; tail = &d->next;
    T("GetAllNetDev %s mac=%s cards=%d", d->name, d->mac_addr, n);
  }
  freeifaddrs(ifa);
}

EXPORT void FreeAllNetDev(struct netdev *d)
{
  T("FreeAllNetDev %p", (void *)d);
  while (d) {
    struct netdev *n = d->next;
    free(d->mac_addr); free(d->name); free(d->description); free(d);
    d = n;
  }
}

EXPORT int FindCardInit(const char *name)
{
  const char *p = name ? strstr(name, "NPF_") : NULL;
  int ok = p && !strcmp(p + 4, link_if);
  T("FindCardInit %s -> %s", name ? name : "(null)", ok ? "cards reachable" : "no cards");
  pthread_mutex_lock(&mu);
  linked = ok;
  pthread_mutex_unlock(&mu);
  return 0;
}

EXPORT void FindCard(int card_no)
{
  T("FindCard card=%d", card_no);
  pthread_mutex_lock(&mu);
  if (reachable(card_no)) post_ev(EV_FOUND, card_no, 0, FIND_MS);
  pthread_mutex_unlock(&mu);
}

EXPORT void ReadCardInfo(int card_no)
{
  T("ReadCardInfo card=%d", card_no);
  pthread_mutex_lock(&mu);
  if (reachable(card_no)) post_ev(EV_READ, card_no, 0, READ_MS);
  pthread_mutex_unlock(&mu);
}

EXPORT int GetProbeCardFeedback(int key, uint8_t *buf, int len)
{
  int r = -1;
  pthread_mutex_lock(&mu);
  if (key == 0) {            /* Version: 4 bytes into buf */
    r = len < 4 ? len : 4;
    if (buf && r > 0) memcpy(buf, version, r);
  } else if (key >= 1 && key <= 5) r = fb[key];   /* X, Y, Width, Height, EraseStatus */
  pthread_mutex_unlock(&mu);
  T("GetProbeCardFeedback key=%d -> %d", key, r);
  return r;
}

EXPORT int Init(int width, int height)
{
  T("Init %dx%d", width, height);
  stream_w = width; stream_h = height;
  return 0;
}

EXPORT void SetNoRGBData(int no_rgb_data)
{
  T("SetNoRGBData %d (pixel stream %s, %dx%d)", no_rgb_data, no_rgb_data ? "off" : "on", stream_w, stream_h);
  no_rgb = no_rgb_data;
}

/* ---- real-time parameters ---- */
EXPORT int SetRealTimePara(int key, uint32_t val)
{
  T("SetRealTimePara key=%d val=%u%s", key, val, real_time_pattern ? " (live)" : "");
  if (key < 0 || key >= NKEYS) return -1;
  pthread_mutex_lock(&mu);
  store[key] = val;
  if (real_time_pattern && linked)
    for (int n = 0; n < ncards; n++) cards[n].live[key] = val;
  pthread_mutex_unlock(&mu);
  return 0;
}

EXPORT int GetRealTimePara(int key)
{
  int r = key >= 0 && key < NKEYS ? (int)store[key] : -1;
  T("GetRealTimePara key=%d -> %d", key, r);
  return r;
}

EXPORT void SetRealTimePattern(int on)
{
  T("SetRealTimePattern %d", on);
  real_time_pattern = on;
}

/* copy the store to the cards: live only, live + flash, or flash + layout (EPCS4) */
static void push(const char *what, int to_live, int to_flash, int with_layout)
{
  T("%s%s", what, linked && ncards ? "" : " (no card reachable)");
  pthread_mutex_lock(&mu);
  for (int n = 0; linked && n < ncards; n++) {
    if (to_live) memcpy(cards[n].live, store, sizeof store);
    if (to_flash) memcpy(cards[n].flash, store, sizeof store);
    if (with_layout && layout_len >= (n + 1) * 8) memcpy(cards[n].layout, layout + n * 8, 8);
  }
  pthread_mutex_unlock(&mu);
}

EXPORT void SendRealTimePara(void) { push("SendRealTimePara", 1, 0, 0); }
EXPORT void SaveRealTimePara(void) { push("SaveRealTimePara", 1, 1, 0); }
EXPORT void SendUsesUsesSaveParameters(void) { push("SendUsesUsesSaveParameters", 1, 1, 0); }
EXPORT void SendDataForEPCS4(void) { push("SendDataForEPCS4", 0, 1, 1); }
EXPORT void SendCardInformation(void) { push("SendCardInformation", 0, 0, 1); }

EXPORT void WorkupData(void)        /* keep the state before the smart-setting wizard */
{
  T("WorkupData");
  pthread_mutex_lock(&mu);
  memcpy(saved, store, sizeof store);
  pthread_mutex_unlock(&mu);
}

EXPORT void SendWorupData(void)     /* put it back (wizard cancelled) */
{
  T("SendWorupData");
  pthread_mutex_lock(&mu);
  memcpy(store, saved, sizeof store);
  pthread_mutex_unlock(&mu);
  push("SendWorupData: restored", 1, 0, 0);
}

/* ---- blobs: the library owns a copy; Get hands out a pointer to it ---- */
static int set_blob(const char *what, uint8_t **blob, int *blen, const void *src, int size)
{
  T("%s size=%d", what, size);
  if (size < 0 || (size && !src)) return -1;
  pthread_mutex_lock(&mu);
  *blob = realloc(*blob, size ? size : 1);
  memcpy(*blob, src, size);
  *blen = size;
  pthread_mutex_unlock(&mu);
  return size;
}

static int get_blob(const char *what, uint8_t *blob, int blen, void **out)
{
  T("%s -> %d bytes", what, blen);
  *out = blob;
  return blen;
}

EXPORT int SetCardInformation(const void *buf, int size) { return set_blob("SetCardInformation", &layout, &layout_len, buf, size); }
EXPORT int GetCardInformation(void **buf) { return get_blob("GetCardInformation", layout, layout_len, buf); }
EXPORT int SetLookUpTable(const void *buf, int size) { return set_blob("SetLookUpTable", &lut, &lut_len, buf, size); }
EXPORT int GetLookUpTable(void **buf) { return get_blob("GetLookUpTable", lut, lut_len, buf); }
EXPORT int SendConfigData(const void *data, int len) { return set_blob("SendConfigData", &config, &config_len, data, len); }

EXPORT void SendTracingPointData(const int *data, int count)
{
  T("SendTracingPointData count=%d", count);
  if (count < 0 || (count && !data)) return;
  pthread_mutex_lock(&mu);
  trace_tab = realloc(trace_tab, (count ? count : 1) * sizeof *trace_tab);
  memcpy(trace_tab, data, count * sizeof *trace_tab);
  trace_len = count;
  pthread_mutex_unlock(&mu);
}

/* ---- small setters ---- */
EXPORT int SetGamaTable(float g) { T("SetGamaTable %.2f", g); gama = g; return 0; }
EXPORT void SendGamaTable(void) { T("SendGamaTable %.2f", gama); }
EXPORT void SetEnterSmartSetting(int on) { T("SetEnterSmartSetting %d", on); smart_setting = on; }
EXPORT void SetRedundancyPackage(int n) { T("SetRedundancyPackage %d", n); redundancy = n; }
EXPORT int RedundancyPackage(void) { T("RedundancyPackage -> %d", redundancy); return redundancy; }
EXPORT void SetAutomaticallyRedundancyPackage(int on) { T("SetAutomaticallyRedundancyPackage %d", on); auto_redundancy = on; }

/* ---- firmware (upgrade tool) ---- */
EXPORT int EraseCard(int card_no)
{
  int hit = 0;
  T("EraseCard card=%d", card_no);
  pthread_mutex_lock(&mu);
  for (int n = 0; linked && n < ncards; n++)
    if (card_no == 255 || card_no == n) {
      free(cards[n].fw); cards[n].fw = NULL; cards[n].fw_len = 0;
      cards[n].erase_done = now_ms() + ERASE_MS;
      hit++;
    }
  pthread_mutex_unlock(&mu);
  return hit ? 0 : -1;
}

EXPORT int SendUpgradeData(const uint8_t *data, int len, int card_no, int packet_id)
{
  int hit = 0;
  size_t off = (size_t)packet_id * PKT;
  T("SendUpgradeData card=%d packet=%d len=%d", card_no, packet_id, len);
  if (!data || len <= 0 || packet_id < 0) return -1;
  if (len > PKT) len = PKT;
  pthread_mutex_lock(&mu);
  for (int n = 0; linked && n < ncards; n++) {
    struct card *c = &cards[n];
    if (card_no != 255 && card_no != n) continue;
    if (off + len > c->fw_len) {
      c->fw = realloc(c->fw, off + len);
      memset(c->fw + c->fw_len, 0xFF, off + len - c->fw_len);
      c->fw_len = off + len;
    }
    memcpy(c->fw + off, data, len);
    hit++;
  }
  pthread_mutex_unlock(&mu);
  return hit ? 0 : -1;
}

EXPORT int CheckCardData(int card_no, int packet_id)
{
  int ok;
  T("CheckCardData card=%d packet=%d", card_no, packet_id);
  pthread_mutex_lock(&mu);
  if ((ok = reachable(card_no) && packet_id >= 0)) post_ev(EV_CHECK, card_no, packet_id, CHECK_MS);
  pthread_mutex_unlock(&mu);
  return ok ? 0 : -1;
}
