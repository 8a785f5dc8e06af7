/* kernel32.dll の SearchPath の代わり（Mono の DllImport("kernel32") が読む libkernel32.so）。
 * lpPath が無ければ、この stand-in のあるフォルダ（プログラムのフォルダ）、今のフォルダ、PATH の順に
 * lpFileName を探す。"X.dll" は、ここで Mono の DllImport("X") が読む "libX.so" も探す。
 * 見つかれば、バッファに収まるときは完全パスを写して長さを、収まらないときは要る長さ（NUL 込み）を返す。
 * 見つからなければ 0。 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

static int find(const char *dir, size_t dlen, const char *name, const char *ext, char *out, size_t size)
{
    snprintf(out, size, "%.*s/%s%s", (int)dlen, dir, name, ext ? ext : "");
    return access(out, F_OK) == 0;
}

/* dirs（: か ; 区切り）の各フォルダで name を探す */
static int find_in(const char *dirs, const char *name, const char *ext, char *out, size_t size)
{
    size_t n;
    while (dirs && *dirs) {
        n = strcspn(dirs, ":;");
        if (n > 0 && find(dirs, n, name, ext, out, size)) return 1;
        dirs += n + (dirs[n] != '\0');
    }
    return 0;
}

static int search(const char *path, const char *name, const char *ext, char *out, size_t size)
{
    Dl_info di;
    char here[4096] = ".", *s;
    if (path) return find_in(path, name, ext, out, size);
    if (dladdr((void *)search, &di) && di.dli_fname) {
        snprintf(here, sizeof here, "%s", di.dli_fname);
        if ((s = strrchr(here, '/'))) *s = '\0';
    }
    if (find_in(here, name, ext, out, size)) return 1;
    if (getcwd(here, sizeof here) && find_in(here, name, ext, out, size)) return 1;
    return find_in(getenv("PATH"), name, ext, out, size);
}

unsigned int SearchPath(const char *lpPath, const char *lpFileName, const char *lpExtension,
                        unsigned int nBufferLength, char *lpBuffer, char **lpFilePart)
{
    char full[4096], so[1024];
    size_t len = strlen(lpFileName);
    int found;
    if (strchr(lpFileName, '.')) lpExtension = NULL;
    found = search(lpPath, lpFileName, lpExtension, full, sizeof full);
    if (!found && !lpExtension && len > 4 && strcasecmp(lpFileName + len - 4, ".dll") == 0) {
        snprintf(so, sizeof so, "lib%.*s.so", (int)(len - 4), lpFileName);
        found = search(lpPath, so, NULL, full, sizeof full);
    }
    if (!found) return 0;
    len = strlen(full);
    if (nBufferLength <= len || !lpBuffer) return len + 1;
    memcpy(lpBuffer, full, len + 1);
    if (lpFilePart) *lpFilePart = strrchr(lpBuffer, '/') + 1;
    return len;
}
