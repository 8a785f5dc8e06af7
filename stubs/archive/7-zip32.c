/* 7-zip32.dll の代わり（SevenZip, SevenZipGetRunning, SevenZipCheckArchive）。
 * 7z と zip の書庫を Debian の libarchive で一覧・展開する。行末は \r\n。
 *   l "書庫"                  一覧。罫線 "------------------- ----- ------------ ------------  ------------------------"
 *                             で挟んだ行に、53 桁目から名前を書く（ArchiveUnSevenZip の読み方）。
 *   x "書庫" -o"展開先\" 名前…  フォルダ付きで展開（名前は * などの型も可）。 */
#include <stdio.h>
#include <string.h>
#include <time.h>
#include "arc.h"

#define FMTS (ARC_7Z | ARC_ZIP)
static const char RULE[] = "------------------- ----- ------------ ------------  ------------------------";

static int list(const char *path, ArcOut *o)
{
    struct archive *a = arc_open(path, FMTS);
    struct archive_entry *e;
    long long total = 0;
    int files = 0, dirs = 0, r;
    char tm[32];
    time_t t;
    if (!a) return 1;
    arc_print(o, "   Date      Time    Attr         Size   Compressed  Name\r\n%s\r\n", RULE);
    while ((r = archive_read_next_header(a, &e)) == ARCHIVE_OK) {
        int isdir = archive_entry_filetype(e) == AE_IFDIR;
        t = archive_entry_mtime(e);
        strftime(tm, sizeof tm, "%Y-%m-%d %H:%M:%S", localtime(&t));
        arc_print(o, "%-19s %-5s %12lld %12s  %s\r\n", tm, isdir ? "D...." : "....A",
                  (long long)archive_entry_size(e), "", archive_entry_pathname(e));
        if (isdir) dirs++; else files++;
        total += archive_entry_size(e);
    }
    archive_read_free(a);
    arc_print(o, "%s\r\n%-19s %-5s %12lld %12s  %d files, %d folders\r\n", RULE, "", "", total, "", files, dirs);
    return r == ARCHIVE_EOF ? 0 : 1;
}

int SevenZip(void *hwnd, const char *cmdline, char *output, unsigned long size)
{
    return arc_run(cmdline, output, size, FMTS, "l", "x", NULL, list);
}

int SevenZipGetRunning(void) { return arc_running; }

int SevenZipCheckArchive(const char *filename, int mode) { return arc_check(filename, FMTS); }
