/* kernel32.c - libkernel32.so, a STAND-IN for the Windows API kernel32.dll (Windows API
 * stand-in) with the two functions HAppConfig.cs imports as DllImport("kernel32"):
 * GetPrivateProfileString and WritePrivateProfileString, working on real INI files
 * ([section] lines, key=value lines, ';'/'#' comments; names compared case-insensitively).
 * Strings are ANSI on Mono, i.e. UTF-8 char*; '\' in paths becomes '/' (MONO_IOMAP does not
 * reach native code). A NULL section or key (Windows' listing forms) reads as not found.
 * ZENROTRO_TRACE=1 prints one line per call to stderr. */
#include "common.h"
#include <ctype.h>
#include <strings.h>

#define T(...) trace("kernel32", __VA_ARGS__)

struct span { const char *s; size_t n; };

static char *fix_path(const char *file)
{
  char *p = strdup(file ? file : "");
  for (char *c = p; *c; c++) if (*c == '\\') *c = '/';
  return p;
}

static char *load(const char *path, size_t *len)   /* whole file, NULL if it cannot be read */
{
  FILE *f = fopen(path, "rb");
  char *d = NULL;
  long n;
  *len = 0;
  if (!f) return NULL;
  if (!fseek(f, 0, SEEK_END) && (n = ftell(f)) >= 0 && !fseek(f, 0, SEEK_SET) && (d = malloc(n + 1)))
    *len = fread(d, 1, n, f);
  fclose(f);
  return d;
}

static struct span trim(const char *s, const char *e)
{
  while (s < e && isspace((unsigned char)*s)) s++;
  while (e > s && isspace((unsigned char)e[-1])) e--;
  return (struct span){ s, e - s };
}

static int eq(struct span a, const char *b) { return b && strlen(b) == a.n && !strncasecmp(a.s, b, a.n); }

/* line [s,e): 1 = "[name]" (a = name), 2 = "key=value" (a, b), 3 = blank, 0 = anything else */
static int parse(const char *s, const char *e, struct span *a, struct span *b)
{
  struct span l = trim(s, e);
  const char *q;
  if (!l.n) return 3;
  if (*l.s == ';' || *l.s == '#') return 0;
  if (*l.s == '[' && (q = memchr(l.s, ']', l.n))) { *a = trim(l.s + 1, q); return 1; }
  if ((q = memchr(l.s, '=', l.n))) { *a = trim(l.s, q); *b = trim(q + 1, l.s + l.n); return 2; }
  return 0;
}

static const char *line_end(const char *s, const char *end)
{
  const char *e = memchr(s, '\n', end - s);
  return e ? e : end;
}

EXPORT int GetPrivateProfileString(const char *sect, const char *key, const char *def, char *buf, int size, const char *file)
{
  size_t len;
  char *path = fix_path(file), *data = load(path, &len);
  struct span v = trim(def ? def : "", def ? def + strlen(def) : ""), a, b;
  int in = 0, n = 0, found = 0;
  for (const char *s = data, *e; data && s < data + len; s = e + 1) {
    int k = parse(s, e = line_end(s, data + len), &a, &b);
    if (k == 1) in = eq(a, sect);
    else if (k == 2 && in && eq(a, key)) { v = b; found = 1; break; }
  }
  if (v.n >= 2 && (*v.s == '"' || *v.s == '\'') && v.s[v.n - 1] == *v.s) { v.s++; v.n -= 2; }
  if (buf && size > 0) {
    n = v.n < (size_t)size - 1 ? (int)v.n : size - 1;
    memcpy(buf, v.s, n);
    buf[n] = 0;
  }
  T("GetPrivateProfileString [%s] %s in %s -> \"%s\"%s", sect ? sect : "(null)", key ? key : "(null)", path, buf && size > 0 ? buf : "",
    found ? "" : " (default)");
  free(data); free(path);
  return n;
}

/* val NULL deletes the key, key NULL deletes the section; a new key goes after the last
 * non-blank line of its section, a new section at the end of the file */
EXPORT long WritePrivateProfileString(const char *sect, const char *key, const char *val, const char *file)
{
  size_t len, olen;
  char *path = fix_path(file), *data = load(path, &len), *out;
  const char *nl = data && memchr(data, '\r', len) ? "\r\n" : "\n", *blank = NULL, *s, *e = NULL;
  FILE *o = open_memstream(&out, &olen), *f;
  int in = 0, seen = 0, done = !key || !val;
  struct span a, b;
  long ok = 0;
  if (!sect) goto out;
  for (s = data; ; s = e + 1) {
    int last = !data || s >= data + len, k = last ? 1 : parse(s, e = line_end(s, data + len), &a, &b);
    if (in) {
      if (k == 3 && !last) { if (!blank) blank = s; continue; }   /* blank lines are held back */
      if (k == 1) {                                               /* the section ends */
        if (!done) {
          fflush(o);
          if (olen && out[olen - 1] != '\n') fputs(nl, o);
          fprintf(o, "%s=%s%s", key, val, nl);
          done = 1;
        }
        if (blank && key) fwrite(blank, 1, s - blank, o);
        blank = NULL;
        in = 0;
      } else {
        if (blank && key) fwrite(blank, 1, s - blank, o);
        blank = NULL;
        if (!key) continue;                                       /* deleting the section */
        if (k == 2 && eq(a, key)) { done = 1; if (val) fprintf(o, "%s=%s%s", key, val, nl); continue; }
      }
    }
    if (last) break;
    if (k == 1 && (seen |= in = eq(a, sect)) && in && !key) continue;
    fwrite(s, 1, e - s + (e < data + len), o);
  }
  if (!seen && key && val) {
    fflush(o);
    if (olen && out[olen - 1] != '\n') fputs(nl, o);
    fprintf(o, "[%s]%s%s=%s%s", sect, nl, key, val, nl);
  }
  fflush(o);
  if ((f = fopen(path, "wb"))) { ok = fwrite(out, 1, olen, f) == olen; ok &= !fclose(f); }
out:
  fclose(o);
  T("WritePrivateProfileString [%s] %s=%s in %s -> %ld", sect ? sect : "(null)", key ? key : "(null)", val ? val : "(null)", path, ok);
  free(out); free(data); free(path);
  return ok;
}
