/*
 * Stand-in for Windows' kernel32, for running under Mono on machines without it.
 * Only the two functions that IniFile (src/IniFile.cs) declares:
 * GetPrivateProfileString and WritePrivateProfileString, on UTF-8 .ini files.
 * Built by the project file into libkernel32.so beside the exe on non-Windows machines.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Reads the whole file; returns NULL when it can't be read. */
static char *read_all(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(n + 1);
    *len = fread(text, 1, n, f);
    text[*len] = '\0';
    fclose(f);
    return text;
}

/* The line from p, trimmed of blanks, as [*start, *end); returns the start of the next line. */
static const char *next_line(const char *p, const char **start, const char **end)
{
    const char *eol = strchr(p, '\n');
    if (!eol) eol = p + strlen(p);
    const char *s = p, *e = eol;
    while (s < e && (*s == ' ' || *s == '\t')) s++;
    while (e > s && (e[-1] == '\r' || e[-1] == ' ' || e[-1] == '\t')) e--;
    *start = s;
    *end = e;
    return *eol ? eol + 1 : eol;
}

static int same_name(const char *s, const char *e, const char *name)
{
    size_t n = strlen(name);
    return (size_t)(e - s) == n && strncasecmp(s, name, n) == 0;
}

/* Is the line [s, e) the header of section? */
static int is_section(const char *s, const char *e, const char *section)
{
    if (e - s < 2 || *s != '[' || e[-1] != ']') return 0;
    s++; e--;
    while (s < e && (*s == ' ' || *s == '\t')) s++;
    while (e > s && (e[-1] == ' ' || e[-1] == '\t')) e--;
    return same_name(s, e, section);
}

/* If the line [s, e) sets key, returns where its value starts. */
static const char *key_value(const char *s, const char *e, const char *key)
{
    const char *eq = memchr(s, '=', e - s);
    if (!eq) return NULL;
    const char *k = eq;
    while (k > s && (k[-1] == ' ' || k[-1] == '\t')) k--;
    if (!same_name(s, k, key)) return NULL;
    eq++;
    while (eq < e && (*eq == ' ' || *eq == '\t')) eq++;
    return eq;
}

/* Finds key in section: sets *line and *next to the key's line, or, when the key is missing,
 * *line = *next to where a new key goes (end of the section, or NULL when the section is missing). */
static const char *find_key(const char *text, const char *section, const char *key,
                            const char **line, const char **next, const char **value_end)
{
    const char *p = text, *s, *e;
    int in_section = 0;
    *line = *next = NULL;
    while (*p) {
        const char *here = p;
        p = next_line(p, &s, &e);
        if (s < e && *s == '[') {
            if (in_section) return NULL;
            in_section = is_section(s, e, section);
            if (in_section) *line = *next = p;
            continue;
        }
        if (!in_section) continue;
        if (s < e) *line = *next = p;
        const char *value = key_value(s, e, key);
        if (value) {
            *line = here;
            *next = p;
            *value_end = e;
            return value;
        }
    }
    return NULL;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buffer, int size, const char *path)
{
    size_t len;
    const char *line, *next, *value_end = NULL;
    char *text = read_all(path, &len);
    const char *value = text ? find_key(text, section, key, &line, &next, &value_end) : NULL;
    if (!value) {
        value = def ? def : "";
        value_end = value + strlen(value);
    }

    size_t n = value_end - value;
    if (size <= 0) n = 0;
    else if (n > (size_t)size - 1) {
        n = size - 1;
        while (n > 0 && (value[n] & 0xC0) == 0x80) n--;   /* don't cut a UTF-8 character */
    }
    if (size > 0) {
        memcpy(buffer, value, n);
        buffer[n] = '\0';
    }
    free(text);
    return (int)n;
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    size_t len = 0;
    const char *line, *next, *value_end;
    char *text = read_all(path, &len);
    if (!text) text = calloc(1, 1);
    find_key(text, section, key, &line, &next, &value_end);

    FILE *f = fopen(path, "wb");
    if (!f) {
        free(text);
        return 0;
    }
    if (!line) {
        /* no such section: append it */
        fputs(text, f);
        if (len > 0 && text[len - 1] != '\n') fputs("\r\n", f);
        fprintf(f, "[%s]\r\n%s=%s\r\n", section, key, value);
    } else {
        /* replace the key's line, or add the key at the end of its section */
        fwrite(text, 1, line - text, f);
        if (line > text && line[-1] != '\n') fputs("\r\n", f);
        fprintf(f, "%s=%s\r\n", key, value);
        fputs(next, f);
    }
    fclose(f);
    free(text);
    return 1;
}
