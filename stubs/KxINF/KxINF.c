/*
 * Stand-in for the printer maker's native INF library KxINF.dll, which part 012's KxInf loads beside its
 * assembly and calls through StdCall function pointers with UTF-16 buffers of 512 bytes.
 * Only the exports that the driver upgrade wizards (030) reach are here: DllStart reads the INF file, the
 * others answer from it: the [Version] DriverVer version (as written, and as four numbers for comparison),
 * the architectures of the [Manufacturer] model sections (NTx86 / NTamd64 decorations) and the model names.
 * Built by stubs/KxINF/KxINF.csproj with the system's C compiler as a shared library named KxINF.dll.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#if defined(__i386__)
#define KX_API __attribute__((stdcall))
#else
#define KX_API
#endif

#define OUT_CHARS 256 /* 512-byte buffers of the callers */
#define MAX_MODELS 1024

/* DllGetInfDriverType: 0 both architectures, 1 32-bit, 2 64-bit, 3 not a printer INF. */
enum { INF_DUAL = 0, INF_32 = 1, INF_64 = 2, INF_INVALID = 3 };
enum { ARCH_X86 = 1, ARCH_X64 = 2 };

typedef struct { int section; char *key; char *value; } Entry;

static char *text;             /* the INF's lines, UTF-8, cut in place */
static char **sections;        /* section names */
static int section_count;
static Entry *entries;         /* lines of the sections: key = value, or value alone */
static int entry_count;
static char *models[MAX_MODELS];
static int model_count;
static int archs;

static void clear(void)
{
    int i;
    for (i = 0; i < model_count; i++)
        free(models[i]);
    free(text);
    free(sections);
    free(entries);
    text = NULL;
    sections = NULL;
    entries = NULL;
    section_count = entry_count = model_count = archs = 0;
}

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = 0;
    return s;
}

/* Appends one code point as UTF-8. */
static size_t put_utf8(char *out, uint32_t c)
{
    if (c < 0x80) { out[0] = (char)c; return 1; }
    if (c < 0x800) { out[0] = (char)(0xC0 | c >> 6); out[1] = (char)(0x80 | (c & 0x3F)); return 2; }
    out[0] = (char)(0xE0 | c >> 12); out[1] = (char)(0x80 | ((c >> 6) & 0x3F)); out[2] = (char)(0x80 | (c & 0x3F));
    return 3;
}

/* The file as UTF-8: UTF-16LE files (with their byte order mark) are converted, a UTF-8 mark is dropped. */
static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    long size;
    unsigned char *raw;
    char *out;
    size_t n = 0, i;
    if (f == NULL)
        return NULL;
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    fseek(f, 0, SEEK_SET);
    raw = malloc(size > 0 ? size : 1);
    if (size < 0 || fread(raw, 1, size, f) != (size_t)size) {
        fclose(f);
        free(raw);
        return NULL;
    }
    fclose(f);
    out = malloc(size * 2 + 1);
    if (size >= 2 && raw[0] == 0xFF && raw[1] == 0xFE) {
        for (i = 2; i + 1 < (size_t)size; i += 2)
            n += put_utf8(out + n, raw[i] | raw[i + 1] << 8);
    } else {
        i = (size >= 3 && raw[0] == 0xEF && raw[1] == 0xBB && raw[2] == 0xBF) ? 3 : 0;
        memcpy(out, raw + i, size - i);
        n = size - i;
    }
    out[n] = 0;
    free(raw);
    return out;
}

/* Cuts the text into sections and entries; a ';' outside quotes starts a comment. */
static void parse(void)
{
    char *line = text, *next, *p, *eq;
    int quoted, current = -1;
    size_t lines = 1;
    for (p = text; *p; p++)
        if (*p == '\n')
            lines++;
    sections = malloc(lines * sizeof(char *));
    entries = malloc(lines * sizeof(Entry));
    for (; line != NULL; line = next) {
        next = strchr(line, '\n');
        if (next != NULL)
            *next++ = 0;
        for (p = line, quoted = 0, eq = NULL; *p; p++) {
            if (*p == '"')
                quoted = !quoted;
            else if (*p == ';' && !quoted) {
                *p = 0;
                break;
            } else if (*p == '=' && !quoted && eq == NULL)
                eq = p;
        }
        line = trim(line);
        if (*line == 0)
            continue;
        if (*line == '[' && (p = strchr(line, ']')) != NULL) {
            *p = 0;
            sections[section_count] = trim(line + 1);
            current = section_count++;
            continue;
        }
        if (current < 0)
            continue;
        entries[entry_count].section = current;
        if (eq != NULL) {
            *eq = 0;
            entries[entry_count].key = trim(line);
            entries[entry_count].value = trim(eq + 1);
        } else {
            entries[entry_count].key = NULL;
            entries[entry_count].value = line;
        }
        entry_count++;
    }
}

static int find_section(const char *name)
{
    int i;
    for (i = 0; i < section_count; i++)
        if (strcasecmp(sections[i], name) == 0)
            return i;
    return -1;
}

static const char *find_value(const char *section, const char *key)
{
    int s = find_section(section), i;
    for (i = 0; s >= 0 && i < entry_count; i++)
        if (entries[i].section == s && entries[i].key != NULL && strcasecmp(entries[i].key, key) == 0)
            return entries[i].value;
    return NULL;
}

/* Field n of a comma-separated value, trimmed and without its quotes, into out. */
static int field(const char *value, int n, char *out, size_t size)
{
    const char *p = value;
    char *t;
    size_t len = 0;
    int quoted = 0;
    while (n > 0 && *p) {
        if (*p == '"')
            quoted = !quoted;
        else if (*p == ',' && !quoted)
            n--;
        p++;
    }
    if (n > 0)
        return 0;
    for (quoted = 0; *p && (quoted || *p != ','); p++) {
        if (*p == '"')
            quoted = !quoted;
        else if (len + 1 < size)
            out[len++] = *p;
    }
    out[len] = 0;
    t = trim(out);
    memmove(out, t, strlen(t) + 1);
    return 1;
}

/* A %key% token looked up in [Strings] (or a [Strings.<language>] section), quotes removed. */
static void resolve(const char *token, char *out, size_t size)
{
    char key[256];
    const char *value = NULL;
    size_t len = strlen(token);
    int i;
    field(token, 0, out, size);
    if (len > 2 && token[0] == '%' && token[len - 1] == '%' && len - 2 < sizeof(key)) {
        memcpy(key, token + 1, len - 2);
        key[len - 2] = 0;
        value = find_value("Strings", key);
        for (i = 0; value == NULL && i < section_count; i++)
            if (strncasecmp(sections[i], "Strings.", 8) == 0)
                value = find_value(sections[i], key);
        if (value != NULL)
            field(value, 0, out, size);
    }
}

static void add_models(const char *section, int arch)
{
    int s = find_section(section), i, j;
    char name[512];
    if (s < 0)
        return;
    archs |= arch;
    for (i = 0; i < entry_count; i++) {
        if (entries[i].section != s || entries[i].key == NULL)
            continue;
        resolve(entries[i].key, name, sizeof(name));
        for (j = 0; j < model_count && strcmp(models[j], name) != 0; j++)
            ;
        if (j == model_count && model_count < MAX_MODELS && *name)
            models[model_count++] = strdup(name);
    }
}

/* [Manufacturer]: "maker = models-section [, NT<arch>[.<os>]]...". The undecorated section serves 32-bit
 * Windows; a decorated one serves the architecture it names, or both when it names none. */
static void read_manufacturers(void)
{
    int s = find_section("Manufacturer"), i, n;
    char models_section[256], decoration[256], name[600];
    for (i = 0; s >= 0 && i < entry_count; i++) {
        if (entries[i].section != s || entries[i].key == NULL)
            continue;
        field(entries[i].value, 0, models_section, sizeof(models_section));
        add_models(models_section, ARCH_X86);
        for (n = 1; field(entries[i].value, n, decoration, sizeof(decoration)); n++) {
            snprintf(name, sizeof(name), "%s.%s", models_section, decoration);
            if (strncasecmp(decoration, "NTx86", 5) == 0)
                add_models(name, ARCH_X86);
            else if (strncasecmp(decoration, "NTamd64", 7) == 0)
                add_models(name, ARCH_X64);
            else if (strcasecmp(decoration, "NT") == 0 || strncasecmp(decoration, "NT.", 3) == 0)
                add_models(name, ARCH_X86 | ARCH_X64);
        }
    }
}

/* Writes UTF-8 text into a caller's buffer as UTF-16LE, cut to its 256 characters with a closing NUL. */
static int put_utf16(const char *s, uint8_t *out)
{
    int n = 0;
    uint32_t c;
    while (*s && n < OUT_CHARS - 1) {
        unsigned char b = (unsigned char)*s;
        if (b >= 0xE0 && (s[1] & 0xC0) == 0x80 && (s[2] & 0xC0) == 0x80) {
            c = (b & 0x0F) << 12 | (s[1] & 0x3F) << 6 | (s[2] & 0x3F);
            s += 3;
        } else if (b >= 0xC0 && (s[1] & 0xC0) == 0x80) {
            c = (b & 0x1F) << 6 | (s[1] & 0x3F);
            s += 2;
        } else {
            c = b; /* ANSI text: Latin-1 */
            s++;
        }
        out[2 * n] = (uint8_t)c;
        out[2 * n + 1] = (uint8_t)(c >> 8);
        n++;
    }
    out[2 * n] = out[2 * n + 1] = 0;
    return n;
}

/* The version field of [Version] DriverVer = mm/dd/yyyy, w.x.y.z (after the date). */
static void driver_version(char *out, size_t size)
{
    const char *value = find_value("Version", "DriverVer");
    *out = 0;
    if (value != NULL)
        field(value, 1, out, size);
}

/* Opens the INF named by the UTF-16 path (a '\' is taken as '/', as MONO_IOMAP does for the managed side). */
KX_API int DllStart(const uint8_t *file)
{
    char path[1024];
    size_t n = 0, i;
    clear();
    for (i = 0; file != NULL && (file[i] || file[i + 1]) && n + 4 < sizeof(path); i += 2) {
        uint32_t c = file[i] | file[i + 1] << 8;
        n += put_utf8(path + n, c == '\\' ? '/' : c);
    }
    path[n] = 0;
    text = read_file(path);
    if (text == NULL)
        return 0;
    parse();
    read_manufacturers();
    return 1;
}

KX_API int DllGetModelCount(void)
{
    return model_count;
}

KX_API int DllGetModel(int index, uint8_t *name)
{
    return put_utf16(index >= 0 && index < model_count ? models[index] : "", name);
}

/* The version as four numbers "w.x.y.z" (missing parts 0), which the wizards compare part by part. */
KX_API int DllGetInfVersion(uint8_t *version)
{
    char written[256], normal[256] = "";
    char *p;
    int part;
    driver_version(written, sizeof(written));
    for (p = written, part = 0; *written && part < 4; part++) {
        long number = strtol(p, &p, 10);
        snprintf(normal + strlen(normal), sizeof(normal) - strlen(normal), part ? ".%ld" : "%ld", number);
        if (*p == '.')
            p++;
    }
    return put_utf16(normal, version);
}

/* The version as the INF writes it. */
KX_API int DllGetDisplayVersion(uint8_t *version)
{
    char written[256];
    driver_version(written, sizeof(written));
    return put_utf16(written, version);
}

KX_API int DllGetInfDriverType(void)
{
    char cls[256] = "";
    const char *value = find_value("Version", "Class");
    if (value != NULL)
        resolve(value, cls, sizeof(cls));
    if (strcasecmp(cls, "Printer") != 0 || archs == 0)
        return INF_INVALID;
    return archs == ARCH_X86 ? INF_32 : archs == ARCH_X64 ? INF_64 : INF_DUAL;
}
