/* Stand-in for the Windows system DLLs (kernel32 ...), which do not exist here: the functions that the parts
   call, as one native library libwinapi.so. A part's config maps the DLL names to it with Mono's dllmap.
   Strings come in as UTF-8: Mono marshals CharSet Ansi and Auto that way, so the ...W names share the code.
   kernel32: GetPrivateProfileString, WritePrivateProfileString (INI files; '\' in paths is taken as '/'). */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char **line; int count; } lines_t;

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

static lines_t read_lines(const char *path)
{
    lines_t l = { NULL, 0 };
    char *p = unix_path(path), buf[65536];
    FILE *f = fopen(p, "r");
    free(p);
    if (!f)
        return l;
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        l.line = realloc(l.line, (l.count + 1) * sizeof(char *));
        l.line[l.count++] = strdup(buf);
    }
    fclose(f);
    return l;
}

static int write_lines(const char *path, lines_t *l)
{
    char *p = unix_path(path);
    FILE *f = fopen(p, "w");
    int i;
    free(p);
    if (!f)
        return 0;
    for (i = 0; i < l->count; i++)
        fprintf(f, "%s\r\n", l->line[i]);
    fclose(f);
    return 1;
}

static void free_lines(lines_t *l)
{
    int i;
    for (i = 0; i < l->count; i++)
        free(l->line[i]);
    free(l->line);
}

/* Copies s (len bytes, trimmed of surrounding blanks) into *out. */
static void trimmed(const char *s, size_t len, char *out)
{
    while (len && isspace((unsigned char)*s))
        s++, len--;
    while (len && isspace((unsigned char)s[len - 1]))
        len--;
    memcpy(out, s, len);
    out[len] = 0;
}

/* The section name of a "[name]" line in out, or 0 when the line is no section header. */
static int section_of(const char *line, char *out)
{
    char t[65536];
    const char *end;
    trimmed(line, strlen(line), t);
    if (t[0] != '[' || !(end = strchr(t, ']')))
        return 0;
    trimmed(t + 1, end - t - 1, out);
    return 1;
}

/* The key of a "key=value" line in out, the value's start in *value; 0 when the line has no '='. */
static int key_of(const char *line, char *out, const char **value)
{
    const char *eq = strchr(line, '=');
    if (!eq || line[strspn(line, " \t")] == ';')
        return 0;
    trimmed(line, eq - line, out);
    *value = eq + 1;
    return 1;
}

/* First line of the section's body and the line after its end; -1 when the file has no such section. */
static int find_section(lines_t *l, const char *section, int *end)
{
    char name[65536];
    int i, start = -1;
    for (i = 0; i < l->count; i++) {
        if (!section_of(l->line[i], name))
            continue;
        if (start >= 0)
            break;
        if (strcasecmp(name, section) == 0)
            start = i + 1;
    }
    *end = i;
    return start;
}

/* Appends s and its terminating NUL to a list buffer; 0 once the buffer is full. */
static int append(char *buf, unsigned size, unsigned *n, const char *s)
{
    size_t len = strlen(s);
    if (*n + len + 2 > size) {
        size_t room = size - *n > 2 ? size - *n - 2 : 0;
        memcpy(buf + *n, s, room);
        *n += room;
        buf[(*n)++] = 0;
        return 0;
    }
    memcpy(buf + *n, s, len + 1);
    *n += len + 1;
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buf, unsigned size, const char *file)
{
    lines_t l = read_lines(file);
    char name[65536], value[65536];
    const char *v, *found = NULL;
    unsigned n = 0;
    int i, end, start;
    size_t len;
    if (size == 0)
        return 0;
    if (!section || !key) {
        /* The names of all sections, or of all keys in one, each ended by NUL, the list by a second NUL. */
        start = section ? find_section(&l, section, &end) : 0;
        if (!section)
            end = l.count;
        for (i = start < 0 ? end : start; i < end; i++)
            if ((section ? key_of(l.line[i], name, &v) : section_of(l.line[i], name)) && !append(buf, size, &n, name))
                break;
        buf[n] = 0;
        if (size == 1)
            n = 0;
        free_lines(&l);
        return n;
    }
    start = find_section(&l, section, &end);
    for (i = start < 0 ? end : start; i < end && !found; i++)
        if (key_of(l.line[i], name, &v) && strcasecmp(name, key) == 0)
            found = v;
    if (found) {
        trimmed(found, strlen(found), value);
        len = strlen(value);
        if (len >= 2 && (value[0] == '"' || value[0] == '\'') && value[len - 1] == value[0]) {
            memmove(value, value + 1, len - 2);
            value[len - 2] = 0;
        }
    } else {
        def = def ? def : "";
        len = strlen(def);
        while (len && isspace((unsigned char)def[len - 1]))
            len--;
        memcpy(value, def, len);
        value[len] = 0;
    }
    len = strlen(value);
    if (len > size - 1)
        len = size - 1;
    memcpy(buf, value, len);
    buf[len] = 0;
    free_lines(&l);
    return (int)len;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    lines_t l;
    char name[65536], *line;
    const char *v;
    int i, end, start, last, ok;
    if (!section)
        return 1;
    l = read_lines(file);
    start = find_section(&l, section, &end);
    if (start < 0) {
        if (!key || !value) {
            free_lines(&l);
            return 1;
        }
        l.line = realloc(l.line, (l.count + 1) * sizeof(char *));
        l.line[l.count] = malloc(strlen(section) + 3);
        sprintf(l.line[l.count++], "[%s]", section);
        start = end = l.count;
    }
    if (!key) {
        /* Removes the section, its header included. */
        for (i = start - 1; i < end; i++)
            free(l.line[i]);
        memmove(l.line + start - 1, l.line + end, (l.count - end) * sizeof(char *));
        l.count -= end - start + 1;
    } else {
        line = NULL;
        if (value) {
            line = malloc(strlen(key) + strlen(value) + 2);
            sprintf(line, "%s=%s", key, value);
        }
        for (i = start; i < end; i++)
            if (key_of(l.line[i], name, &v) && strcasecmp(name, key) == 0)
                break;
        if (i < end) {
            free(l.line[i]);
            if (line)
                l.line[i] = line;
            else {
                memmove(l.line + i, l.line + i + 1, (l.count - i - 1) * sizeof(char *));
                l.count--;
            }
        } else if (line) {
            /* A new key goes after the section's last line that is not blank. */
            for (last = end; last > start && l.line[last - 1][strspn(l.line[last - 1], " \t")] == 0; last--)
                ;
            l.line = realloc(l.line, (l.count + 1) * sizeof(char *));
            memmove(l.line + last + 1, l.line + last, (l.count - last) * sizeof(char *));
            l.line[last] = line;
            l.count++;
        }
    }
    ok = write_lines(file, &l);
    free_lines(&l);
    return ok;
}

int GetPrivateProfileStringW(const char *section, const char *key, const char *def, char *buf, unsigned size, const char *file)
{
    return GetPrivateProfileString(section, key, def, buf, size, file);
}

long WritePrivateProfileStringW(const char *section, const char *key, const char *value, const char *file)
{
    return WritePrivateProfileString(section, key, value, file);
}
