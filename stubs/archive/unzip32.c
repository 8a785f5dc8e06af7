/* unzip32.dll の代わり（UnZip, UnZipGetRunning, UnZipCheckArchive）。
 * zip の書庫を Debian の libarchive で一覧・展開する。行末は \r\n。
 *   -lv "書庫"                一覧。見出しと罫線 "--------" の間に 1 項目 1 行で 58 桁目から名前、最後の 1 行は合計（ArchiveUnZip の読み方）。
 *   -x "書庫" "展開先\" 名前…   フォルダ付きで展開（\ で終わる引数が展開先、名前は * などの型も可）。 */
#include <stdio.h>
#include <string.h>
#include <time.h>
#include "arc.h"

static int list(const char *path, ArcOut *o)
{
    struct archive *a = arc_open(path, ARC_ZIP);
    struct archive_entry *e;
    long long total = 0;
    int n = 0, r;
    char day[16], hm[8];
    time_t t;
    if (!a) return 1;
    arc_print(o, "Archive:  %s\r\n Length   Method    Size  Cmpr    Date    Time   CRC-32   Name\r\n"
                 "--------  ------  ------- ---- ---------- ----- --------  ----\r\n", path);
    while ((r = archive_read_next_header(a, &e)) == ARCHIVE_OK) {
        t = archive_entry_mtime(e);
        strftime(day, sizeof day, "%Y-%m-%d", localtime(&t));
        strftime(hm, sizeof hm, "%H:%M", localtime(&t));
        /* Length  Method  Size  Cmpr  Date  Time  CRC-32  Name（8+2+6+2+7+1+4+1+10+1+5+1+8+2 = 58） */
        arc_print(o, "%8lld  %-6s  %7s %4s %10s %5s %8s  %s\r\n", (long long)archive_entry_size(e), "", "", "",
                  day, hm, "", archive_entry_pathname(e));
        total += archive_entry_size(e);
        n++;
    }
    archive_read_free(a);
    arc_print(o, "--------          -------  ---                            -------\r\n");
    arc_print(o, "%8lld  %-6s  %7s %4s %10s %5s %8s  %d files\r\n", total, "", "", "", "", "", "", n);
    return r == ARCHIVE_EOF ? 0 : 1;
}

int UnZip(void *hwnd, const char *cmdline, char *output, unsigned long size)
{
    return arc_run(cmdline, output, size, ARC_ZIP, "-lv", "-x", NULL, list);
}

int UnZipGetRunning(void) { return arc_running; }

int UnZipCheckArchive(const char *filename, int mode) { return arc_check(filename, ARC_ZIP); }
