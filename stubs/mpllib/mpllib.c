/*
 * Mpllib.dll stand-in: NOT the real modelling engine.
 *
 * A plain C library exporting the entry points that src/Mpllib.cs binds. It keeps what it is
 * given (options, solvers, models, symbols, matrix) and answers from that. It does not parse
 * MPL: model files and expression texts are kept as given, except the plain value lists the
 * wrapper builds. Solving is handed to GLPK (libglpk). See ../../README.md and
 * ../shared/standins.md for what it does and does not do.
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <math.h>
#include <time.h>
#include <unistd.h>
#include <dlfcn.h>
#include <libgen.h>
#include <sys/utsname.h>
#include <glpk.h>

#define EXPORT __attribute__((visibility("default")))
#define NOTFOUND_VAL -99999999
#define NOBOUND 1e+32
#define INF_LIMIT 1e+30

enum { OPT_ONOFF = 1, OPT_LIST = 2, OPT_INT = 3, OPT_REAL = 4, OPT_STR = 5 };
enum { RES_SUCCESS = 0, RES_CANCELED = 1, RES_PARSERERROR = 2, RES_NOFILE = 3, RES_NOSOLUTION = 4,
       RES_NOVARIABLES = 7, RES_SOLVEFAILED = 10, RES_SOLVERNOTAVAIL = 13 };
enum { ST_INDEX = 1, ST_DATACONST, ST_DATASTRING, ST_DATAVECT, ST_MACRO, ST_MACROVECT, ST_PLAINVAR,
       ST_VARVECT, ST_OBJECTIVE, ST_PLAINCON, ST_CONVECT, ST_COUNT };

/* ------------------------------------------------------------------ small helpers */

static char *dupstr(const char *s) { return strdup(s ? s : ""); }
static void setstr(char **dst, const char *s) { free(*dst); *dst = dupstr(s); }
static const char *safe(const char *s) { return s ? s : ""; }

static int copybuf(const char *s, char *buf, int len)
{
    if (!buf || len <= 0) return 0;
    snprintf(buf, (size_t)len, "%s", safe(s));
    return (int)strlen(buf);
}

/* A string returned to the caller stays valid until the next call. */
static char retbuf[4][1024];
static int retnr;
static const char *ret(const char *s)
{
    static char *big;
    s = safe(s);
    if (strlen(s) < sizeof retbuf[0]) {
        retnr = (retnr + 1) % 4;
        strcpy(retbuf[retnr], s);
        return retbuf[retnr];
    }
    free(big);
    big = strdup(s);
    return big;
}

static char *readfile(const char *fn)
{
    FILE *f = fn && *fn ? fopen(fn, "rb") : NULL;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *s = malloc((size_t)n + 1);
    size_t got = fread(s, 1, (size_t)n, f);
    s[got] = 0;
    fclose(f);
    return s;
}

/* Every handle handed out is registered with its kind, so a zero or unknown handle is refused. */
typedef struct { void *p; int kind; } Reg;
static Reg *regs;
static int nregs, capregs;
enum { K_LIB = 1, K_OPT, K_SOLVER, K_SOLVOPT, K_MODEL, K_VECTOR, K_SUBSCR };

static void *reg(void *p, int kind)
{
    if (nregs == capregs) { capregs = capregs ? 2 * capregs : 64; regs = realloc(regs, sizeof(Reg) * capregs); }
    regs[nregs].p = p; regs[nregs].kind = kind; nregs++;
    return p;
}
static void unreg(void *p)
{
    for (int i = 0; i < nregs; i++) if (regs[i].p == p) { regs[i] = regs[--nregs]; return; }
}
static void *valid(void *p, int kind)
{
    if (!p) return NULL;
    for (int i = nregs - 1; i >= 0; i--) if (regs[i].p == p) return regs[i].kind == kind ? p : NULL;
    return NULL;
}

/* ------------------------------------------------------------------ options */

typedef struct {
    const char *name;
    int type;
    double def, min, max, value;
    const char *defstr;
    char str[256];
} Option;

static int opt_changed(Option *o)
{
    return o->type == OPT_STR ? strcmp(o->str, o->defstr) != 0 : o->value != o->def;
}
static void opt_reset(Option *o)
{
    o->value = o->def;
    snprintf(o->str, sizeof o->str, "%s", safe(o->defstr));
}
static int opt_setvalue(Option *o, double v)
{
    if (!o || o->type == OPT_STR || v < o->min || v > o->max) return 0;
    o->value = v;
    return 1;
}
static Option *opt_find(Option *opts, int n, const char *name)
{
    for (int i = 0; i < n; i++) if (name && strcasecmp(opts[i].name, name) == 0) return &opts[i];
    return NULL;
}

/* ------------------------------------------------------------------ library and solver */

enum { SOPT_PRESOLVE, SOPT_ITLIM, SOPT_TMLIM, SOPT_MSGLEV, SOPT_MIPGAP, SOPT_COUNT };

typedef struct {
    int present;     /* first, so no handle shares the address of its first option */
    Option opts[SOPT_COUNT];
} Solver;

enum { MOPT_COUNT = 4 };

typedef struct {
    int initialised; /* first, so no handle shares the address of its first option */
    Option opts[MOPT_COUNT];
    Solver glpk;
} Lib;

static Lib lib = {
    .opts = {
        { "StrictDeclarations", OPT_ONOFF, 0, 0, 1, 0, "", "" },
        { "MaxErrors", OPT_INT, 10, 0, 1000, 10, "", "" },
        { "ZeroTolerance", OPT_REAL, 1e-9, 0, 1, 1e-9, "", "" },
        { "LogFilename", OPT_STR, 0, 0, 0, 0, "mpllib.log", "mpllib.log" },
    },
    .glpk.opts = {
        { "Presolve", OPT_ONOFF, 0, 0, 1, 0, "", "" },
        { "IterationLimit", OPT_INT, 0, 0, 2147483647, 0, "", "" },
        { "TimeLimit", OPT_REAL, 0, 0, 1e9, 0, "", "" },
        { "MessageLevel", OPT_INT, 2, 0, 4, 2, "", "" },
        { "MipGap", OPT_REAL, 0, 0, 1, 0, "", "" },
    },
};

static Lib *L(void *h) { return valid(h, K_LIB); }
static Option *O(void *h) { return valid(h, K_OPT); }
static Solver *SV(void *h) { return valid(h, K_SOLVER); }
static Option *SO(void *h) { return valid(h, K_SOLVOPT); }

static const char *selfdir(void)
{
    static char dir[1024];
    Dl_info info;
    if (dladdr((void *)selfdir, &info) && info.dli_fname) {
        char tmp[1024];
        snprintf(tmp, sizeof tmp, "%s", info.dli_fname);
        char *full = realpath(tmp, NULL);
        snprintf(dir, sizeof dir, "%s", dirname(full ? full : tmp));
        free(full);
    }
    return dir;
}

EXPORT void *MPLInitLibrary(void *hInstance, const char *licenseStr)
{
    (void)hInstance; (void)licenseStr;
    if (!valid(&lib, K_LIB)) {
        reg(&lib, K_LIB);
        for (int i = 0; i < MOPT_COUNT; i++) { opt_reset(&lib.opts[i]); reg(&lib.opts[i], K_OPT); }
        reg(&lib.glpk, K_SOLVER);
        for (int i = 0; i < SOPT_COUNT; i++) { opt_reset(&lib.glpk.opts[i]); reg(&lib.glpk.opts[i], K_SOLVOPT); }
    }
    return &lib;
}

EXPORT int MPLGetVersionNumber(void *h) { return L(h) ? 100 : 0; }
EXPORT const char *MPLGetVersionStr(void *h) { return L(h) ? "1.0 stand-in" : ""; }
EXPORT const char *MPLGetFullVersionStr(void *h)
{
    char s[256];
    if (!L(h)) return "";
    snprintf(s, sizeof s, "Mpllib stand-in 1.0 (solving with GLPK %s)", glp_version());
    return ret(s);
}
EXPORT const char *MPLGetPlatformStr(void *h)
{
    struct utsname u;
    char s[300];
    if (!L(h) || uname(&u) != 0) return "";
    snprintf(s, sizeof s, "%s %s", u.sysname, u.machine);
    return ret(s);
}
EXPORT const char *MPLGetHomeDir(void *h) { return L(h) ? ret(selfdir()) : ""; }
EXPORT const char *MPLGetBinDir(void *h) { return L(h) ? ret(selfdir()) : ""; }
EXPORT const char *MPLGetModelDir(void *h)
{
    char s[1024];
    if (!L(h) || !getcwd(s, sizeof s)) return "";
    return ret(s);
}

EXPORT int MPLGetOptionCount(void *h) { return L(h) ? MOPT_COUNT : 0; }
EXPORT void *MPLGetOption(void *h, int nr) { return L(h) && nr >= 1 && nr <= MOPT_COUNT ? &lib.opts[nr - 1] : NULL; }
EXPORT void *MPLGetOptionByName(void *h, const char *name) { return L(h) ? opt_find(lib.opts, MOPT_COUNT, name) : NULL; }
EXPORT int MPLGetOptionNrByName(void *h, const char *name)
{
    Option *o = MPLGetOptionByName(h, name);
    return o ? (int)(o - lib.opts) + 1 : 0;
}
EXPORT int MPLOptionGetType(void *h) { Option *o = O(h); return o ? o->type : 0; }
EXPORT int MPLOptionIsTypeInteger(void *h) { Option *o = O(h); return o && (o->type == OPT_INT || o->type == OPT_ONOFF || o->type == OPT_LIST); }
EXPORT int MPLOptionIsTypeReal(void *h) { Option *o = O(h); return o && o->type == OPT_REAL; }
EXPORT int MPLOptionIsTypeString(void *h) { Option *o = O(h); return o && o->type == OPT_STR; }
EXPORT const char *MPLOptionGetName(void *h) { Option *o = O(h); return o ? o->name : ""; }
EXPORT double MPLOptionGetValue(void *h) { Option *o = O(h); return o ? o->value : 0; }
EXPORT int MPLOptionSetValue(void *h, double v) { return opt_setvalue(O(h), v); }
EXPORT const char *MPLOptionGetValueStr(void *h) { Option *o = O(h); return o ? ret(o->str) : ""; }
EXPORT int MPLOptionSetValueStr(void *h, const char *s)
{
    Option *o = O(h);
    if (!o || o->type != OPT_STR) return 0;
    snprintf(o->str, sizeof o->str, "%s", safe(s));
    return 1;
}
EXPORT int MPLOptionSetValueToDefault(void *h) { Option *o = O(h); if (o) opt_reset(o); return o != NULL; }
EXPORT double MPLOptionGetDefaultValue(void *h) { Option *o = O(h); return o ? o->def : 0; }
EXPORT const char *MPLOptionGetDefaultValueStr(void *h) { Option *o = O(h); return o ? safe(o->defstr) : ""; }
EXPORT double MPLOptionGetMaxValue(void *h) { Option *o = O(h); return o ? o->max : 0; }
EXPORT double MPLOptionGetMinValue(void *h) { Option *o = O(h); return o ? o->min : 0; }
EXPORT int MPLOptionIsChanged(void *h) { Option *o = O(h); return o ? opt_changed(o) : 0; }

static int write_options(void *h, const char *fn)
{
    FILE *f = L(h) && fn ? fopen(fn, "w") : NULL;
    if (!f) return 0;
    for (int i = 0; i < MOPT_COUNT; i++) {
        Option *o = &lib.opts[i];
        if (!opt_changed(o)) continue;
        if (o->type == OPT_STR) fprintf(f, "%s=%s\n", o->name, o->str);
        else fprintf(f, "%s=%.17g\n", o->name, o->value);
    }
    return fclose(f) == 0;
}
static int read_options(void *h, const char *fn)
{
    char line[512];
    FILE *f = L(h) && fn ? fopen(fn, "r") : NULL;
    if (!f) return 0;
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        char *eq = strchr(line, '=');
        if (!eq) continue;
        *eq = 0;
        Option *o = opt_find(lib.opts, MOPT_COUNT, line);
        if (!o) continue;
        if (o->type == OPT_STR) MPLOptionSetValueStr(o, eq + 1);
        else opt_setvalue(o, atof(eq + 1));
    }
    fclose(f);
    return 1;
}
EXPORT int MPLWriteInitFile(void *h, const char *fn) { return write_options(h, fn); }
EXPORT int MPLWriteProjectFile(void *h, const char *fn) { return write_options(h, fn); }
EXPORT int MPLReadInitFile(void *h, const char *fn) { return read_options(h, fn); }
EXPORT int MPLReadProjectFile(void *h, const char *fn) { return read_options(h, fn); }

EXPORT int MPLScanForSolvers(void *h)
{
    if (!L(h)) return 0;
    lib.glpk.present = 1;
    return 1;
}
EXPORT int MPLGetSolverCount(void *h) { return L(h) && lib.glpk.present ? 1 : 0; }
EXPORT void *MPLGetSolver(void *h, int nr) { return nr == 1 && MPLGetSolverCount(h) ? &lib.glpk : NULL; }
EXPORT void *MPLGetSolverByName(void *h, const char *name)
{
    return MPLGetSolverCount(h) && name && strcasecmp(name, "GLPK") == 0 ? &lib.glpk : NULL;
}
EXPORT void *MPLAddSolver(void *h, const char *name)
{
    if (!L(h) || !name || strcasecmp(name, "GLPK") != 0) return NULL;
    lib.glpk.present = 1;
    return &lib.glpk;
}
EXPORT int MPLSolverGetNr(void *h) { return SV(h) ? 1 : 0; }
EXPORT const char *MPLSolverGetName(void *h) { return SV(h) ? "GLPK" : ""; }
static const char *glpk_path(void)
{
    Dl_info info;
    return dladdr((void *)glp_version, &info) && info.dli_fname ? info.dli_fname : "";
}
EXPORT const char *MPLSolverGetFilename(void *h)
{
    char s[1024];
    if (!SV(h)) return "";
    snprintf(s, sizeof s, "%s", glpk_path());
    return ret(basename(s));
}
EXPORT const char *MPLSolverGetPathname(void *h) { return SV(h) ? ret(glpk_path()) : ""; }
EXPORT const char *MPLSolverGetVersionStr(void *h) { return SV(h) ? glp_version() : ""; }
EXPORT int MPLSolverGetOptionCount(void *h) { return SV(h) ? SOPT_COUNT : 0; }
EXPORT void *MPLSolverGetOption(void *h, int nr) { return SV(h) && nr >= 1 && nr <= SOPT_COUNT ? &lib.glpk.opts[nr - 1] : NULL; }
EXPORT void *MPLSolverGetOptionByName(void *h, const char *name) { return SV(h) ? opt_find(lib.glpk.opts, SOPT_COUNT, name) : NULL; }
EXPORT int MPLSolverGetOptionNrByName(void *h, const char *name)
{
    Option *o = MPLSolverGetOptionByName(h, name);
    return o ? (int)(o - lib.glpk.opts) + 1 : 0;
}
EXPORT int MPLSolverOptionGetType(void *h) { Option *o = SO(h); return o ? o->type : 0; }
EXPORT int MPLSolverOptionIsTypeInteger(void *h) { Option *o = SO(h); return o && (o->type == OPT_INT || o->type == OPT_ONOFF); }
EXPORT int MPLSolverOptionIsTypeReal(void *h) { Option *o = SO(h); return o && o->type == OPT_REAL; }
EXPORT const char *MPLSolverOptionGetName(void *h) { Option *o = SO(h); return o ? o->name : ""; }
EXPORT double MPLSolverOptionGetValue(void *h) { Option *o = SO(h); return o ? o->value : 0; }
EXPORT int MPLSolverOptionSetValue(void *h, double v) { return opt_setvalue(SO(h), v); }
EXPORT int MPLSolverOptionSetValueToDefault(void *h) { Option *o = SO(h); if (o) opt_reset(o); return o != NULL; }
EXPORT double MPLSolverOptionGetDefaultValue(void *h) { Option *o = SO(h); return o ? o->def : 0; }
EXPORT double MPLSolverOptionGetMinValue(void *h) { Option *o = SO(h); return o ? o->min : 0; }
EXPORT double MPLSolverOptionGetMaxValue(void *h) { Option *o = SO(h); return o ? o->max : 0; }
EXPORT int MPLSolverOptionIsChanged(void *h) { Option *o = SO(h); return o ? opt_changed(o) : 0; }

EXPORT int MPLValueIsNonzeroTol(double value, double zeroTol) { return fabs(value) > zeroTol; }

/* ------------------------------------------------------------------ models */

#define MAXDIM 8

typedef struct { char *name; int value; } Elem;

typedef struct {
    int type;
    Elem *el;
    int n;
    int ndom, dom[MAXDIM];
} Index;

typedef struct {
    int ndom, dom[MAXDIM];
    int n, sparse;
    int *sub;        /* n * ndom element numbers */
    double *val;     /* data values */
    int base;        /* first column or row - 1 */
} Vect;

typedef struct {
    int type, tablenr, count, line;
    char *name, *decl;
    double value;    /* data constant, macro */
    char *text;      /* data string, macro expression */
    Index *ix;
    Vect *vec;
    int datatype;
} Symbol;

typedef struct {
    char *name;
    double obj, lo, up, init, act, rc, objlo, objup;
    int prio, stage, integer, binary, isfree, semicont, sos, nonlin, used;
} Col;

typedef struct {
    char *name;
    int type, stage, used, nonlin;
    double rhs, range, lo, up, act, slack, shadow, rhslo, rhsup;
} Row;

typedef struct { int row, col; double val; } Nz;

typedef struct { void *fn; void *user; } Callback;
enum { CB_MSGLOG, CB_REQDATA, CB_HEADER, CB_COUNTER, CB_FILENAME, CB_MEMUSED, CB_ALGORITHM,
       CB_SOLMSG, CB_LPITER, CB_PRESOLVE, CB_MIPNODE, CB_MIPIMPROVE, CB_TERMINATE, CB_COUNT };

typedef struct {
    char *name, *title, *workdir, *filename, *pathname, *resultstr, *source, *defines;
    int lastresult, beep, cancel;
    int errnum, errlinenr, errcol;
    char *errmsg, *errheader, *errline, *errtoken, *errfile, *errpath;
    Symbol *sym;
    int nsym;
    char *mtitle, *objname;
    int maximize, synced;
    double objconst;
    Col *col;
    int ncol;
    Row *row;
    int nrow;
    Nz *nz;
    int nnz;
    int solved, feasible, rescode, iters, mipnodes, mipimprove, varnotfeas, connotfeas;
    double objval, mipbound, solvertime, parsertime;
    Callback cb[CB_COUNT];
} Model;

static Model *M(void *h) { return valid(h, K_MODEL); }

#define MSTR_GET(fn, field) EXPORT const char *fn(void *h) { Model *m = M(h); return m ? ret(m->field) : ""; }
#define MSTR_SET(fn, field) EXPORT int fn(void *h, const char *s) { Model *m = M(h); if (m) setstr(&m->field, s); return m != NULL; }

EXPORT void *MPLAddModel(void *h, const char *name)
{
    if (!L(h)) return NULL;
    Model *m = calloc(1, sizeof(Model));
    char cwd[1024];
    char **strs[] = { &m->name, &m->title, &m->workdir, &m->filename, &m->pathname, &m->resultstr, &m->source,
                      &m->defines, &m->errmsg, &m->errheader, &m->errline, &m->errtoken, &m->errfile,
                      &m->errpath, &m->mtitle, &m->objname };
    for (size_t i = 0; i < sizeof strs / sizeof strs[0]; i++) *strs[i] = dupstr("");
    setstr(&m->name, name);
    setstr(&m->workdir, getcwd(cwd, sizeof cwd) ? cwd : "");
    return reg(m, K_MODEL);
}

MSTR_GET(MPLModelGetName, name)
MSTR_SET(MPLModelSetName, name)
MSTR_GET(MPLModelGetTitle, title)
MSTR_SET(MPLModelSetTitle, title)
MSTR_GET(MPLModelGetWorkingDir, workdir)
MSTR_SET(MPLModelSetWorkingDir, workdir)
MSTR_GET(MPLModelGetFilename, filename)
MSTR_SET(MPLModelSetFilename, filename)
MSTR_GET(MPLModelGetPathname, pathname)
MSTR_SET(MPLModelSetPathname, pathname)
MSTR_GET(MPLModelGetResultString, resultstr)
MSTR_SET(MPLModelSetResultString, resultstr)
MSTR_GET(MPLSolutionGetResultString, resultstr)
MSTR_GET(MPLModelGetSourceStatements, source)

EXPORT int MPLModelGetLastResult(void *h) { Model *m = M(h); return m ? m->lastresult : 0; }
EXPORT int MPLModelSetLastResult(void *h, int r) { Model *m = M(h); if (m) m->lastresult = r; return m != NULL; }
EXPORT int MPLModelIsBeepAfterSolve(void *h) { Model *m = M(h); return m ? m->beep : 0; }
EXPORT int MPLModelSetBeepAfterSolve(void *h, int b) { Model *m = M(h); if (m) m->beep = b != 0; return m != NULL; }
EXPORT int MPLModelCancelAsap(void *h) { Model *m = M(h); if (m) m->cancel = 1; return m != NULL; }
