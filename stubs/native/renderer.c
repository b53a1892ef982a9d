/* renderer.c - libMainWindowRender32.so, a STAND-IN for MainWindowRender32.dll (the Direct3D 9
 * renderer of the output window), written from the callers in Zenrotro/src/Zenrotro/D3DRenderer.cs,
 * ShowWindow.cs and the content renders. It draws nothing. It keeps the area sessions, their
 * picture lists and the play status, and, like the real renderer, posts window message 0x500
 * (wParam = render id of the area session, lParam = picture index) to the window given to
 * InitRenderer when a picture has run its effects (in + remain + out, in ms), then goes on to
 * the next picture of that area (cyclically).
 * - Timing runs in status PLAYING (0), PREVIEW (2, the start status) and STOP (1), which first
 *   rewinds every area to picture 0: the program never asks for PREVIEW again after a Stop, and
 *   goes on previewing what it hands over. PAUSE (3, this stand-in's value for the pause that
 *   D3DRenderer.PlayStatus lacks) freezes it. A picture whose three times are all 0
 *   stays (no post). Only registered areas (RegisterAreaSession) play; posting starts with
 *   StartRenderer and ends with MSGT_QUIT.
 * - Handles (area and picture sessions, the fake device) are in low memory: the C# code casts
 *   them to int. An area session starts with the six ints {x,y,width,height,alpha,layer} that
 *   D3DRenderer.UpdateAreaSessionParam writes directly.
 * - Posting goes through PostMessageW of libuser32.so (the user32 stand-in) from a pthread.
 * - ZENROTRO_TRACE=1 prints one line per call, message and post to stderr. */
#include "common.h"
#include <stdbool.h>
#include <unistd.h>

#define WM_RENDER_NOTIFY 0x500
#define T(...) trace("render", __VA_ARGS__)
enum { PLAYING, STOP, PREVIEW, PAUSE };
enum { CVHS_IN, CVHS_OUT, CVHS_REMAIN };

int PostMessageW(void *hwnd, unsigned msg, uintptr_t wparam, intptr_t lparam);

struct effect { int type, times; };            /* D3DRenderer.Effect */
struct rect { int x, y, w, h; };               /* D3DRenderer.Rect */
struct frame { const uint16_t *image; int effect, speed, pixel_width, pixel_height; };  /* by value */

struct pic {                                   /* picture session */
  int format, size, fill;
  uint32_t color_key;
  struct effect fx[3];                         /* by EffectProcess: in, out, remain */
  struct rect dst;
};

struct area {                                  /* area session */
  int x, y, width, height, alpha, layer;       /* D3DRenderer.AreaSession: written by C# */
  uint32_t id;                                 /* render id, 0 while not registered */
  int frame_effect, frame_speed, frame_on;
  struct ptrs pics;                            /* picture sessions in play order */
  int cur;                                     /* picture playing */
  long elapsed;                                /* ms into it */
};

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static struct ptrs areas, pics;                /* live handles */
static void *hwnd, *fake_d3d, *fake_dev;
static int win_w, win_h, tick_ms = 40, status = PREVIEW, focus, started, quit;
static uint32_t next_id = 1;

static const char *names[] = { "?", "REFRESH", "UPDATE_SIZE", "REGISTER_AS", "?", "UNREGISTER_AS",
  "UPDATE_AS_ORDER", "LOAD_AP_AGAIN", "SET_AS_HAS_FOCUS", "CACEL_AS_HAS_FOCUS", "FREE_AS", "ADD_PS",
  "REMOVE_PS", "ADJUST_PS_ORDER", "PLAY_PS", "UPDATE_PS_EFFECT", "ADD_PS_TO_AS", "REMOVE_PS_FROM_AS",
  "FREE_PS", "FREE_RENDER", "LOST_DEVICE", "REGISTER_AREA", "INSERT_FRAME", "REMOVE_FRAME",
  "UPDATE_FRAME_SPEED", "UPDATE_FRAME_EFFECT", "UPDATE_STATUS", "UPDATE_PS_FT", "UPDATE_PS_SOURCE_AREA", "TASK" };

/* handles arrive as ints in the messages */
#define H(v) ((void *)(uintptr_t)(uint32_t)(v))
static struct area *area_ptr(int v) { return ptrs_find(&areas, H(v)) >= 0 ? H(v) : NULL; }
static struct pic *pic_ptr(int v) { return ptrs_find(&pics, H(v)) >= 0 ? H(v) : NULL; }
static struct area *area_id(int id)
{
  for (int i = 0; id && i < areas.n; i++)
    if (((struct area *)areas.v[i])->id == (uint32_t)id) return areas.v[i];
  return NULL;
}

static long total_ms(const struct pic *p) { return (long)p->fx[CVHS_IN].times + p->fx[CVHS_REMAIN].times + p->fx[CVHS_OUT].times; }

/* picture list edits keep the picture that is playing, if it stays */
static void add_pic(struct area *a, struct pic *p, int index)
{
  if (!a || !p) return;
  if (index < 0 || index > a->pics.n) index = a->pics.n;
  if (!a->pics.n) { a->cur = 0; a->elapsed = 0; }
  else if (index <= a->cur) a->cur++;
  ptrs_insert(&a->pics, index, p);
}

static void remove_pic(struct area *a, struct pic *p)
{
  int i = a ? ptrs_find(&a->pics, p) : -1;
  if (i < 0) return;
  ptrs_remove_at(&a->pics, i);
  if (i < a->cur) a->cur--;
  else if (i == a->cur) { a->elapsed = 0; if (a->cur >= a->pics.n) a->cur = 0; }
}

static void move_pic(struct area *a, struct pic *p, int index)
{
  struct pic *playing;
  if (!a || !p || ptrs_find(&a->pics, p) < 0) return;
  playing = a->pics.v[a->cur];
  ptrs_remove_at(&a->pics, ptrs_find(&a->pics, p));
  ptrs_insert(&a->pics, index, p);
  a->cur = ptrs_find(&a->pics, playing);
}

static void free_area(struct area *a)
{
  if (!a) return;
  ptrs_remove_at(&areas, ptrs_find(&areas, a));
  free(a->pics.v);
  low_free(a);
}

static void message(const int *m, int n)
{
  int t = m[0];
  struct area *a;
  struct pic *p;
#define NEED(k) if (n < (k)) { T("%s: message too short (%d ints)", names[t], n); return; }
  if (t == -1 || t == 19) { T("%s", t < 0 ? "QUIT" : "FREE_RENDER"); quit = 1; return; }
  if (t < 1 || t > 29) { T("message type %d ignored", t); return; }
  switch (t) {
  case 2: NEED(3) win_w = m[1]; win_h = m[2]; T("UPDATE_SIZE %dx%d", win_w, win_h); break;
  case 5: NEED(2) if ((a = area_id(m[1]))) a->id = 0; T("UNREGISTER_AS id=%d%s", m[1], a ? "" : " (unknown)"); break;
  case 7: NEED(2) a = area_id(m[1]);
    if (a) T("LOAD_AP_AGAIN id=%d rect=%d,%d %dx%d alpha=%d layer=%d", m[1], a->x, a->y, a->width, a->height, a->alpha, a->layer);
    else T("LOAD_AP_AGAIN id=%d (unknown)", m[1]);
    break;
  case 8: NEED(2) focus = m[1]; T("SET_AS_HAS_FOCUS id=%d", focus); break;
  case 9: focus = 0; T("CACEL_AS_HAS_FOCUS"); break;
  case 10: NEED(2) a = area_ptr(m[1]); T("FREE_AS as=%#x%s", m[1], a ? "" : " (unknown)"); free_area(a); break;
  case 11: case 16: NEED(4)
    a = t == 11 ? area_id(m[1]) : area_ptr(m[1]); p = pic_ptr(m[2]);
    T(t == 11 ? "%s id=%d ps=%#x index=%d%s" : "%s as=%#x ps=%#x index=%d%s", names[t], m[1], m[2], m[3], a && p ? "" : " (unknown)");
    add_pic(a, p, m[3]);
    break;
  case 12: case 17: NEED(3)
    a = t == 12 ? area_id(m[1]) : area_ptr(m[1]); p = pic_ptr(m[2]);
    T(t == 12 ? "%s id=%d ps=%#x%s" : "%s as=%#x ps=%#x%s", names[t], m[1], m[2], a && p ? "" : " (unknown)");
    remove_pic(a, p);
    break;
  case 13: NEED(4) a = area_id(m[1]); T("ADJUST_PS_ORDER id=%d ps=%#x index=%d", m[1], m[2], m[3]); move_pic(a, pic_ptr(m[2]), m[3]); break;
  case 14: NEED(3) a = area_id(m[1]); T("PLAY_PS id=%d index=%d", m[1], m[2]);
    if (a && m[2] >= 0 && m[2] < a->pics.n) { a->cur = m[2]; a->elapsed = 0; }
    break;
  case 15: NEED(6) p = pic_ptr(m[2]); T("UPDATE_PS_EFFECT id=%d ps=%#x flag=%d times=%d type=%d", m[1], m[2], m[3], m[4], m[5]);
    if (p && m[3] >= 0 && m[3] < 3) { p->fx[m[3]].times = m[4]; p->fx[m[3]].type = m[5]; }
    break;
  case 18: NEED(2) p = pic_ptr(m[1]); T("FREE_PS ps=%#x%s", m[1], p ? "" : " (unknown)");
    if (p) {
      for (int i = 0; i < areas.n; i++) remove_pic(areas.v[i], p);
      ptrs_remove_at(&pics, ptrs_find(&pics, p));
      low_free(p);
    }
    break;
  case 22: case 23: NEED(2) if ((a = area_id(m[1]))) a->frame_on = t == 22; T("%s id=%d", names[t], m[1]); break;
  case 24: case 25: NEED(3) if ((a = area_ptr(m[1]))) *(t == 24 ? &a->frame_speed : &a->frame_effect) = m[2];
    T("%s as=%#x value=%d", names[t], m[1], m[2]);
    break;
  case 26: NEED(2) status = m[1];
    T("UPDATE_STATUS %d (%s)", status, status == PLAYING ? "play" : status == STOP ? "stop" : status == PREVIEW ? "preview" : status == PAUSE ? "pause" : "?");
    if (status == STOP)
      for (int i = 0; i < areas.n; i++) { a = areas.v[i]; a->cur = 0; a->elapsed = 0; }
    break;
  case 27: NEED(4) if ((p = pic_ptr(m[2]))) p->fill = m[3]; T("UPDATE_PS_FT id=%d ps=%#x fill=%d", m[1], m[2], m[3]); break;
  default: if (n > 1) T("%s %d", names[t], m[1]); else T("%s", names[t]); break;   /* REFRESH, UPDATE_AS_ORDER... */
  }
}

EXPORT void AddToMessageQuence(const int *msg, int bytes)
{
  if (!msg || bytes < 4) return;
  pthread_mutex_lock(&mu);
  message(msg, bytes / 4);
  pthread_mutex_unlock(&mu);
}

/* the render loop: one tick per refresh delay, posts after the lock is released */
static void *render_thread(void *arg)
{
  long last = now_ms();
  (void)arg;
  for (;;) {
    struct { uint32_t id; int index; } post[64];
    void *wnd;
    int np = 0, run;
    long now, dt;
    usleep(tick_ms * 1000);
    pthread_mutex_lock(&mu);
    now = now_ms(); dt = now - last; last = now;
    if (quit) { pthread_mutex_unlock(&mu); break; }
    run = status != PAUSE;
    wnd = hwnd;
    for (int i = 0; run && i < areas.n && np < 64; i++) {
      struct area *a = areas.v[i];
      long total;
      if (!a->id || !a->pics.n) continue;
      total = total_ms(a->pics.v[a->cur]);
      if (total <= 0) continue;                  /* static picture */
      if ((a->elapsed += dt) < total) continue;
      post[np].id = a->id; post[np++].index = a->cur;
      a->cur = (a->cur + 1) % a->pics.n;
      a->elapsed -= total;
      if (a->elapsed > tick_ms) a->elapsed = 0;
    }
    pthread_mutex_unlock(&mu);
    for (int i = 0; i < np; i++) {
      int ok = PostMessageW(wnd, WM_RENDER_NOTIFY, post[i].id, post[i].index);
      T("post 0x500 id=%u index=%d%s", post[i].id, post[i].index, ok ? "" : " (window not reached)");
    }
  }
  T("render thread ends");
  return NULL;
}

EXPORT bool CreateRenderer(void) { T("CreateRenderer -> true"); return true; }

EXPORT bool InitRenderer(void *wnd, int width, int height, unsigned refresh_delay)
{
  T("InitRenderer hwnd=%p %dx%d refreshDelay=%u", wnd, width, height, refresh_delay);
  pthread_mutex_lock(&mu);
  hwnd = wnd; win_w = width; win_h = height;
  tick_ms = refresh_delay < 5 ? 5 : refresh_delay > 200 ? 200 : (int)refresh_delay;
  pthread_mutex_unlock(&mu);
  return true;
}

EXPORT void StartRenderer(void)
{
  pthread_t t;
  T("StartRenderer");
  pthread_mutex_lock(&mu);
  if (!started && !pthread_create(&t, NULL, render_thread, NULL)) { started = 1; pthread_detach(t); }
  pthread_mutex_unlock(&mu);
}

EXPORT uint32_t RegisterAreaSession(struct area *a)
{
  uint32_t id = 0;
  pthread_mutex_lock(&mu);
  if (ptrs_find(&areas, a) >= 0) id = a->id ? a->id : (a->id = next_id++);
  pthread_mutex_unlock(&mu);
  T("RegisterAreaSession as=%p -> id=%u", (void *)a, id);
  return id;
}

EXPORT struct area *CreateAreaSession(int x, int y, int w, int h, int alpha, int layer, struct frame f)
{
  char img[256];
  struct area *a = low_alloc();
  if (a) {
    a->x = x; a->y = y; a->width = w; a->height = h; a->alpha = alpha; a->layer = layer;
    a->frame_effect = f.effect; a->frame_speed = f.speed; a->frame_on = f.pixel_height > 0;
    pthread_mutex_lock(&mu);
    ptrs_insert(&areas, -1, a);
    pthread_mutex_unlock(&mu);
  }
  T("CreateAreaSession %d,%d %dx%d alpha=%d layer=%d frame=[%s] effect=%d speed=%d %dx%d -> as=%p", x, y, w, h, alpha, layer,
    w2u(f.image, img, sizeof img), f.effect, f.speed, f.pixel_width, f.pixel_height, (void *)a);
  return a;
}

/* all four overloads: (format, IntPtr stream | LPWStr path, size, Effect[3], Rect[] [, colorKey]) */
EXPORT struct pic *CreatePictureSession(int format, const void *stream, int size, const struct effect *fx,
                                        const struct rect *rc, uint32_t color_key)
{
  char path[256] = "";
  struct pic *p = low_alloc();
  if (p) {
    p->format = format; p->size = size; p->color_key = color_key;
    if (fx) memcpy(p->fx, fx, sizeof p->fx);
    if (rc) p->dst = *rc;
    pthread_mutex_lock(&mu);
    ptrs_insert(&pics, -1, p);
    pthread_mutex_unlock(&mu);
  }
  if (format == 0) w2u(stream, path, sizeof path);   /* FILE_NAME: the stream is the path */
  T("CreatePictureSession format=%d size=%d%s%s in=%d remain=%d out=%d ms -> ps=%p", format, size, *path ? " path=" : "", path,
    fx ? fx[CVHS_IN].times : 0, fx ? fx[CVHS_REMAIN].times : 0, fx ? fx[CVHS_OUT].times : 0, (void *)p);
  return p;
}

EXPORT void AddPictureToArea(struct area *a, struct pic *p, int index)
{
  T("AddPictureToArea as=%p ps=%p index=%d", (void *)a, (void *)p, index);
  pthread_mutex_lock(&mu);
  if (ptrs_find(&areas, a) >= 0 && ptrs_find(&pics, p) >= 0) add_pic(a, p, index);
  pthread_mutex_unlock(&mu);
}

EXPORT void GetD3DDevice(void **d3d, void **device)
{
  pthread_mutex_lock(&mu);
  if (!fake_d3d) { fake_d3d = low_alloc(); fake_dev = low_alloc(); }
  pthread_mutex_unlock(&mu);
  if (d3d) *d3d = fake_d3d;
  if (device) *device = fake_dev;
  T("GetD3DDevice -> d3d=%p device=%p", fake_d3d, fake_dev);
}
