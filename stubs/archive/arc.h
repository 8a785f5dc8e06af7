/* 7-zip32.dll / unzip32.dll / unlha32.dll の代わり（共通部分）。
 * Windows の統合アーカイバ DLL の代わりに、Debian の libarchive で書庫を読み、一覧を作り、展開する。
 * 呼び出し側 (ElriZa Core/Archive) が渡すコマンド行（"..." で囲んだ Windows 風のパス）を解釈する。 */
#include <archive.h>
#include <archive_entry.h>

#define ARC_MAXARG 64

typedef struct {
    char *arg[ARC_MAXARG];  /* 引用符を外した引数（\ は / に置き換える） */
    int n;
    char buf[4096];
} ArcArgs;

typedef struct { char *p; unsigned long left; } ArcOut;

/* 書式ビット */
#define ARC_7Z  1
#define ARC_ZIP 2
#define ARC_LHA 4

extern int arc_running;

int arc_split(const char *line, ArcArgs *a);
int arc_cmd(const char *line, ArcArgs *a, char **arc, char **dir, char **pats, int *np);
struct archive *arc_open(const char *path, int fmts);
int arc_check(const char *path, int fmts);
int arc_extract(const char *path, int fmts, const char *dir, char **pats, int npat, int keepdirs);
void arc_print(ArcOut *o, const char *fmt, ...);
int arc_run(const char *cmdline, char *output, unsigned long size, int fmts,
            const char *lcmd, const char *xcmd, const char *ecmd, int (*list)(const char *, ArcOut *));
