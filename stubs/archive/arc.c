/* 7-zip32.dll / unzip32.dll / unlha32.dll の代わり（共通部分）：コマンド行の分解、libarchive による検査と展開。 */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <fnmatch.h>
#include <locale.h>
#include "arc.h"

int arc_running = 0;

/* 名前は UTF-8（Mono が LPStr に使う文字コード）で受け渡すので、呼び出しの間このスレッドのロケールを C.UTF-8 にする。
 * 戻り値は元のロケール（uselocale で戻す）。 */
static locale_t arc_utf8(void)
{
    static locale_t l;
    if (!l) l = newlocale(LC_CTYPE_MASK, "C.UTF-8", (locale_t)0);
    return uselocale(l);
}

/* 空白で区切り、"..." の中の空白は区切らない。引用符は外し、\ は / にする。 */
int arc_split(const char *line, ArcArgs *a)
{
    char *d = a->buf, *end = a->buf + sizeof a->buf - 1;
    int q = 0;
    a->n = 0;
    while (*line) {
        while (*line == ' ' || *line == '\t') line++;
        if (!*line) break;
        if (a->n == ARC_MAXARG) return -1;
        a->arg[a->n++] = d;
        for (; *line && (q || (*line != ' ' && *line != '\t')); line++) {
            if (*line == '"') { q = !q; continue; }
            if (d == end) return -1;
            *d++ = *line == '\\' ? '/' : *line;
        }
        *d++ = '\0';
    }
    return a->n;
}

/* コマンド、書庫、展開先（-o の後か \ で終わる引数。無ければ今のフォルダ）、名前の順に取り出す */
int arc_cmd(const char *line, ArcArgs *a, char **arc, char **dir, char **pats, int *np)
{
    int i;
    size_t len;
    *arc = NULL;
    *dir = ".";
    *np = 0;
    if (arc_split(line, a) < 2) return -1;
    for (i = 1; i < a->n; i++) {
        len = strlen(a->arg[i]);
        if (strncmp(a->arg[i], "-o", 2) == 0) *dir = a->arg[i] + 2;
        else if (!*arc) *arc = a->arg[i];
        else if (a->arg[i][len - 1] == '/') *dir = a->arg[i];
        else pats[(*np)++] = a->arg[i];
    }
    return *arc ? 0 : -1;
}

struct archive *arc_open(const char *path, int fmts)
{
    struct archive *a = archive_read_new();
    archive_read_support_filter_all(a);
    if (fmts & ARC_7Z) archive_read_support_format_7zip(a);
    if (fmts & ARC_ZIP) archive_read_support_format_zip(a);
    if (fmts & ARC_LHA) {
        archive_read_support_format_lha(a);
        /* Windows の LHA ツールは名前を Shift_JIS で書く */
        archive_read_set_options(a, "lha:hdrcharset=CP932");
    }
    if (archive_read_open_filename(a, path, 65536) != ARCHIVE_OK) {
        archive_read_free(a);
        return NULL;
    }
    return a;
}

/* 全項目の見出しが読めれば書庫とみなす */
int arc_check(const char *path, int fmts)
{
    char p[4096], *c;
    struct archive *a;
    struct archive_entry *e;
    int r = ARCHIVE_FATAL;
    locale_t old = arc_utf8();
    snprintf(p, sizeof p, "%s", path);
    for (c = p; *c; c++) if (*c == '\\') *c = '/';
    if ((a = arc_open(p, fmts))) {
        while ((r = archive_read_next_header(a, &e)) == ARCHIVE_OK) ;
        archive_read_free(a);
    }
    uselocale(old);
    return r == ARCHIVE_EOF;
}

/* pats（fnmatch の型、"*" は全部）に合う項目を dir へ展開する。keepdirs が 0 ならフォルダを外す。
 * 戻り値 0：成功、1：書庫が読めない、2：合う項目なし、3：書き出し失敗 */
int arc_extract(const char *path, int fmts, const char *dir, char **pats, int npat, int keepdirs)
{
    struct archive *a = arc_open(path, fmts), *w;
    struct archive_entry *e;
    char out[4096];
    int r, i, hit = 0, rc = 0;
    if (!a) return 1;
    w = archive_write_disk_new();
    archive_write_disk_set_options(w, ARCHIVE_EXTRACT_TIME);
    while (rc == 0 && (r = archive_read_next_header(a, &e)) == ARCHIVE_OK) {
        const char *name = archive_entry_pathname(e), *base = strrchr(name, '/');
        for (i = 0; i < npat && fnmatch(pats[i], name, 0) != 0; i++) ;
        if (npat > 0 && i == npat) continue;
        if (!keepdirs) {
            if (archive_entry_filetype(e) == AE_IFDIR) continue;
            name = base ? base + 1 : name;
        }
        hit++;
        snprintf(out, sizeof out, "%s/%s", dir, name);
        archive_entry_set_pathname(e, out);
        if (archive_read_extract2(a, e, w) != ARCHIVE_OK) rc = 3;
    }
    if (rc == 0 && r != ARCHIVE_EOF) rc = 1;
    if (rc == 0 && hit == 0) rc = 2;
    archive_write_free(w);
    archive_read_free(a);
    return rc;
}

/* 出力バッファへ書き足す。入りきらない分は捨てる（文字の途中では切らない）。 */
void arc_print(ArcOut *o, const char *fmt, ...)
{
    va_list ap;
    char s[8192];
    int n;
    if (o->left <= 1) return;
    va_start(ap, fmt);
    n = vsnprintf(s, sizeof s, fmt, ap);
    va_end(ap);
    if (n < 0) return;
    if ((unsigned long)n >= sizeof s) n = sizeof s - 1;
    if ((unsigned long)n >= o->left)
        for (n = o->left - 1; n > 0 && ((unsigned char)s[n] & 0xC0) == 0x80; n--) ;
    memcpy(o->p, s, n);
    o->p[n] = '\0';
    o->p += n;
    o->left -= n;
}

/* 各 DLL の本体関数の共通部分：コマンド行を解釈し、lcmd なら一覧、xcmd ならフォルダ付き、
 * ecmd ならフォルダなしで展開する */
int arc_run(const char *cmdline, char *output, unsigned long size, int fmts,
            const char *lcmd, const char *xcmd, const char *ecmd, int (*list)(const char *, ArcOut *))
{
    ArcArgs a;
    ArcOut o = { output, size };
    char *arc, *dir, *pats[ARC_MAXARG];
    int np, rc = 1;
    locale_t old;
    if (output && size) output[0] = '\0'; else o.left = 0;
    if (arc_cmd(cmdline, &a, &arc, &dir, pats, &np) != 0) return 1;
    old = arc_utf8();
    arc_running = 1;
    if (strcmp(a.arg[0], lcmd) == 0) rc = list(arc, &o);
    else if (strcmp(a.arg[0], xcmd) == 0) rc = arc_extract(arc, fmts, dir, pats, np, 1);
    else if (ecmd && strcmp(a.arg[0], ecmd) == 0) rc = arc_extract(arc, fmts, dir, pats, np, 0);
    arc_running = 0;
    uselocale(old);
    return rc;
}
