/* user32.c - libuser32.so, a STAND-IN for the Windows API user32.dll (Windows API stand-in),
 * for the program's DllImport("user32.dll"), ("User32.dll") and ("User32"); libUser32.so is an
 * empty library that needs this one, so both names reach the same instance.
 * - PostMessage/SendMessage (W, A and plain names): forwarded into the running Mono's
 *   System.Windows.Forms.XplatUI by the tested code below (reused unchanged), so a 0x500
 *   posted by the renderer stand-in reaches ShowWindow.WndProc.
 * - GetSystemMenu, GetMenuItemCount, RemoveMenu, AppendMenu, InsertMenu: fake system menus
 *   (a handle and an item count per window, nothing shown).
 * - MoveWindow: returns TRUE and does nothing (the C# caller has to size the form itself).
 * Only these are exported: Mono's own user32 P/Invokes bind here too once this file exists. */
/* user32.c - stand-in libuser32.so for a WinForms program running under Mono (X11 driver).
 * PostMessage/SendMessage are forwarded to Mono's internal static methods
 *   bool   System.Windows.Forms.XplatUI.PostMessage(IntPtr hwnd, Msg msg, IntPtr wParam, IntPtr lParam)
 *   IntPtr System.Windows.Forms.XplatUI.SendMessage(IntPtr hwnd, Msg msg, IntPtr wParam, IntPtr lParam)
 * through the embedding API of the runtime already running in the process (/usr/bin/mono exports it;
 * resolved with dlsym(RTLD_DEFAULT), never link -lmono-2.0/-lmonosgen-2.0: that is a 2nd runtime).
 * Build: gcc -shared -fPIC -O2 -Wall -Wl,-z,nodelete -o libuser32.so user32.c -ldl -pthread
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <sys/socket.h>

typedef void MonoDomain, MonoImage, MonoClass, MonoMethod, MonoField, MonoThread, MonoType, MonoObject, MonoArray;

#define MONO_FUNCS(X) \
  X(MonoDomain *, mono_get_root_domain, (void)) \
  X(MonoDomain *, mono_domain_get, (void)) \
  X(MonoThread *, mono_thread_attach, (MonoDomain *)) \
  X(void,         mono_thread_detach, (MonoThread *)) \
  X(void,         mono_thread_info_detach, (void)) \
  X(int,          mono_runtime_is_shutting_down, (void)) \
  X(MonoImage *,  mono_image_loaded, (const char *)) \
  X(MonoImage *,  mono_get_corlib, (void)) \
  X(MonoClass *,  mono_class_from_name, (MonoImage *, const char *, const char *)) \
  X(MonoMethod *, mono_class_get_method_from_name, (MonoClass *, const char *, int)) \
  X(MonoField *,  mono_class_get_field_from_name, (MonoClass *, const char *)) \
  X(MonoObject *, mono_field_get_value_object, (MonoDomain *, MonoField *, MonoObject *)) \
  X(MonoClass *,  mono_object_get_class, (MonoObject *)) \
  X(MonoObject *, mono_runtime_invoke, (MonoMethod *, void *, void **, MonoObject **)) \
  X(MonoObject *, mono_value_box, (MonoDomain *, MonoClass *, void *)) \
  X(void *,       mono_object_unbox, (MonoObject *)) \
  X(MonoClass *,  mono_get_intptr_class, (void)) \
  X(MonoClass *,  mono_get_object_class, (void)) \
  X(MonoArray *,  mono_array_new, (MonoDomain *, MonoClass *, uintptr_t)) \
  X(char *,       mono_array_addr_with_size, (MonoArray *, int, uintptr_t)) \
  X(void,         mono_gc_wbarrier_set_arrayref, (MonoArray *, void *, MonoObject *)) \
  X(MonoType *,   mono_class_get_type, (MonoClass *)) \
  X(MonoObject *, mono_type_get_object, (MonoDomain *, MonoType *)) \
  X(MonoObject *, mono_method_get_object, (MonoDomain *, MonoMethod *, MonoClass *)) \
  X(uint32_t,     mono_gchandle_new, (MonoObject *, int)) \
  X(MonoObject *, mono_gchandle_get_target, (uint32_t)) \
  X(void,         mono_print_unhandled_exception, (MonoObject *))

#define DECL(r, n, a) static r (*p_##n) a;
MONO_FUNCS(DECL)

static int resolved, ready, wake_fd = -1;
static MonoDomain *dom;
static MonoClass *c_msg, *c_intptr;
static MonoMethod *m_post, *m_send, *m_hwnd_lookup, *m_from_handle, *m_invoke_required, *m_invoke;
static uint32_t h_send_delegate;   /* gchandle: XplatUIDriver.WndProc delegate -> XplatUI.SendMessage */

static void resolve(void)          /* dlsym only: safe on any thread */
{
  int ok = 1;
#define RESOLVE(r, n, a) if (!(p_##n = (r (*) a)dlsym(RTLD_DEFAULT, #n))) { fprintf(stderr, "user32 stand-in: no %s\n", #n); ok = 0; }
  MONO_FUNCS(RESOLVE)
  resolved = ok;
}

#define CLS(img, ns, n) p_mono_class_from_name(img, ns, n)
#define MTH(c, n, k)    p_mono_class_get_method_from_name(c, n, k)

static void init(void)             /* once, on an attached thread */
{
  MonoImage *swf = p_mono_image_loaded("System.Windows.Forms"), *corlib = p_mono_get_corlib();
  MonoClass *c_xplat, *c_control, *c_x11;
  MonoField *f_wake;
  MonoObject *exc = NULL, *del, *sock;
  void *a[2];
  if (!swf) { fprintf(stderr, "user32 stand-in: System.Windows.Forms not loaded\n"); return; }
  c_xplat   = CLS(swf, "System.Windows.Forms", "XplatUI");
  c_control = CLS(swf, "System.Windows.Forms", "Control");
  c_msg     = CLS(swf, "System.Windows.Forms", "Msg");                 /* enum : int */
  c_intptr  = p_mono_get_intptr_class();
  m_post    = MTH(c_xplat, "PostMessage", 4);
  m_send    = MTH(c_xplat, "SendMessage", 4);
  m_hwnd_lookup     = MTH(CLS(swf, "System.Windows.Forms", "Hwnd"), "ObjectFromHandle", 1);
  m_from_handle     = MTH(c_control, "FromHandle", 1);
  m_invoke_required = MTH(c_control, "get_InvokeRequired", 0);
  m_invoke          = MTH(c_control, "Invoke", 2);                     /* (Delegate, object[]) */
  if (!m_post || !m_send || !m_hwnd_lookup || !m_from_handle || !m_invoke_required || !m_invoke || !c_msg) {
    fprintf(stderr, "user32 stand-in: SWF internals not found\n");
    return;
  }
  /* delegate = Delegate.CreateDelegate(typeof(XplatUIDriver.WndProc), <MethodInfo of XplatUI.SendMessage>) */
  a[0] = p_mono_type_get_object(dom, p_mono_class_get_type(CLS(swf, "System.Windows.Forms", "XplatUIDriver/WndProc")));
  a[1] = p_mono_method_get_object(dom, m_send, c_xplat);
  del = p_mono_runtime_invoke(MTH(CLS(corlib, "System", "Delegate"), "CreateDelegate", 2), NULL, a, &exc);
  if (exc || !del) { if (exc) p_mono_print_unhandled_exception(exc); return; }
  h_send_delegate = p_mono_gchandle_new(del, 0);
  /* X11 driver: XplatUIX11.PostMessage only enqueues; the UI thread sees it at its next poll() timeout
     (Timer.Minimum = 15 ms). Its wake socket (used by Control.BeginInvoke) makes that immediate. */
  if ((c_x11 = CLS(swf, "System.Windows.Forms", "XplatUIX11")) && (f_wake = p_mono_class_get_field_from_name(c_x11, "wake"))
      && (sock = p_mono_field_get_value_object(dom, f_wake, NULL))) {
    MonoObject *h = p_mono_runtime_invoke(MTH(p_mono_object_get_class(sock), "get_Handle", 0), sock, NULL, &exc);
    if (!exc && h) wake_fd = (int)*(intptr_t *)p_mono_object_unbox(h);
  }
  ready = 1;
}

/* A foreign pthread (e.g. the renderer's) is attached only for the duration of one call (*t set),
   then fully detached again (managed thread + GC registration). Otherwise it would get the GC's
   suspend signals (EINTR in its usleep/poll...), and at exit Mono joins or aborts+joins every attached
   thread - a render thread never ends, so the process would hang. No attaching once shutdown began. */
static int enter(MonoThread **t)
{
  static pthread_once_t once_resolve = PTHREAD_ONCE_INIT, once_init = PTHREAD_ONCE_INIT;
  *t = NULL;
  pthread_once(&once_resolve, resolve);
  if (!resolved || !(dom = p_mono_get_root_domain())) return 0;
  if (!p_mono_domain_get()) {                          /* thread not attached */
    if (p_mono_runtime_is_shutting_down()) return 0;  /* attach would block forever */
    *t = p_mono_thread_attach(dom);                    /* before any other runtime call */
  }
  pthread_once(&once_init, init);
  return ready;
}

static void leave(MonoThread *t)
{
  if (t) { p_mono_thread_detach(t); p_mono_thread_info_detach(); }  /* managed + GC registration */
}

static void report(const char *what, MonoObject *exc)
{
  if (p_mono_runtime_is_shutting_down()) return;      /* e.g. ThreadAbortException at exit */
  fprintf(stderr, "user32 stand-in: %s threw:\n", what);
  p_mono_print_unhandled_exception(exc);
}

/* BOOL PostMessage(HWND, UINT, WPARAM, LPARAM): any thread, asynchronous, FALSE for an unknown HWND. */
int PostMessageW(void *hwnd, unsigned msg, uintptr_t wparam, intptr_t lparam)
{
  MonoThread *t;
  MonoObject *exc = NULL, *r;
  int32_t m = (int32_t)msg;
  int ok = 0;
  void *args[4] = { &hwnd, &m, &wparam, &lparam };   /* value types are passed by address */
  if (enter(&t)) {
    r = p_mono_runtime_invoke(m_hwnd_lookup, NULL, args, &exc);   /* Hwnd.ObjectFromHandle(hwnd) */
    if (!exc && r) {          /* (Mono would queue a message for a bad HWND on the caller's own queue) */
      r = p_mono_runtime_invoke(m_post, NULL, args, &exc);
      if (exc) report("XplatUI.PostMessage", exc);
      else ok = *(unsigned char *)p_mono_object_unbox(r);          /* boxed System.Boolean */
      if (ok && wake_fd >= 0) send(wake_fd, "\xff", 1, MSG_DONTWAIT | MSG_NOSIGNAL);
    }
  }
  leave(t);
  return ok;
}

/* LRESULT SendMessage(HWND, UINT, WPARAM, LPARAM): synchronous, WndProc runs on the window's UI thread. */
intptr_t SendMessageW(void *hwnd, unsigned msg, uintptr_t wparam, intptr_t lparam)
{
  MonoThread *t;
  MonoObject *exc = NULL, *ctl = NULL, *r = NULL;
  int32_t m = (int32_t)msg;
  intptr_t res = 0;
  if (!enter(&t)) goto out;
  { void *a[1] = { &hwnd };
    ctl = p_mono_runtime_invoke(m_from_handle, NULL, a, &exc); }         /* Control.FromHandle(hwnd) */
  if (exc) { report("Control.FromHandle", exc); ctl = NULL; exc = NULL; }
  if (ctl && (r = p_mono_runtime_invoke(m_invoke_required, ctl, NULL, &exc)) && !exc
      && *(unsigned char *)p_mono_object_unbox(r)) {
    /* other thread: XplatUIX11.SendMessage would just queue the call and return 0 at once,
       so marshal and wait: ctl.Invoke(delegate(XplatUI.SendMessage), new object[]{hwnd, msg, w, l}) */
    MonoArray *arr = p_mono_array_new(dom, p_mono_get_object_class(), 4);
    MonoObject *box[4] = { p_mono_value_box(dom, c_intptr, &hwnd), p_mono_value_box(dom, c_msg, &m),
                           p_mono_value_box(dom, c_intptr, &wparam), p_mono_value_box(dom, c_intptr, &lparam) };
    void *a[2];
    for (int i = 0; i < 4; i++)
      p_mono_gc_wbarrier_set_arrayref(arr, p_mono_array_addr_with_size(arr, sizeof(void *), i), box[i]);
    a[0] = p_mono_gchandle_get_target(h_send_delegate);
    a[1] = arr;
    r = p_mono_runtime_invoke(m_invoke, ctl, a, &exc);     /* blocks until the UI thread ran WndProc */
    if (exc) { report("Control.Invoke", exc); goto out; }
  } else {
    void *args[4] = { &hwnd, &m, &wparam, &lparam };
    exc = NULL;
    r = p_mono_runtime_invoke(m_send, NULL, args, &exc);    /* UI thread: direct WndProc call */
    if (exc) { report("XplatUI.SendMessage", exc); goto out; }
  }
  res = r ? *(intptr_t *)p_mono_object_unbox(r) : 0;       /* boxed IntPtr = m.Result */
out:
  leave(t);
  return res;
}

/* Mono, like .NET, may look the entry point up as SendMessage, SendMessageW or SendMessageA. */
int PostMessageA(void *, unsigned, uintptr_t, intptr_t) __attribute__((alias("PostMessageW")));
int PostMessage(void *, unsigned, uintptr_t, intptr_t) __attribute__((alias("PostMessageW")));
intptr_t SendMessageA(void *, unsigned, uintptr_t, intptr_t) __attribute__((alias("SendMessageW")));
intptr_t SendMessage(void *, unsigned, uintptr_t, intptr_t) __attribute__((alias("SendMessageW")));

/* ---- plain user32 functions the program imports ---- */
#include "common.h"
#define T(...) trace("user32", __VA_ARGS__)
#define NMENUS 64

/* fake system menus: handle 0x1000+i, 7 items at first like a Windows system menu */
static struct { void *hwnd; int count; } menus[NMENUS];
static pthread_mutex_t menu_mu = PTHREAD_MUTEX_INITIALIZER;

static int *menu(void *h)
{
  uintptr_t i = (uintptr_t)h - 0x1000;
  return i < NMENUS && menus[i].hwnd ? &menus[i].count : NULL;
}

void *GetSystemMenu(void *hwnd, int revert)
{
  int i;
  pthread_mutex_lock(&menu_mu);
  for (i = 0; i < NMENUS - 1 && menus[i].hwnd && menus[i].hwnd != hwnd; i++) {}
  if (menus[i].hwnd != hwnd || revert) { menus[i].hwnd = hwnd; menus[i].count = 7; }
  pthread_mutex_unlock(&menu_mu);
  T("GetSystemMenu hwnd=%p revert=%d -> %#x", hwnd, revert, 0x1000 + i);
  return revert ? NULL : (void *)(uintptr_t)(0x1000 + i);   /* bRevert: reset, returns NULL */
}

static int menu_add(void *h, int delta)
{
  int *c, r;
  pthread_mutex_lock(&menu_mu);
  c = menu(h);
  if ((r = c && *c + delta >= 0)) *c += delta;
  pthread_mutex_unlock(&menu_mu);
  return r;
}

int GetMenuItemCount(void *h)
{
  int *c = menu(h), r = c ? *c : -1;
  T("GetMenuItemCount %p -> %d", h, r);
  return r;
}

int RemoveMenu(void *h, unsigned pos, unsigned flags) { T("RemoveMenu %p pos=%u flags=%#x", h, pos, flags); return menu_add(h, -1); }
int AppendMenuW(void *h, unsigned flags, uintptr_t id, const void *item) { T("AppendMenu %p id=%lu", h, (unsigned long)id); return menu_add(h, 1); }
int InsertMenuW(void *h, unsigned pos, unsigned flags, uintptr_t id, const void *item) { T("InsertMenu %p pos=%u id=%lu", h, pos, (unsigned long)id); return menu_add(h, 1); }
int AppendMenuA(void *, unsigned, uintptr_t, const void *) __attribute__((alias("AppendMenuW")));
int AppendMenu(void *, unsigned, uintptr_t, const void *) __attribute__((alias("AppendMenuW")));
int InsertMenuA(void *, unsigned, unsigned, uintptr_t, const void *) __attribute__((alias("InsertMenuW")));
int InsertMenu(void *, unsigned, unsigned, uintptr_t, const void *) __attribute__((alias("InsertMenuW")));

int MoveWindow(void *hwnd, int x, int y, int w, int h, int repaint)
{
  T("MoveWindow hwnd=%p %d,%d %dx%d (not moved)", hwnd, x, y, w, h);
  return 1;
}
