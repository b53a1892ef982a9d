/* common.h - helpers shared by the native stand-ins in this folder (not a stand-in itself):
 * trace switch (ZENROTRO_TRACE=1), monotonic milliseconds, UTF-16 to UTF-8 for printing, and
 * a small allocator of fixed-size slots in LOW memory (below 2^31), because the C# callers cast
 * the handles they get to int (D3DRenderer.cs: (int)picSession, (int)areaSession). */
#ifndef ZENROTRO_STUB_COMMON_H
#define ZENROTRO_STUB_COMMON_H
#define _GNU_SOURCE
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <time.h>

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif
#define UNUSED __attribute__((unused))
#define EXPORT __attribute__((visibility("default")))

static UNUSED int tracing(void)
{
  static int on = -1;
  if (on < 0) { const char *e = getenv("ZENROTRO_TRACE"); on = e && *e && *e != '0'; }
  return on;
}

/* one line per call to stderr, prefixed with the library's tag */
static UNUSED void trace(const char *tag, const char *fmt, ...)
{
  char line[512];
  va_list ap;
  if (!tracing()) return;
  va_start(ap, fmt);
  vsnprintf(line, sizeof line, fmt, ap);
  va_end(ap);
  fprintf(stderr, "%s: %s\n", tag, line);
}

static UNUSED long now_ms(void)
{
  struct timespec ts;
  clock_gettime(CLOCK_MONOTONIC, &ts);
  return ts.tv_sec * 1000L + ts.tv_nsec / 1000000L;
}

/* UTF-16 (Mono marshals LPWStr as 2-byte units) to UTF-8, truncated to n bytes */
static UNUSED char *w2u(const uint16_t *w, char *out, size_t n)
{
  size_t o = 0;
  out[0] = 0;
  if (!w) return out;
  for (; *w && o + 5 < n; w++) {
    uint32_t c = *w;
    if (c >= 0xD800 && c < 0xDC00 && w[1] >= 0xDC00 && w[1] < 0xE000) c = 0x10000 + ((c - 0xD800) << 10) + (*++w - 0xDC00);
    if (c < 0x80) out[o++] = c;
    else if (c < 0x800) { out[o++] = 0xC0 | c >> 6; out[o++] = 0x80 | (c & 63); }
    else if (c < 0x10000) { out[o++] = 0xE0 | c >> 12; out[o++] = 0x80 | (c >> 6 & 63); out[o++] = 0x80 | (c & 63); }
    else { out[o++] = 0xF0 | c >> 18; out[o++] = 0x80 | (c >> 12 & 63); out[o++] = 0x80 | (c >> 6 & 63); out[o++] = 0x80 | (c & 63); }
  }
  out[o] = 0;
  return out;
}

/* Low-memory slots: arenas of LOW_ARENA bytes mapped below 2^31 (tried from 256 MB up with
 * MAP_FIXED_NOREPLACE, so nothing already mapped is touched), cut into zeroed LOW_SLOT-byte
 * slots with a free list. Thread-safe. */
#define LOW_SLOT  256
#define LOW_ARENA (1 << 20)
static pthread_mutex_t low_mu = PTHREAD_MUTEX_INITIALIZER;
static void *low_free_list;

static UNUSED void *low_alloc(void)
{
  void *p;
  pthread_mutex_lock(&low_mu);
  if (!low_free_list) {
    for (uintptr_t a = 0x10000000; a < 0x7F000000 && !low_free_list; a += 0x00100000) {
      char *m = mmap((void *)a, LOW_ARENA, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
      if (m == MAP_FAILED) continue;
      if ((uintptr_t)m + LOW_ARENA > 0x80000000u) { munmap(m, LOW_ARENA); continue; }  /* hint ignored */
      for (int i = LOW_ARENA / LOW_SLOT - 1; i >= 0; i--) {
        *(void **)(m + i * LOW_SLOT) = low_free_list;
        low_free_list = m + i * LOW_SLOT;
      }
    }
  }
  if ((p = low_free_list)) { low_free_list = *(void **)p; memset(p, 0, LOW_SLOT); }
  pthread_mutex_unlock(&low_mu);
  if (!p) fprintf(stderr, "stand-in: no low memory left\n");
  return p;
}

static UNUSED void low_free(void *p)
{
  if (!p) return;
  pthread_mutex_lock(&low_mu);
  memset(p, 0, LOW_SLOT);
  *(void **)p = low_free_list;
  low_free_list = p;
  pthread_mutex_unlock(&low_mu);
}

/* growable array of pointers (the live-handle tables) */
struct ptrs { void **v; int n, cap; };

static UNUSED int ptrs_find(struct ptrs *a, const void *p)
{
  for (int i = 0; i < a->n; i++) if (a->v[i] == p) return i;
  return -1;
}

static UNUSED void ptrs_insert(struct ptrs *a, int at, void *p)
{
  if (a->n == a->cap) { a->cap = a->cap ? a->cap * 2 : 8; a->v = realloc(a->v, a->cap * sizeof *a->v); }
  if (at < 0 || at > a->n) at = a->n;
  memmove(a->v + at + 1, a->v + at, (a->n - at) * sizeof *a->v);
  a->v[at] = p;
  a->n++;
}

static UNUSED void ptrs_remove_at(struct ptrs *a, int at)
{
  memmove(a->v + at, a->v + at + 1, (a->n - at - 1) * sizeof *a->v);
  a->n--;
}
#endif
