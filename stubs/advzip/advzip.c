/*
 * Stand-in for the native advzip library (AdvZip.dll) of Yubin7, with only the functions that
 * Norroto.ElriZa.Core.YubinService.Yubin7DllManager calls: GetZipAddress, GetZipAddress2,
 * SeparateAddress and Yubin7JisCode. Written from those callers.
 *
 * Dictionary: AdvZip.dic in this library's own folder, a Shift_JIS (CP932) text file of the
 * stand-in's own format, one entry a line, 13 fields split by tabs:
 *   zip7 zip5 jis5 ken cty1 cty2 twn twnExt kenK cty1K cty2K twnK twnExtK
 * (K = kana reading). It is read anew at the start of each search.
 * Strings to and from the caller are in the caller's ANSI charset: UTF-8 under Mono.
 * Each search call writes the next match and returns 1; past the last it writes empty strings
 * and returns 0.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <iconv.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define NF 13
#define OUT_MAX 0x1FF /* the callers' buffers hold 0x200 */
enum { ZIP7, ZIP5, JIS5, KEN, CTY1, CTY2, TWN, TWNEXT, KENK };

typedef struct { char *f[NF]; char *addr; } Row;
static Row *rows;
static int nrows;

/* Reads AdvZip.dic beside this library into rows (UTF-8). */
static void load(void)
{
    Dl_info di;
    char path[4096], line[4096], utf[12288];
    for (int i = 0; i < nrows; i++) { free(rows[i].f[0]); free(rows[i].addr); }
    free(rows); rows = NULL; nrows = 0;
    if (!dladdr((void *)load, &di)) return;
    snprintf(path, sizeof path, "%s", di.dli_fname);
    char *slash = strrchr(path, '/');
    snprintf(slash ? slash + 1 : path, sizeof path - (slash ? slash + 1 - path : 0), "AdvZip.dic");
    FILE *fp = fopen(path, "rb");
    if (!fp) return;
    iconv_t cd = iconv_open("UTF-8", "CP932");
    while (fgets(line, sizeof line, fp)) {
        line[strcspn(line, "\r\n")] = 0;
        char *in = line, *out = utf;
        size_t inl = strlen(line), outl = sizeof utf - 1;
        iconv(cd, NULL, NULL, NULL, NULL);
        if (iconv(cd, &in, &inl, &out, &outl) == (size_t)-1 || out == utf) continue;
        *out = 0;
        Row r;
        r.f[0] = strdup(utf);
        int n = 1;
        for (char *p = r.f[0]; n < NF && (p = strchr(p, '\t')); n++) { *p++ = 0; r.f[n] = p; }
        if (n < NF) { free(r.f[0]); continue; }
        r.addr = malloc(strlen(utf) + 1);
        r.addr[0] = 0;
        for (int k = KEN; k <= TWNEXT; k++) strcat(r.addr, r.f[k]);
        rows = realloc(rows, (nrows + 1) * sizeof(Row));
        rows[nrows++] = r;
    }
    iconv_close(cd);
    fclose(fp);
}

static void put(char *dst, const char *src)
{
    size_t n = strlen(src);
    if (n > OUT_MAX) n = OUT_MAX;
    while (n > 0 && ((unsigned char)src[n] & 0xC0) == 0x80) n--; /* not inside a character */
    memcpy(dst, src, n);
    dst[n] = 0;
}

/* Writes fields first..first+count-1 of row i (or empty strings when i < 0) into out. */
static void fill(int i, char **out, int first, int count)
{
    for (int k = 0; k < count; k++) put(out[k], i < 0 ? "" : rows[i].f[first + k]);
}

static int starts(const char *s, const char *prefix) { return strncmp(s, prefix, strlen(prefix)) == 0; }

/* One running search: the matching rows and the next to hand out. */
typedef struct { int *hit, n, pos, active; char key[1024]; } Search;
static Search zipSearch, sepSearch;

static void add(Search *s, int i)
{
    s->hit = realloc(s->hit, (s->n + 1) * sizeof(int));
    s->hit[s->n++] = i;
}

static void begin(Search *s, const char *key)
{
    load();
    s->n = s->pos = 0;
    s->active = 1;
    snprintf(s->key, sizeof s->key, "%s", key);
}

/* The row with the longest address that the given address starts with, or -1. */
static int longest(const char *addr)
{
    int best = -1;
    for (int i = 0; i < nrows; i++)
        if (starts(addr, rows[i].addr) && (best < 0 || strlen(rows[i].addr) > strlen(rows[best].addr))) best = i;
    return best;
}

static int next(Search *s)
{
    if (s->pos < s->n) return s->hit[s->pos++];
    s->active = 0;
    return -1;
}

static int zipNext(int fFindFirst, const char *strZip)
{
    if (!strZip) strZip = ""; /* an empty code comes as NULL (Strings.Replace("", ...) is null): finds nothing */
    if (fFindFirst || !zipSearch.active) {
        begin(&zipSearch, strZip);
        for (int i = 0; i < nrows; i++) if (strcmp(rows[i].f[ZIP7], strZip) == 0) add(&zipSearch, i);
    }
    return next(&zipSearch);
}

int GetZipAddress(int fFindFirst, char *strZip, char *strZip5, char *strZip7, char *strKen, char *strCty1,
                  char *strCty2, char *strTwn, char *strTwnExt)
{
    int i = zipNext(fFindFirst, strZip);
    char *o[] = { strKen, strCty1, strCty2, strTwn, strTwnExt };
    put(strZip5, i < 0 ? "" : rows[i].f[ZIP5]);
    put(strZip7, i < 0 ? "" : rows[i].f[ZIP7]);
    fill(i, o, KEN, 5);
    return i >= 0;
}

int GetZipAddress2(int fFindFirst, char *strZip, char *strZip5, char *strZip7, char *strKen, char *strCty1,
                   char *strCty2, char *strTwn, char *strTwnExt, char *strKenK, char *strCty1K, char *strCty2K,
                   char *strTwnK, char *strTwnExtK)
{
    int found = GetZipAddress(fFindFirst, strZip, strZip5, strZip7, strKen, strCty1, strCty2, strTwn, strTwnExt);
    int i = found ? zipSearch.hit[zipSearch.pos - 1] : -1;
    char *o[] = { strKenK, strCty1K, strCty2K, strTwnK, strTwnExtK };
    fill(i, o, KENK, 5);
    return found;
}

/*
 * Zip codes of an address. The entries whose address is the longest start of the given one
 * (the rest being the block number); when none, every entry whose address starts with it.
 * A new search starts when the address differs from the running one or the last ended.
 */
int SeparateAddress(char *strAddress, char *strZip5, char *strZip7, char *strKen, char *strCty1, char *strCty2,
                    char *strTwn, char *strTwnExt)
{
    if (!sepSearch.active || strcmp(sepSearch.key, strAddress) != 0) {
        begin(&sepSearch, strAddress);
        int best = longest(strAddress);
        for (int i = 0; i < nrows; i++)
            if (best >= 0 ? strcmp(rows[i].addr, rows[best].addr) == 0 : *strAddress && starts(rows[i].addr, strAddress))
                add(&sepSearch, i);
    }
    int i = next(&sepSearch);
    char *o[] = { strKen, strCty1, strCty2, strTwn, strTwnExt };
    put(strZip5, i < 0 ? "" : rows[i].f[ZIP5]);
    put(strZip7, i < 0 ? "" : rows[i].f[ZIP7]);
    fill(i, o, KEN, 5);
    return i >= 0;
}

/*
 * JIS code and zip code of the entry whose address is the longest start of szAddress. The bar
 * code data is the zip code followed by the digit groups of the rest, joined by '-'.
 */
int Yubin7JisCode(char *szAddress, char *szJis5Code, char *szZip7Code, char *szBarCode)
{
    load();
    int i = longest(szAddress);
    put(szJis5Code, i < 0 ? "" : rows[i].f[JIS5]);
    put(szZip7Code, i < 0 ? "" : rows[i].f[ZIP7]);
    if (i < 0) { put(szBarCode, ""); return 0; }
    char bar[OUT_MAX + 1];
    int n = snprintf(bar, sizeof bar, "%s", rows[i].f[ZIP7]), digits = 0;
    for (const unsigned char *p = (const unsigned char *)szAddress + strlen(rows[i].addr); *p && n < OUT_MAX - 1; p++) {
        int d = -1;
        if (*p >= '0' && *p <= '9') d = *p - '0';
        else if (p[0] == 0xEF && p[1] == 0xBC && p[2] >= 0x90 && p[2] <= 0x99) { d = p[2] - 0x90; p += 2; } /* full width */
        if (d >= 0 && !digits && n > (int)strlen(rows[i].f[ZIP7])) bar[n++] = '-';
        if (d >= 0) bar[n++] = '0' + d;
        digits = d >= 0;
    }
    bar[n] = 0;
    put(szBarCode, bar);
    return 1;
}
