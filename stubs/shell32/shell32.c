/* Stand-in for Windows' shell32.dll: ShellExecute, which Program.Main calls to start the splash. */
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/stat.h>
#include <sys/wait.h>
#include <unistd.h>

#define SE_ERR_FNF 2 /* ERROR_FILE_NOT_FOUND */
#define SE_OK 42     /* any value above 32 means success */

/*
 * Starts the file (relative to lpDirectory, else to the current folder) as a detached process
 * with lpParameters split at blanks, and returns at once; a file that does not exist gives 2.
 * Mono passes the strings as UTF-8.
 */
void *ShellExecute(void *hWnd, const char *lpVerb, const char *lpFile, const char *lpParameters,
                   const char *lpDirectory, int nShowCmd)
{
    char joined[PATH_MAX], path[PATH_MAX];
    struct stat st;
    pid_t pid;

    if (lpFile == NULL || lpFile[0] == '\0') return (void *)SE_ERR_FNF;
    if (lpFile[0] != '/' && lpDirectory != NULL && lpDirectory[0] != '\0')
        snprintf(joined, sizeof joined, "%s/%s", lpDirectory, lpFile);
    else
        snprintf(joined, sizeof joined, "%s", lpFile);
    if (stat(joined, &st) != 0 || realpath(joined, path) == NULL) return (void *)SE_ERR_FNF;

    /* The child starts a grandchild in a session of its own and leaves it to init. */
    pid = fork();
    if (pid < 0) return (void *)SE_ERR_FNF;
    if (pid == 0) {
        setsid();
        if (fork() == 0) {
            if (lpDirectory != NULL && lpDirectory[0] != '\0' && chdir(lpDirectory) != 0) _exit(127);
            execl("/bin/sh", "sh", "-c", "exec \"$0\" $1", path, lpParameters ? lpParameters : "", (char *)NULL);
            _exit(127);
        }
        _exit(0);
    }
    waitpid(pid, NULL, 0);
    return (void *)SE_OK;
}
