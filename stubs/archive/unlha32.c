/* unlha32.dll の代わり（Unlha, UnlhaGetRunning, UnlhaCheckArchive）。
 * lzh の書庫を Debian の libarchive で一覧・展開する。行末は \r\n。
 *   v "書庫"                  一覧。罫線 "--------------  --------  -------- ------ -------- -------- ---- ----- ----"
 *                             で挟み、1 項目 2 行（1 行目が名前だけ、2 行目が大きさ・日時）（ArchiveUnlha の読み方）。
 *   x "書庫" "展開先\" 名前…    フォルダ付きで展開（\ で終わる引数が展開先、名前は * などの型も可）。
 *   e "書庫" "展開先\" 名前…    フォルダを外して展開。 */
#include <stdio.h>
#include <string.h>
#include <time.h>
#include "arc.h"

static const char RULE[] = "--------------  --------  -------- ------ -------- -------- ---- ----- ----";

static int list(const char *path, ArcOut *o)
{
    struct archive *a = arc_open(path, ARC_LHA);
    struct archive_entry *e;
    long long total = 0;
    int n = 0, r;
    char day[16], hms[16];
    time_t t;
    if (!a) return 1;
    arc_print(o, " PATHNAME        ORIGINAL  PACKED  RATIO    DATE     TIME   ATTR TYPE  CRC\r\n%s\r\n", RULE);
    while ((r = archive_read_next_header(a, &e)) == ARCHIVE_OK) {
        t = archive_entry_mtime(e);
        strftime(day, sizeof day, "%y-%m-%d", localtime(&t));
        strftime(hms, sizeof hms, "%H:%M:%S", localtime(&t));
        arc_print(o, "%s\r\n%14s  %8lld  %8s %6s %8s %8s\r\n", archive_entry_pathname(e), "",
                  (long long)archive_entry_size(e), "", "", day, hms);
        total += archive_entry_size(e);
        n++;
    }
    archive_read_free(a);
    arc_print(o, "%s\r\n%8d files  %8lld\r\n", RULE, n, total);
    return r == ARCHIVE_EOF ? 0 : 1;
}

int Unlha(void *hwnd, const char *cmdline, char *output, unsigned long size)
{
    return arc_run(cmdline, output, size, ARC_LHA, "v", "x", "e", list);
}

int UnlhaGetRunning(void) { return arc_running; }

int UnlhaCheckArchive(const char *filename, int mode) { return arc_check(filename, ARC_LHA); }
