/* Stand-in for kernel32's INI file calls, built into libkernel32.so for Mono. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* The file's non-blank lines, each ending in a zero, then one more zero; NULL where it is missing. */
static char *Load(const char *path, char *name)
{
    char *p, *q, *text;
    long n;
    FILE *f;
    snprintf(name, 4096, "%s", path);
    for (p = name; (p = strchr(p, '\\')); )
        *p = '/';
    if (!(f = fopen(name, "rb")))
        return NULL;
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    rewind(f);
    text = calloc(n + 2, 1);
    n = fread(text, 1, n, f);
    fclose(f);
    for (p = q = text; p < text + n; p++)
        if (*p != '\r' && (*p != '\n' || (q > text && q[-1])))
            *q++ = *p == '\n' ? 0 : *p;
    q[0] = q[1] = 0;
    return text;
}

/* The line after the section's header, or NULL. */
static char *Section(char *line, const char *section)
{
    size_t n = strlen(section);
    for (; line && *line; line += strlen(line) + 1)
        if (*line == '[' && !strncasecmp(line + 1, section, n) && line[n + 1] == ']')
            return line + strlen(line) + 1;
    return NULL;
}

static int IsKey(const char *line, const char *key)
{
    return !strncasecmp(line, key, strlen(key)) && line[strlen(key)] == '=';
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer, int size, const char *path)
{
    char name[4096], *text = Load(path, name), *line = Section(text, section);
    const char *value = def;
    for (; line && *line && *line != '['; line += strlen(line) + 1)
        if (value == def && IsKey(line, key))
            value = line + strlen(key) + 1;
    snprintf(buffer, size, "%s", value);
    free(text);
    return strlen(buffer);
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    char name[4096], *text = Load(path, name), *start = Section(text, section), *line;
    int done = 0;
    FILE *f = fopen(name, "w");
    for (line = text; f && line && *line; line += strlen(line) + 1)
    {
        if (start && line >= start && !done && (*line == '[' || IsKey(line, key)))
        {
            fprintf(f, "%s=%s\n", key, value);
            done = 1;
            if (*line != '[')
                continue;
        }
        fprintf(f, "%s\n", line);
    }
    if (f && !done && !start)
        fprintf(f, "[%s]\n", section);
    if (f && !done)
        fprintf(f, "%s=%s\n", key, value);
    free(text);
    return f && !fclose(f);
}

int GetPrivateProfileSection(const char *section, char *buffer, int size, const char *path)
{
    char name[4096], *text = Load(path, name), *line = Section(text, section);
    int n = 0, k;
    for (; line && *line && *line != '[' && n + (k = strlen(line) + 1) < size; line += k)
    {
        memcpy(buffer + n, line, k);
        n += k;
    }
    buffer[n] = 0;
    free(text);
    return n;
}
