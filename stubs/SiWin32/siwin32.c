/*
 * Stands in for the Win32 functions the payment forms import:
 *   kernel32  GetPrivateProfileString, WritePrivateProfileString (INI files, as SIIniFile uses them)
 *   user32    FindWindow, SetForegroundWindow (on X11, by window title)
 * Mono maps "kernel32" and "user32" to this library through <dllmap> in the exe's .config.
 * Strings arrive as UTF-8; section and key names match without regard to case, as on Windows.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/Xatom.h>

typedef struct { char **v; int n, cap; } lines_t;

static void push(lines_t *l, const char *s)
{
    if (l->n == l->cap) { l->cap = l->cap ? l->cap * 2 : 32; l->v = realloc(l->v, l->cap * sizeof(char *)); }
    l->v[l->n++] = strdup(s);
}

static void freelines(lines_t *l)
{
    for (int i = 0; i < l->n; i++) free(l->v[i]);
    free(l->v);
}

/* Reads the file into lines without their line ends; 0 when it cannot be opened. */
static int readlines(const char *path, lines_t *l)
{
    FILE *f = fopen(path, "rb");
    if (!f) return 0;
    char *buf = NULL; size_t cap = 0; ssize_t len;
    while ((len = getline(&buf, &cap, f)) >= 0) {
        while (len > 0 && (buf[len - 1] == '\n' || buf[len - 1] == '\r')) buf[--len] = 0;
        push(l, buf);
    }
    free(buf);
    fclose(f);
    return 1;
}

/* Trims blanks in place and returns the start. */
static char *trim(char *s)
{
    while (*s && isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* 1 when the line is the header [section]. */
static int is_section(const char *line, const char *section)
{
    char tmp[1024];
    snprintf(tmp, sizeof tmp, "%s", line);
    char *t = trim(tmp);
    size_t n = strlen(t);
    if (n < 2 || t[0] != '[' || t[n - 1] != ']') return 0;
    t[n - 1] = 0;
    return section == NULL || strcasecmp(trim(t + 1), section) == 0;
}

/* When the line is key=value for key, returns a pointer to the trimmed value in tmp. */
static char *key_value(const char *line, const char *key, char *tmp, size_t tmpsize)
{
    snprintf(tmp, tmpsize, "%s", line);
    char *eq = strchr(tmp, '=');
    if (!eq) return NULL;
    *eq = 0;
    if (strcasecmp(trim(tmp), key) != 0) return NULL;
    return trim(eq + 1);
}

/* Copies src into dst of size bytes, not cutting a UTF-8 character; returns bytes copied. */
static int copy_out(char *dst, int size, const char *src)
{
    if (size <= 0) return 0;
    int n = (int)strlen(src);
    if (n > size - 1) {
        n = size - 1;
        while (n > 0 && ((unsigned char)src[n] & 0xC0) == 0x80) n--;
    }
    memcpy(dst, src, n);
    dst[n] = 0;
    return n;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    char tmp[4096];
    char defbuf[4096];
    snprintf(defbuf, sizeof defbuf, "%s", def ? def : "");
    char *found = trim(defbuf);
    lines_t l = {0};
    if (section && key && path && readlines(path, &l)) {
        int in = 0;
        for (int i = 0; i < l.n; i++) {
            if (is_section(l.v[i], NULL)) { in = is_section(l.v[i], section); continue; }
            char *v;
            if (in && (v = key_value(l.v[i], key, tmp, sizeof tmp))) {
                size_t n = strlen(v);
                if (n >= 2 && (v[0] == '"' || v[0] == '\'') && v[n - 1] == v[0]) { v[n - 1] = 0; v++; }
                found = v;
                break;
            }
        }
    }
    int n = copy_out(ret, size, found);
    freelines(&l);
    return n;
}

/* Sets key in section (adding both as needed); a NULL value removes the key, a NULL key the
   section. Returns nonzero on success. */
int64_t WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    if (!section || !path) return 0;
    lines_t l = {0}, out = {0};
    char tmp[4096], line[4096];
    readlines(path, &l);
    int in = 0, seen = 0, done = 0;
    for (int i = 0; i < l.n; i++) {
        if (is_section(l.v[i], NULL)) {
            if (in && !done && key && value) {  /* end of our section: add the key here */
                snprintf(line, sizeof line, "%s=%s", key, value);
                push(&out, line); done = 1;
            }
            in = is_section(l.v[i], section);
            seen |= in;
            if (in && !key) continue;
            push(&out, l.v[i]);
            continue;
        }
        if (in && !key) continue;
        if (in && !done && key_value(l.v[i], key, tmp, sizeof tmp)) {
            if (value) { snprintf(line, sizeof line, "%s=%s", key, value); push(&out, line); }
            done = 1;
            continue;
        }
        push(&out, l.v[i]);
    }
    if (key && value && !done) {
        if (!seen) { snprintf(line, sizeof line, "[%s]", section); push(&out, line); }
        snprintf(line, sizeof line, "%s=%s", key, value);
        push(&out, line);
    }
    FILE *f = fopen(path, "wb");
    int ok = f != NULL;
    if (f) {
        for (int i = 0; i < out.n; i++) fprintf(f, "%s\r\n", out.v[i]);
        ok = fclose(f) == 0;
    }
    freelines(&l);
    freelines(&out);
    return ok;
}

/* ---- user32 ---- */

static Display *dpy(void)
{
    static Display *d;
    if (!d) d = XOpenDisplay(NULL);
    return d;
}

static int title_is(Display *d, Window w, const char *title)
{
    int match = 0;
    Atom utf8 = XInternAtom(d, "UTF8_STRING", False), type;
    int fmt; unsigned long n, after; unsigned char *p = NULL;
    if (XGetWindowProperty(d, w, XInternAtom(d, "_NET_WM_NAME", False), 0, 1024, False, utf8,
                           &type, &fmt, &n, &after, &p) == Success && p) {
        match = strcmp((char *)p, title) == 0;
        XFree(p);
        if (match) return 1;
    }
    char *name = NULL;
    if (XFetchName(d, w, &name) && name) {
        match = strcmp(name, title) == 0;
        XFree(name);
    }
    return match;
}

static Window find_in(Display *d, Window w, const char *title)
{
    if (title_is(d, w, title)) return w;
    Window root, parent, *kids = NULL, hit = 0;
    unsigned int n = 0;
    if (!XQueryTree(d, w, &root, &parent, &kids, &n)) return 0;
    for (unsigned int i = 0; i < n && !hit; i++) hit = find_in(d, kids[i], title);
    if (kids) XFree(kids);
    return hit;
}

/* The first top-level window whose title is windowName; the class name is not looked at. */
intptr_t FindWindow(const char *className, const char *windowName)
{
    Display *d = dpy();
    (void)className;
    if (!d || !windowName) return 0;
    return (intptr_t)find_in(d, DefaultRootWindow(d), windowName);
}

int SetForegroundWindow(intptr_t hwnd)
{
    Display *d = dpy();
    if (!d || !hwnd) return 0;
    /* Asks the window manager to activate it (EWMH), as the toolkit itself does; forcing the
       input focus behind the toolkit's back would confuse its idea of the active form. */
    XEvent ev;
    memset(&ev, 0, sizeof ev);
    ev.xclient.type = ClientMessage;
    ev.xclient.window = (Window)hwnd;
    ev.xclient.message_type = XInternAtom(d, "_NET_ACTIVE_WINDOW", False);
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = 1; /* from an application */
    ev.xclient.data.l[1] = CurrentTime;
    XSendEvent(d, DefaultRootWindow(d), False, SubstructureRedirectMask | SubstructureNotifyMask, &ev);
    XRaiseWindow(d, (Window)hwnd);
    XFlush(d);
    return 1;
}
