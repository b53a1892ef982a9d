/* playgif.c - libPlayGIFDll.so, a STAND-IN for PlayGIFDll.dll (renderer stand-in: textures of the
 * Direct3D 9 device), written from the callers in GifPlugin/src/GifPlugin.cs/GifRender.cs
 * and Zenrotro/src/Zenrotro/ScreenTestWindow.cs. A texture is a BGRA buffer of w*h*4 bytes
 * behind a handle in low memory (below 2^31, the callers may cast it to int). Nothing is drawn.
 * FreeTexture of a handle that is not live (double free) is ignored. ZENROTRO_TRACE=1 traces. */
#include "common.h"

#define T(...) trace("playgif", __VA_ARGS__)

struct texture { int w, h; uint8_t *bgra; };

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static struct ptrs live;                 /* live texture handles */
static void *device;

EXPORT void SetDevice(void *dev) { T("SetDevice %p", dev); device = dev; }

EXPORT struct texture *CreateTexture(int w, int h)
{
  struct texture *t = NULL;
  if (w > 0 && h > 0 && (t = low_alloc())) {
    t->w = w; t->h = h;
    if (!(t->bgra = calloc((size_t)w * h, 4))) { low_free(t); t = NULL; }
    else {
      pthread_mutex_lock(&mu);
      ptrs_insert(&live, -1, t);
      pthread_mutex_unlock(&mu);
    }
  }
  T("CreateTexture %dx%d (device %p) -> %p", w, h, device, (void *)t);
  return t;
}

/* copies w*h pixels, stride w*4, top-down (clipped to the texture size) */
EXPORT void UpdateTextureData(struct texture *t, const uint8_t *data, int w, int h)
{
  int ok;
  pthread_mutex_lock(&mu);
  if ((ok = ptrs_find(&live, t) >= 0 && data && w > 0 && h > 0)) {
    int cw = w < t->w ? w : t->w, ch = h < t->h ? h : t->h;
    for (int y = 0; y < ch; y++) memcpy(t->bgra + (size_t)y * t->w * 4, data + (size_t)y * w * 4, (size_t)cw * 4);
  }
  pthread_mutex_unlock(&mu);
  T("UpdateTextureData %p %dx%d%s", (void *)t, w, h, ok ? "" : " (ignored)");
}

EXPORT void FreeTexture(struct texture *t)
{
  int i;
  pthread_mutex_lock(&mu);
  if ((i = ptrs_find(&live, t)) >= 0) { ptrs_remove_at(&live, i); free(t->bgra); low_free(t); }
  pthread_mutex_unlock(&mu);
  T("FreeTexture %p%s", (void *)t, i >= 0 ? "" : " (not live, ignored)");
}
