/*
 * amplrun.dll stand-in: NOT the real AMPL run library.
 *
 * Starts a program with pipes to its standard input and output (ampl_run), writes one command
 * line to it (ampl_command) and hands back its reply one line at a time (ampl_output: 2 while it
 * returns a line, 0 once the program's prompt line ends the reply, 1 at end of file).
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <signal.h>
#include <dlfcn.h>
#include <libgen.h>
#include <sys/types.h>
#include <sys/wait.h>

#define EXPORT __attribute__((visibility("default")))
#define PROMPT "ampl:"

typedef struct { pid_t pid; FILE *in, *out; char *line, kind[16]; size_t cap; } Pipe;

/* Starts run with the words of cmd as its arguments; a bare name is looked for in the folder
   this library was loaded from first, then in the current folder, then on PATH. */
EXPORT Pipe *ampl_run(const char *run, const char *cmd)
{
    int to[2], from[2];
    char path[1024], *words = strdup(cmd ? cmd : ""), *argv[64];
    int argc = 0;
    for (char *w = strtok(words, " "); w && argc < 63; w = strtok(NULL, " ")) argv[argc++] = w;
    argv[argc] = NULL;
    if (argc == 0) { argv[0] = (char *)run; argv[1] = NULL; }
    Dl_info self;
    char own[1024] = ".";
    if (dladdr((void *)ampl_run, &self) && self.dli_fname) snprintf(own, sizeof own, "%s", self.dli_fname);
    snprintf(path, sizeof path, "%s/%s", dirname(own), run);
    if (strchr(run, '/') || access(path, X_OK) != 0)
        snprintf(path, sizeof path, strchr(run, '/') || access(run, X_OK) != 0 ? "%s" : "./%s", run);
    if (pipe(to) != 0 || pipe(from) != 0) { free(words); return NULL; }
    signal(SIGPIPE, SIG_IGN);
    pid_t pid = fork();
    if (pid == 0) {
        dup2(to[0], 0);
        dup2(from[1], 1);
        dup2(from[1], 2);
        close(to[1]);
        close(from[0]);
        execvp(path, argv);
        _exit(127);
    }
    free(words);
    close(to[0]);
    close(from[1]);
    Pipe *p = calloc(1, sizeof(Pipe));
    p->pid = pid;
    p->in = fdopen(to[1], "w");
    p->out = fdopen(from[0], "r");
    strcpy(p->kind, "stdout");
    return p;
}

EXPORT size_t ampl_command(Pipe *p, const char *cmd)
{
    if (!p || !cmd) return 0;
    size_t n = (size_t)fprintf(p->in, "%s\n", cmd);
    fflush(p->in);
    return n;
}

EXPORT int ampl_output(Pipe *p, const char **kind, const char **msg, size_t *len)
{
    *kind = p ? p->kind : "";
    *msg = "";
    *len = 0;
    if (!p) return 1;
    ssize_t n = getline(&p->line, &p->cap, p->out);
    if (n < 0) return 1;
    if (strncmp(p->line, PROMPT, strlen(PROMPT)) == 0) return 0;
    *msg = p->line;
    *len = (size_t)n;
    return 2;
}

EXPORT size_t ampl_close(Pipe **pp)
{
    Pipe *p = pp ? *pp : NULL;
    if (!p) return 0;
    fclose(p->in);
    fclose(p->out);
    waitpid(p->pid, NULL, 0);
    free(p->line);
    free(p);
    *pp = NULL;
    return 1;
}
