/*
 * Stand-in for the two kernel32.dll ini functions that src/Common/IniFileControler.cs calls,
 * GetPrivateProfileString and WritePrivateProfileString, for running under Mono on Linux.
 * Mapped by the dllmap in src/App.config. Strings arrive as UTF-8 (Mono's ANSI marshalling).
 *
 * As on Windows: sections and keys match without case, the default comes back when the file,
 * section or key is absent, the value is trimmed and one pair of enclosing quotes is removed,
 * and the file name matches without case within its folder. Writing creates the file, the
 * section or the key as needed and keeps every other line.
 */
#include <ctype.h>
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Finds the file whose name equals the last part of path without case; returns a malloc'd path. */
static char *resolve_path(const char *path)
{
    const char *slash = strrchr(path, '/');
    const char *base = slash ? slash + 1 : path;
    size_t dirlen = slash ? (size_t)(slash - path) : 0;
    char *dir = slash ? strndup(path, dirlen == 0 ? 1 : dirlen) : strdup(".");
    char *found = NULL;
    DIR *d = opendir(dir);
    if (d) {
        struct dirent *e;
        while ((e = readdir(d)) != NULL) {
            if (strcmp(e->d_name, base) == 0 || (found == NULL && strcasecmp(e->d_name, base) == 0)) {
                free(found);
                found = malloc(strlen(path) + strlen(e->d_name) + 2);
                sprintf(found, "%.*s%s%s", (int)dirlen, path, slash ? "/" : "", e->d_name);
                if (strcmp(e->d_name, base) == 0) {
                    break;
                }
            }
        }
        closedir(d);
    }
    free(dir);
    return found ? found : strdup(path);
}

/* Reads the whole file; NULL when it cannot be opened. */
static char *read_all(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    if (!f) {
        return NULL;
    }
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *buf = malloc((size_t)n + 1);
    *len = fread(buf, 1, (size_t)n, f);
    buf[*len] = '\0';
    fclose(f);
    return buf;
}

/* Trims s[0..n) in place; returns the new start and sets *n. */
static const char *trim(const char *s, size_t *n)
{
    while (*n > 0 && isspace((unsigned char)*s)) {
        s++;
        (*n)--;
    }
    while (*n > 0 && isspace((unsigned char)s[*n - 1])) {
        (*n)--;
    }
    return s;
}

static int equals_nocase(const char *a, size_t n, const char *b)
{
    return strlen(b) == n && strncasecmp(a, b, n) == 0;
}

/* One line of the file: [start, end) without the line break; returns the start of the next. */
static const char *next_line(const char *p, const char **end)
{
    const char *e = strchr(p, '\n');
    const char *next = e ? e + 1 : p + strlen(p);
    if (!e) {
        e = p + strlen(p);
    }
    if (e > p && e[-1] == '\r') {
        e--;
    }
    *end = e;
    return next;
}

/* Is [p, e) the header of section? */
static int is_section(const char *p, const char *e, const char *section)
{
    size_t n = (size_t)(e - p);
    const char *s = trim(p, &n);
    if (n < 2 || s[0] != '[' || s[n - 1] != ']') {
        return 0;
    }
    size_t m = n - 2;
    const char *name = trim(s + 1, &m);
    return section == NULL || equals_nocase(name, m, section);
}

/* Is [p, e) the line of key? Sets the value part. */
static int is_key(const char *p, const char *e, const char *key, const char **val, size_t *vlen)
{
    const char *eq = memchr(p, '=', (size_t)(e - p));
    if (!eq) {
        return 0;
    }
    size_t n = (size_t)(eq - p);
    const char *k = trim(p, &n);
    if (n == 0 || k[0] == ';' || !equals_nocase(k, n, key)) {
        return 0;
    }
    *vlen = (size_t)(e - eq - 1);
    *val = trim(eq + 1, vlen);
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    const char *val = def ? def : "";
    size_t vlen = strlen(val);
    size_t len;
    char *path = resolve_path(file);
    char *text = read_all(path, &len);
    free(path);
    if (text && section && key) {
        int in = 0;
        const char *p = text, *e;
        while (*p) {
            const char *next = next_line(p, &e);
            if (is_section(p, e, NULL)) {
                in = is_section(p, e, section);
            } else if (in && is_key(p, e, key, &val, &vlen)) {
                if (vlen >= 2 && ((val[0] == '"' && val[vlen - 1] == '"') || (val[0] == '\'' && val[vlen - 1] == '\''))) {
                    val++;
                    vlen -= 2;
                }
                break;
            }
            p = next;
        }
    }
    if (size <= 0) {
        free(text);
        return 0;
    }
    if (vlen > (size_t)size - 1) {
        vlen = (size_t)size - 1;
    }
    memcpy(ret, val, vlen);
    ret[vlen] = '\0';
    free(text);
    return (int)vlen;
}

unsigned int WritePrivateProfileString(const char *section, const char *key, const char *value,
                                       const char *file)
{
    size_t len = 0;
    char *path = resolve_path(file);
    char *text = read_all(path, &len);
    if (!text) {
        text = strdup("");
        len = 0;
    }
    if (!section) {
        free(path);
        free(text);
        return 0;
    }
    /* Where the new line goes: after the key's line (replaced), or after the section's last line. */
    const char *cut_from = NULL, *cut_to = NULL, *insert_at = NULL;
    int in = 0;
    const char *p = text, *e;
    while (*p) {
        const char *next = next_line(p, &e);
        const char *v;
        size_t vl;
        if (is_section(p, e, NULL)) {
            if (in) {
                break;
            }
            in = is_section(p, e, section);
            if (in) {
                insert_at = next;
            }
        } else if (in) {
            if (key && is_key(p, e, key, &v, &vl)) {
                cut_from = p;
                cut_to = next;
                break;
            }
            size_t n = (size_t)(e - p);
            trim(p, &n);
            if (n > 0) {
                insert_at = next;
            }
        }
        p = next;
    }
    FILE *f = fopen(path, "wb");
    free(path);
    if (!f) {
        free(text);
        return 0;
    }
    const char *line_end = "\r\n";
    if (cut_from) {
        fwrite(text, 1, (size_t)(cut_from - text), f);
        if (value) {
            fprintf(f, "%s=%s%s", key, value, line_end);
        }
        fputs(cut_to, f);
    } else if (insert_at) {
        fwrite(text, 1, (size_t)(insert_at - text), f);
        if (insert_at > text && insert_at[-1] != '\n') {
            fputs(line_end, f);
        }
        if (key && value) {
            fprintf(f, "%s=%s%s", key, value, line_end);
        }
        fputs(insert_at, f);
    } else {
        fputs(text, f);
        if (key && value) {
            if (len > 0 && text[len - 1] != '\n') {
                fputs(line_end, f);
            }
            fprintf(f, "[%s]%s%s=%s%s", section, line_end, key, value, line_end);
        }
    }
    fclose(f);
    free(text);
    return 1;
}
