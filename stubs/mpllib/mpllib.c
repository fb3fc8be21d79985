/*
 * Mpllib.dll stand-in: NOT the real modelling engine.
 *
 * A plain C library exporting the entry points that src/Mpllib.cs binds. It keeps what it is
 * given (options, solvers, models, symbols, matrix) and answers from that. It does not parse
 * MPL: model files and expression texts are kept as given, except the plain value lists the
 * wrapper builds. Solving is handed to GLPK (libglpk). See ../../README.md for what it does
 * and does not do.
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
#include <pthread.h>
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

static pthread_mutex_t reglock = PTHREAD_MUTEX_INITIALIZER;

static void *reg(void *p, int kind)
{
    pthread_mutex_lock(&reglock);
    if (nregs == capregs) { capregs = capregs ? 2 * capregs : 64; regs = realloc(regs, sizeof(Reg) * capregs); }
    regs[nregs].p = p; regs[nregs].kind = kind; nregs++;
    pthread_mutex_unlock(&reglock);
    return p;
}
static void unreg(void *p)
{
    pthread_mutex_lock(&reglock);
    for (int i = 0; i < nregs; i++) if (regs[i].p == p) { regs[i] = regs[--nregs]; break; }
    pthread_mutex_unlock(&reglock);
}
static void *valid(void *p, int kind)
{
    void *found = NULL;
    if (!p) return NULL;
    pthread_mutex_lock(&reglock);
    for (int i = nregs - 1; i >= 0; i--) if (regs[i].p == p) { found = regs[i].kind == kind ? p : NULL; break; }
    pthread_mutex_unlock(&reglock);
    return found;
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

/* ------------------------------------------------------------------ callbacks */

typedef int (*TypeStrCB)(int, const char *, void *, void *);
typedef int (*IntCB)(int, void *, void *);
typedef int (*IntIntCB)(int, int, void *, void *);
typedef double (*ReqDataCB)(const char *, double, void *, void *);
typedef int (*LpIterCB)(int, double, int, double, void *, void *);
typedef int (*PresolveCB)(int, int, int, int, int, void *, void *);
typedef int (*MipNodeCB)(int, int, double, void *, void *);
typedef int (*MipImproveCB)(int, double, void *, void *);
typedef int (*TerminateCB)(void *, void *);

#define CB(m, k) ((m)->cb[k].fn)
#define CBARGS(m, k) (m)->cb[k].user, (m)

static void msglog(Model *m, int type, const char *fmt, const char *arg)
{
    char s[1200];
    snprintf(s, sizeof s, fmt, safe(arg));
    if (CB(m, CB_MSGLOG)) ((TypeStrCB)CB(m, CB_MSGLOG))(type, s, CBARGS(m, CB_MSGLOG));
}
static void header(Model *m, const char *s)
{
    if (CB(m, CB_HEADER)) ((TypeStrCB)CB(m, CB_HEADER))(1, s, CBARGS(m, CB_HEADER));
}

#define REGISTER(name, k) EXPORT int name(void *h, void *cb, void *user) \
    { Model *m = M(h); if (!m) return 0; m->cb[k].fn = cb; m->cb[k].user = user; return 1; }
REGISTER(MPLModelRegisterMessageLogCallback, CB_MSGLOG)
REGISTER(MPLModelRegisterReqDataValueCallback, CB_REQDATA)
REGISTER(MPLModelRegisterStatusHeaderCallback, CB_HEADER)
REGISTER(MPLModelRegisterStatusCounterCallback, CB_COUNTER)
REGISTER(MPLModelRegisterStatusFilenameCallback, CB_FILENAME)
REGISTER(MPLModelRegisterStatusMemUsedCallback, CB_MEMUSED)
REGISTER(MPLModelRegisterStatusAlgorithmCallback, CB_ALGORITHM)
REGISTER(MPLModelRegisterSolverMsgLogCallback, CB_SOLMSG)
REGISTER(MPLModelRegisterSolverLPIterCallback, CB_LPITER)
REGISTER(MPLModelRegisterSolverPresolveCallback, CB_PRESOLVE)
REGISTER(MPLModelRegisterSolverMipNodeCallback, CB_MIPNODE)
REGISTER(MPLModelRegisterSolverMipImproveCallback, CB_MIPIMPROVE)
REGISTER(MPLModelRegisterSolverTerminateCallback, CB_TERMINATE)

/* ------------------------------------------------------------------ errors and reading */

static void set_error(Model *m, int result, const char *msg, const char *token, const char *line,
                      const char *file)
{
    char *full = file && *file ? realpath(file, NULL) : NULL;
    m->lastresult = result;
    m->errnum = result;
    m->errlinenr = 0;
    m->errcol = 0;
    setstr(&m->errmsg, msg);
    setstr(&m->errheader, result == RES_NOFILE ? "File error" : "Parser error");
    setstr(&m->errtoken, token);
    setstr(&m->errline, line);
    setstr(&m->errfile, file);
    setstr(&m->errpath, full ? full : file);
    free(full);
    msglog(m, 9, "%s", msg);
}
static void clear_error(Model *m)
{
    m->lastresult = RES_SUCCESS;
    m->errnum = m->errlinenr = m->errcol = 0;
    char **strs[] = { &m->errmsg, &m->errheader, &m->errline, &m->errtoken, &m->errfile, &m->errpath };
    for (size_t i = 0; i < sizeof strs / sizeof strs[0]; i++) setstr(strs[i], "");
}

MSTR_GET(MPLModelGetErrorMessage, errmsg)
MSTR_GET(MPLModelGetErrorHeader, errheader)
MSTR_GET(MPLModelGetErrorLineStr, errline)
MSTR_GET(MPLModelGetErrorTokenStr, errtoken)
MSTR_GET(MPLModelGetErrorFilename, errfile)
MSTR_GET(MPLModelGetErrorPathname, errpath)
EXPORT int MPLModelGetErrorNumber(void *h) { Model *m = M(h); return m ? m->errnum : 0; }
EXPORT int MPLModelGetErrorLineNr(void *h) { Model *m = M(h); return m ? m->errlinenr : 0; }
EXPORT int MPLModelGetErrorTokenColumn(void *h) { Model *m = M(h); return m ? m->errcol : 0; }

MSTR_SET(MPLModelSetDefineStrings, defines)

/* Reads a model file, keeping the lines selected by the part arguments (all lines by default). */
static int read_part(void *h, const char *fn, int startnr, int count, const char *startstr, const char *endstr)
{
    Model *m = M(h);
    if (!m) return RES_NOFILE;
    clear_error(m);
    header(m, "Reading model file");
    char *text = readfile(fn);
    if (!text) {
        char msg[1200];
        snprintf(msg, sizeof msg, "Could not open the file '%s'", safe(fn));
        set_error(m, RES_NOFILE, msg, fn, "", fn);
        return RES_NOFILE;
    }
    if (CB(m, CB_FILENAME)) ((TypeStrCB)CB(m, CB_FILENAME))(1, fn, CBARGS(m, CB_FILENAME));
    msglog(m, 1, "Reading %s", fn);
    size_t cap = strlen(text) + 1, len = 0;
    char *kept = calloc(1, cap);
    int lineno = 0, inpart = startnr <= 0 && !(startstr && *startstr), taken = 0, lines = 0;
    for (char *line = text, *next; line && *line; line = next) {
        next = strchr(line, '\n');
        size_t n = next ? (size_t)(++next - line) : strlen(line);
        char save = line[n];
        line[n] = 0;
        lineno++;
        if (!inpart && ((startnr > 0 && lineno >= startnr) || (startstr && *startstr && strstr(line, startstr))))
            inpart = 1;
        if (inpart) {
            memcpy(kept + len, line, n);
            len += n;
            taken++;
            if ((count > 0 && taken >= count) || (endstr && *endstr && strstr(line, endstr))) inpart = -1;
        }
        line[n] = save;
        lines++;
        if (inpart < 0) break;
    }
    kept[len] = 0;
    free(m->source);
    m->source = kept;
    free(text);
    char *full = realpath(fn, NULL), tmp[1024];
    snprintf(tmp, sizeof tmp, "%s", fn);
    setstr(&m->filename, basename(tmp));
    setstr(&m->pathname, full ? full : fn);
    free(full);
    if (CB(m, CB_COUNTER)) ((IntIntCB)CB(m, CB_COUNTER))(1, lines, CBARGS(m, CB_COUNTER));
    msglog(m, 1, "Read %s", fn);
    return RES_SUCCESS;
}
EXPORT int MPLModelReadModel(void *h, const char *fn) { return read_part(h, fn, 0, 0, "", ""); }
EXPORT int MPLModelReadFile(void *h, const char *fn) { return read_part(h, fn, 0, 0, "", ""); }
EXPORT int MPLModelCheckSyntax(void *h, const char *fn) { return read_part(h, fn, 0, 0, "", ""); }
EXPORT int MPLModelReadFilePart(void *h, const char *fn, int startnr, int count, const char *startstr, const char *endstr)
{
    return read_part(h, fn, startnr, count, startstr, endstr);
}
static int parse(void *h, const char *src)
{
    Model *m = M(h);
    if (!m) return RES_PARSERERROR;
    clear_error(m);
    header(m, "Parsing model");
    setstr(&m->source, src);
    msglog(m, 1, "Parsed %s", "source text");
    return RES_SUCCESS;
}
EXPORT int MPLModelParse(void *h, const char *src) { return parse(h, src); }
EXPORT int MPLModelParseModel(void *h, const char *src) { return parse(h, src); }

/* ------------------------------------------------------------------ symbols */

static Symbol *SYM(Model *m, int nr) { return m && nr >= 1 && nr <= m->nsym ? &m->sym[nr - 1] : NULL; }

static int sym_find(Model *m, const char *name)
{
    for (int i = 0; m && name && i < m->nsym; i++) if (strcasecmp(m->sym[i].name, name) == 0) return i + 1;
    return 0;
}
static Symbol *sym_table(Model *m, int type, int tablenr)
{
    for (int i = 0; m && i < m->nsym; i++)
        if (m->sym[i].type == type && m->sym[i].tablenr == tablenr) return &m->sym[i];
    return NULL;
}
static int type_count(Model *m, int type)
{
    int n = 0;
    for (int i = 0; m && i < m->nsym; i++) n += m->sym[i].type == type;
    return n;
}
static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}
static Index *IX(Model *m, int nr) { Symbol *s = sym_table(m, ST_INDEX, nr); return s ? s->ix : NULL; }

/* Name and domains of a declaration "name[a,b]"; fills m's error and returns -1 on a bad domain. */
static int decl_parse(Model *m, const char *decl, char *name, size_t namelen, int *dom)
{
    char buf[1024];
    snprintf(buf, sizeof buf, "%s", safe(decl));
    char *br = strchr(buf, '['), *t = trim(buf);
    int nd = 0;
    if (br) *br = 0;
    snprintf(name, namelen, "%s", trim(t));
    if (!br) return 0;
    char *end = strchr(br + 1, ']');
    if (end) *end = 0;
    for (char *tok = strtok(br + 1, ","); tok && nd < MAXDIM; tok = strtok(NULL, ",")) {
        char *dn = trim(tok);
        Symbol *s = SYM(m, sym_find(m, dn));
        if (!s || s->type != ST_INDEX) {
            char msg[1200];
            snprintf(msg, sizeof msg, "The index '%s' in the declaration '%s' is not defined", dn, safe(decl));
            set_error(m, RES_PARSERERROR, msg, dn, decl, m->filename);
            return -1;
        }
        dom[nd++] = s->tablenr;
    }
    return nd;
}

/* Appends a symbol for a declaration; NULL (with the error set) for a used name or bad domain. */
static Symbol *sym_add(Model *m, int type, const char *decl, int *ndom, int *dom)
{
    char name[512];
    int tmpdom[MAXDIM];
    if (!m) return NULL;
    clear_error(m);
    int nd = decl_parse(m, decl, name, sizeof name, dom ? dom : tmpdom);
    if (nd < 0) return NULL;
    if (!*name || sym_find(m, name)) {
        char msg[1200];
        snprintf(msg, sizeof msg, *name ? "The name '%s' is already defined" : "A name is missing%s", name);
        set_error(m, RES_PARSERERROR, msg, name, decl, m->filename);
        return NULL;
    }
    if (ndom) *ndom = nd;
    m->sym = realloc(m->sym, sizeof(Symbol) * (size_t)(m->nsym + 1));
    Symbol *s = &m->sym[m->nsym++];
    memset(s, 0, sizeof *s);
    s->type = type;
    s->name = dupstr(name);
    s->decl = dupstr(decl);
    s->text = dupstr("");
    s->tablenr = type_count(m, type);
    return s;
}

EXPORT int MPLModelGetSymbolCount(void *h) { Model *m = M(h); return m ? m->nsym : 0; }
EXPORT int MPLModelGetSymbolTypeCount(void *h, int type) { return type_count(M(h), type); }
EXPORT int MPLModelGetSymbolNrByName(void *h, const char *name) { return sym_find(M(h), name); }
EXPORT int MPLModelGetTypeNrBySymbolNameType(void *h, const char *name, int type)
{
    Symbol *s = SYM(M(h), sym_find(M(h), name));
    return s && s->type == type ? s->tablenr : 0;
}
EXPORT int MPLModelGetTableNrBySymbolTypeNr(void *h, int typenr, int type)
{
    Model *m = M(h);
    for (int i = 0, n = 0; m && i < m->nsym; i++)
        if (m->sym[i].type == type && ++n == typenr) return m->sym[i].tablenr;
    return 0;
}
static int sym_count(Model *m, Symbol *s);
EXPORT const char *MPLSymbolGetName(void *h, int nr) { Symbol *s = SYM(M(h), nr); return s ? ret(s->name) : ""; }
EXPORT const char *MPLSymbolGetDeclaration(void *h, int nr) { Symbol *s = SYM(M(h), nr); return s ? ret(s->decl) : ""; }
EXPORT int MPLSymbolGetType(void *h, int nr) { Symbol *s = SYM(M(h), nr); return s ? s->type : 0; }
EXPORT int MPLSymbolGetLineNumber(void *h, int nr) { Symbol *s = SYM(M(h), nr); return s ? s->line : 0; }
EXPORT int MPLSymbolGetElementCount(void *h, int nr) { Symbol *s = SYM(M(h), nr); return s ? sym_count(M(h), s) : 0; }
EXPORT int MPLSymbolGetTableTypeNr(void *h, int nr) { Symbol *s = SYM(M(h), nr); return s ? s->tablenr : 0; }
EXPORT int MPLSymbolGetNextSymbol(void *h, int type, int nr)
{
    Model *m = M(h);
    for (int i = nr < 0 ? 0 : nr; m && i < m->nsym; i++) if (m->sym[i].type == type) return i + 1;
    return 0;
}

/* ------------------------------------------------------------------ index sets */

static int ix_isnum(Index *x) { return x->type == 1 || x->type == 3; }

static void ix_clear(Index *x)
{
    for (int i = 0; i < x->n; i++) free(x->el[i].name);
    free(x->el);
    x->el = NULL;
    x->n = 0;
}
static void ix_push(Index *x, const char *name, int value)
{
    x->el = realloc(x->el, sizeof(Elem) * (size_t)(x->n + 1));
    x->el[x->n].name = dupstr(name);
    x->el[x->n].value = value;
    x->n++;
}
static int is_int(const char *s)
{
    char *end;
    if (!*s) return 0;
    strtol(s, &end, 10);
    return *end == 0;
}
/* Splits a value list "a, b,\n"c d"" (possibly in parentheses) into items; returns the count. */
static int split_list(const char *list, char ***items)
{
    char *s = dupstr(list), *p = trim(s);
    int n = 0;
    *items = NULL;
    size_t len = strlen(p);
    if (len >= 2 && ((p[0] == '(' && p[len - 1] == ')') || (p[0] == '[' && p[len - 1] == ']'))) {
        p[len - 1] = 0;
        p++;
    }
    while (*trim(p)) {
        p = trim(p);
        char item[512];
        size_t k = 0;
        if (*p == '"') {
            for (p++; *p && *p != '"'; p++) if (k < sizeof item - 1) item[k++] = *p;
            if (*p) p++;
            while (*p && *p != ',') p++;
        } else {
            for (; *p && *p != ','; p++) if (k < sizeof item - 1) item[k++] = *p;
        }
        item[k] = 0;
        if (*p == ',') p++;
        *items = realloc(*items, sizeof(char *) * (size_t)(n + 1));
        (*items)[n++] = dupstr(trim(item));
    }
    free(s);
    return n;
}
static void free_list(char **items, int n)
{
    for (int i = 0; i < n; i++) free(items[i]);
    free(items);
}
/* Sets the elements of x from a name list; number-typed sets take the items as integers. */
static void ix_from_list(Index *x, const char *list)
{
    char **items;
    int n = split_list(list, &items), allint = 1;
    for (int i = 0; i < n; i++) allint &= is_int(items[i]);
    if (x->type == 0) x->type = n > 0 && allint ? 3 : 4;
    ix_clear(x);
    if (x->ndom > 1) {
        /* over domains, each element takes one item per domain: "a,b" */
        for (int i = 0; i + x->ndom <= n; i += x->ndom) {
            char name[1024] = "";
            for (int d = 0; d < x->ndom; d++) {
                if (d) strncat(name, ",", sizeof name - strlen(name) - 1);
                strncat(name, items[i + d], sizeof name - strlen(name) - 1);
            }
            ix_push(x, name, x->n + 1);
        }
    } else {
        for (int i = 0; i < n; i++) ix_push(x, items[i], ix_isnum(x) ? atoi(items[i]) : i + 1);
    }
    free_list(items, n);
}
static void ix_range(Index *x, const char *prefix, int lo, int hi)
{
    char s[512];
    ix_clear(x);
    for (int v = lo; v <= hi; v++) {
        snprintf(s, sizeof s, "%s%d", safe(prefix), v);
        ix_push(x, s, prefix ? v - lo + 1 : v);
    }
}
static Index *ix_add(Model *m, const char *decl, int type, int *tablenr)
{
    int ndom, dom[MAXDIM];
    Symbol *s = sym_add(m, ST_INDEX, decl, &ndom, dom);
    if (!s) return NULL;
    s->ix = calloc(1, sizeof(Index));
    s->ix->type = type == 0 && ndom > 1 ? 5 : type;
    s->ix->ndom = ndom;
    memcpy(s->ix->dom, dom, sizeof dom);
    *tablenr = s->tablenr;
    return s->ix;
}
EXPORT int MPLModelAddIndexSetEx(void *h, const char *decl, const char *expr, const char *attr, int type)
{
    int nr, lo, hi;
    char dots[3];
    Index *x = ix_add(M(h), decl, type, &nr);
    (void)attr;
    if (!x) return 0;
    if (sscanf(safe(expr), " %d %2[.] %d", &lo, dots, &hi) == 3 && strcmp(dots, "..") == 0) {
        if (x->type == 0) x->type = 1;
        ix_range(x, NULL, lo, hi);
    } else if (expr && *expr) {
        ix_from_list(x, expr);
    }
    return nr;
}
EXPORT int MPLModelAddIndexNumRangeEx(void *h, const char *name, int lo, int hi, const char *attr, int type)
{
    int nr;
    Index *x = ix_add(M(h), name, type ? type : 1, &nr);
    (void)attr;
    if (x) ix_range(x, NULL, lo, hi);
    return x ? nr : 0;
}
EXPORT int MPLModelAddIndexNameRangeEx(void *h, const char *name, const char *prefix, int lo, int hi, const char *attr, int type)
{
    int nr;
    Index *x = ix_add(M(h), name, type ? type : 2, &nr);
    (void)attr;
    if (x) ix_range(x, prefix, lo, hi);
    return x ? nr : 0;
}
static void ix_numset(Index *x, const int *vals, int count)
{
    char s[32];
    ix_clear(x);
    for (int i = 0; i < count; i++) {
        snprintf(s, sizeof s, "%d", vals[i]);
        ix_push(x, s, ix_isnum(x) ? vals[i] : i + 1);
    }
}
EXPORT int MPLModelAddIndexNumSetEx(void *h, const char *decl, const int *vals, int count, const char *attr, int type)
{
    int nr;
    Index *x = ix_add(M(h), decl, type ? type : 3, &nr);
    (void)attr;
    if (x) ix_numset(x, vals, count);
    return x ? nr : 0;
}
/* A name list must hold exactly Count names. */
static int ix_nameset(Model *m, Index *x, const char *names, int count, const char *decl)
{
    char **items;
    int n = split_list(names, &items);
    free_list(items, n);
    if (n != count) {
        char msg[256];
        snprintf(msg, sizeof msg, "The name list holds %d names, not %d", n, count);
        set_error(m, RES_PARSERERROR, msg, "", decl, m->filename);
        return 0;
    }
    ix_from_list(x, names);
    return 1;
}
EXPORT int MPLModelAddIndexNameSetStrEx(void *h, const char *decl, const char *names, int count, const char *attr, int type)
{
    int nr;
    Model *m = M(h);
    Index *x = ix_add(m, decl, type ? type : 4, &nr);
    (void)attr;
    if (!x) return 0;
    if (!ix_nameset(m, x, names, count, decl)) {
        m->nsym--;
        return 0;
    }
    return nr;
}
EXPORT int MPLModelAddIndexAlias(void *h, const char *name, int aliasnr)
{
    Model *m = M(h);
    int nr;
    if (m && !IX(m, aliasnr)) {
        char msg[256];
        snprintf(msg, sizeof msg, "The alias index number %d does not exist", aliasnr);
        set_error(m, RES_PARSERERROR, msg, name, name, m->filename);
        return 0;
    }
    Index *x = ix_add(m, name, 0, &nr);
    if (!x) return 0;
    Index *a = IX(m, aliasnr);
    x->type = a->type;
    for (int i = 0; i < a->n; i++) ix_push(x, a->el[i].name, a->el[i].value);
    return nr;
}
EXPORT int MPLModelSetIndexNumRange(void *h, int nr, int lo, int hi)
{
    Index *x = IX(M(h), nr);
    if (x) ix_range(x, NULL, lo, hi);
    return x != NULL;
}
EXPORT int MPLModelSetIndexNumSet(void *h, int nr, const int *vals, int count)
{
    Index *x = IX(M(h), nr);
    if (x) ix_numset(x, vals, count);
    return x != NULL;
}
EXPORT int MPLModelSetIndexNameSetStr(void *h, int nr, const char *names, int count)
{
    Index *x = IX(M(h), nr);
    return x ? ix_nameset(M(h), x, names, count, "") : 0;
}

static Elem *EL(Model *m, int nr, int el) { Index *x = IX(m, nr); return x && el >= 1 && el <= x->n ? &x->el[el - 1] : NULL; }
static int ix_locate(Index *x, const char *name)
{
    for (int i = 0; x && name && i < x->n; i++) if (strcasecmp(x->el[i].name, name) == 0) return i + 1;
    return 0;
}
EXPORT const char *MPLIndexGetName(void *h, int nr) { Symbol *s = sym_table(M(h), ST_INDEX, nr); return s ? ret(s->name) : ""; }
EXPORT const char *MPLIndexGetDeclaration(void *h, int nr) { Symbol *s = sym_table(M(h), ST_INDEX, nr); return s ? ret(s->decl) : ""; }
EXPORT int MPLIndexGetType(void *h, int nr) { Index *x = IX(M(h), nr); return x ? x->type : 0; }
EXPORT int MPLIndexGetElementCount(void *h, int nr) { Index *x = IX(M(h), nr); return x ? x->n : 0; }
EXPORT int MPLIndexGetSubscrValByNameValue(void *h, int nr, const char *name)
{
    Index *x = IX(M(h), nr);
    int el = ix_locate(x, name);
    return el ? x->el[el - 1].value : NOTFOUND_VAL;
}
EXPORT int MPLIndexGetSubscrValByIntValue(void *h, int nr, int v)
{
    char s[32];
    snprintf(s, sizeof s, "%d", v);
    return MPLIndexGetSubscrValByNameValue(h, nr, s);
}
EXPORT int MPLIndexGetSubscrNrBySubscrVal(void *h, int nr, int val)
{
    Index *x = IX(M(h), nr);
    for (int i = 0; x && i < x->n; i++) if (x->el[i].value == val) return i + 1;
    return NOTFOUND_VAL;
}
EXPORT int MPLIndexElementGetSubscrVal(void *h, int nr, int el) { Elem *e = EL(M(h), nr, el); return e ? e->value : NOTFOUND_VAL; }
EXPORT int MPLIndexElementGetSubscrStrBuf(void *h, int nr, int el, char *buf, int len)
{
    Elem *e = EL(M(h), nr, el);
    return copybuf(e ? e->name : "", buf, len);
}
EXPORT int MPLIndexElementGetFullSubscrStrBuf(void *h, int nr, int el, char *buf, int len)
{
    Elem *e = EL(M(h), nr, el);
    char s[1100] = "";
    if (e) snprintf(s, sizeof s, "%s[%s]", MPLIndexGetName(h, nr), e->name);
    return copybuf(s, buf, len);
}
EXPORT int MPLIndexElementLocateSubscrStr(void *h, int nr, const char *name) { return ix_locate(IX(M(h), nr), name); }
EXPORT int MPLIndexDomainGetCount(void *h, int nr) { Index *x = IX(M(h), nr); return x ? x->ndom : 0; }
EXPORT int MPLIndexDomainGetIndexNr(void *h, int nr, int dim)
{
    Index *x = IX(M(h), nr);
    return x && dim >= 1 && dim <= x->ndom ? x->dom[dim - 1] : 0;
}
EXPORT int MPLIndexDomainLocateName(void *h, int nr, const char *name)
{
    Index *x = IX(M(h), nr);
    for (int d = 0; x && d < x->ndom; d++) if (strcasecmp(MPLIndexGetName(h, x->dom[d]), safe(name)) == 0) return d + 1;
    return 0;
}
/* An element of a set over domains names one element of each domain, as "a,b". */
static Elem *dom_elem(Model *m, int nr, int el, int dim)
{
    Index *x = IX(m, nr);
    Elem *e = EL(m, nr, el);
    if (!e || dim < 1 || dim > x->ndom) return NULL;
    char **items;
    int n = split_list(e->name, &items);
    Index *d = IX(m, x->dom[dim - 1]);
    int k = dim <= n ? ix_locate(d, items[dim - 1]) : 0;
    free_list(items, n);
    return k ? &d->el[k - 1] : NULL;
}
EXPORT int MPLIndexSubscrNrGetValue(void *h, int nr, int el, int dim)
{
    Elem *e = dom_elem(M(h), nr, el, dim);
    return e ? e->value : NOTFOUND_VAL;
}
EXPORT int MPLIndexSubscrNrGetValueStrBuf(void *h, int nr, int el, int dim, char *buf, int len)
{
    Elem *e = dom_elem(M(h), nr, el, dim);
    return copybuf(e ? e->name : "", buf, len);
}

/* ------------------------------------------------------------------ data constants, strings, macros */

static int parse_number(const char *s, double *v)
{
    char *end;
    s = safe(s);
    while (isspace((unsigned char)*s)) s++;
    if (!*s) return 0;
    *v = strtod(s, &end);
    while (isspace((unsigned char)*end)) end++;
    return *end == 0;
}
EXPORT int MPLModelAddDataConstant(void *h, const char *name, double v)
{
    Symbol *s = sym_add(M(h), ST_DATACONST, name, NULL, NULL);
    if (!s) return 0;
    s->value = v;
    return s->tablenr;
}
EXPORT int MPLModelAddDataConstantEx(void *h, const char *name, const char *expr, const char *attr)
{
    Model *m = M(h);
    double v = 0;
    (void)attr;
    char buf[8];
    snprintf(buf, sizeof buf, "%s", safe(expr));
    if (!parse_number(expr, &v)) v = 0;
    if (!*trim(buf) && m && CB(m, CB_REQDATA))
        v = ((ReqDataCB)CB(m, CB_REQDATA))(name, 0, CBARGS(m, CB_REQDATA));
    return MPLModelAddDataConstant(h, name, v);
}
EXPORT int MPLModelAddDataString(void *h, const char *name, const char *value)
{
    Symbol *s = sym_add(M(h), ST_DATASTRING, name, NULL, NULL);
    if (!s) return 0;
    setstr(&s->text, value);
    return s->tablenr;
}
EXPORT int MPLModelAddDataStringEx(void *h, const char *name, const char *expr, const char *attr)
{
    char buf[1024];
    snprintf(buf, sizeof buf, "%s", safe(expr));
    char *t = trim(buf);
    size_t n = strlen(t);
    (void)attr;
    if (n >= 2 && (t[0] == '"' || t[0] == '\'') && t[n - 1] == t[0]) { t[n - 1] = 0; t++; }
    return MPLModelAddDataString(h, name, t);
}
EXPORT const char *MPLDataConstantGetName(void *h, int nr) { Symbol *s = sym_table(M(h), ST_DATACONST, nr); return s ? ret(s->name) : ""; }
EXPORT double MPLDataConstantGetValue(void *h, int nr) { Symbol *s = sym_table(M(h), ST_DATACONST, nr); return s ? s->value : 0; }
EXPORT int MPLDataConstantSetValue(void *h, int nr, double v) { Symbol *s = sym_table(M(h), ST_DATACONST, nr); if (s) s->value = v; return s != NULL; }
EXPORT const char *MPLDataStringGetName(void *h, int nr) { Symbol *s = sym_table(M(h), ST_DATASTRING, nr); return s ? ret(s->name) : ""; }
EXPORT const char *MPLDataStringGetValueStr(void *h, int nr) { Symbol *s = sym_table(M(h), ST_DATASTRING, nr); return s ? ret(s->text) : ""; }
EXPORT int MPLDataStringSetValueStr(void *h, int nr, const char *v) { Symbol *s = sym_table(M(h), ST_DATASTRING, nr); if (s) setstr(&s->text, v); return s != NULL; }
EXPORT int MPLModelAddMacro(void *h, const char *name, const char *expr)
{
    Symbol *s = sym_add(M(h), ST_MACRO, name, NULL, NULL);
    if (!s) return 0;
    setstr(&s->text, expr);
    if (!parse_number(expr, &s->value)) s->value = 0;
    return s->tablenr;
}
EXPORT const char *MPLMacroGetName(void *h, int nr) { Symbol *s = sym_table(M(h), ST_MACRO, nr); return s ? ret(s->name) : ""; }
EXPORT int MPLMacroGetElementCount(void *h, int nr) { return sym_table(M(h), ST_MACRO, nr) ? 1 : 0; }
EXPORT double MPLMacroGetValue(void *h, int nr) { Symbol *s = sym_table(M(h), ST_MACRO, nr); return s ? s->value : 0; }

/* ------------------------------------------------------------------ vectors */

/* All subscript combinations of the domains, last index fastest. */
static Vect *vect_new(Model *m, int ndom, const int *dom, int dense)
{
    Vect *v = calloc(1, sizeof(Vect));
    v->ndom = ndom;
    memcpy(v->dom, dom, sizeof(int) * (size_t)ndom);
    if (!dense) return v;
    int n = 1, cnt[MAXDIM], cur[MAXDIM];
    for (int d = 0; d < ndom; d++) { cnt[d] = IX(m, dom[d])->n; n *= cnt[d]; cur[d] = 1; }
    v->n = n;
    v->sub = calloc((size_t)(n * ndom + 1), sizeof(int));
    v->val = calloc((size_t)n + 1, sizeof(double));
    for (int p = 0; p < n; p++) {
        memcpy(v->sub + p * ndom, cur, sizeof(int) * (size_t)ndom);
        for (int d = ndom - 1; d >= 0; d--) { if (++cur[d] <= cnt[d]) break; cur[d] = 1; }
    }
    return v;
}
static void vect_push(Vect *v, const int *sub, double val)
{
    v->sub = realloc(v->sub, sizeof(int) * (size_t)((v->n + 1) * v->ndom + 1));
    v->val = realloc(v->val, sizeof(double) * (size_t)(v->n + 1));
    memcpy(v->sub + v->n * v->ndom, sub, sizeof(int) * (size_t)v->ndom);
    v->val[v->n++] = val;
}
/* Subscript values to element numbers; false where one does not exist. */
static int subs_to_nrs(Model *m, Vect *v, const int *vals, int *nrs)
{
    for (int d = 0; d < v->ndom; d++) {
        nrs[d] = MPLIndexGetSubscrNrBySubscrVal(m, v->dom[d], vals[d]);
        if (nrs[d] <= 0) return 0;
    }
    return 1;
}
static Symbol *datavect_add(Model *m, const char *decl, int type, int sparse)
{
    int ndom, dom[MAXDIM];
    Symbol *s = sym_add(m, ST_DATAVECT, decl, &ndom, dom);
    if (!s) return NULL;
    s->vec = vect_new(m, ndom, dom, !sparse);
    s->vec->sparse = sparse;
    s->datatype = type ? type : sparse ? 2 : 1;
    return s;
}
static int sparse_fill(Model *m, Symbol *s, const int *subs, const double *vals, int count)
{
    int nrs[MAXDIM];
    for (int i = 0; i < count; i++) {
        if (!subs_to_nrs(m, s->vec, subs + i * s->vec->ndom, nrs)) {
            set_error(m, RES_PARSERERROR, "A subscript value does not exist in its index", s->name, s->decl, m->filename);
            m->nsym--;
            return 0;
        }
        vect_push(s->vec, nrs, vals[i]);
    }
    return s->tablenr;
}
EXPORT int MPLModelAddDataVectorDenseEx(void *h, const char *decl, const double *vals, int count, const char *attr, int type)
{
    Symbol *s = datavect_add(M(h), decl, type, 0);
    (void)attr;
    if (!s) return 0;
    for (int i = 0; i < count && i < s->vec->n; i++) s->vec->val[i] = vals[i];
    return s->tablenr;
}
EXPORT int MPLModelAddDataVectorSparseEx(void *h, const char *decl, const int *subs, const double *vals, int count, const char *attr, int type)
{
    Symbol *s = datavect_add(M(h), decl, type, 1);
    (void)attr;
    return s ? sparse_fill(M(h), s, subs, vals, count) : 0;
}
EXPORT int MPLModelAddDataVectorEx(void *h, const char *decl, const char *expr, const char *attr, int type)
{
    char buf[8];
    snprintf(buf, sizeof buf, "%s", safe(expr));
    int sparse = *trim(buf) == '[';
    Symbol *s = datavect_add(M(h), decl, type, sparse);
    (void)attr;
    if (!s) return 0;
    char **items;
    int n = split_list(expr, &items), nd = s->vec->ndom, ok = s->tablenr;
    if (sparse) {
        int cnt = n / (nd + 1), *subs = calloc((size_t)(cnt * nd + 1), sizeof(int));
        double *vals = calloc((size_t)cnt + 1, sizeof(double));
        for (int i = 0; i < cnt; i++) {
            for (int d = 0; d < nd; d++) subs[i * nd + d] = atoi(items[i * (nd + 1) + d]);
            vals[i] = atof(items[i * (nd + 1) + nd]);
        }
        ok = sparse_fill(M(h), s, subs, vals, cnt);
        free(subs);
        free(vals);
    } else {
        for (int i = 0; i < n && i < s->vec->n; i++) s->vec->val[i] = atof(items[i]);
    }
    free_list(items, n);
    return ok;
}

/* A cursor over one vector: its own position and subscript limits. */
typedef struct Cursor Cursor;
typedef struct { int dummy; Cursor *c; } Subscr;
struct Cursor {
    Model *m;
    int type, tablenr;
    int pos;                              /* 0-based, -1 before the first */
    int lo[MAXDIM], hi[MAXDIM], set[MAXDIM];
    Subscr subscr;                        /* not first, so its handle differs from the cursor's */
};

static Symbol *cur_sym(Cursor *c) { return sym_table(c->m, c->type, c->tablenr); }
static Vect *cur_vec(Cursor *c) { Symbol *s = c ? cur_sym(c) : NULL; return s ? s->vec : NULL; }
static Cursor *CUR(void *h) { Cursor *c = valid(h, K_VECTOR); return c && cur_vec(c) ? c : NULL; }
static int *cur_sub(Cursor *c, int p) { Vect *v = cur_vec(c); return v->sub + p * v->ndom; }
static int cur_inlimits(Cursor *c, int p)
{
    Vect *v = cur_vec(c);
    for (int d = 0; d < v->ndom; d++) {
        int k = cur_sub(c, p)[d];
        if ((c->lo[d] && k < c->lo[d]) || (c->hi[d] && k > c->hi[d])) return 0;
    }
    return 1;
}

static void *cursor_new(void *h, int type, int nr)
{
    Model *m = M(h);
    Symbol *s = sym_table(m, type, nr);
    if (!s || !s->vec) return NULL;
    Cursor *c = calloc(1, sizeof(Cursor));
    c->m = m;
    c->type = type;
    c->tablenr = nr;
    c->pos = -1;
    c->subscr.c = c;
    reg(&c->subscr, K_SUBSCR);
    return reg(c, K_VECTOR);
}
/* Freeing only forgets the handle: finalizers call it from another thread. */
static int cursor_free(void *h)
{
    Cursor *c = valid(h, K_VECTOR);
    if (!c) return 0;
    unreg(&c->subscr);
    unreg(c);
    return 1;
}
EXPORT void *MPLDataVectorGetHandle(void *h, int nr) { return cursor_new(h, ST_DATAVECT, nr); }
EXPORT void *MPLVarVectorGetHandle(void *h, int nr) { return cursor_new(h, ST_VARVECT, nr); }
EXPORT void *MPLConVectorGetHandle(void *h, int nr) { return cursor_new(h, ST_CONVECT, nr); }
EXPORT int MPLDataVectorFreeHandle(void *h) { return cursor_free(h); }
EXPORT int MPLVarVectorFreeHandle(void *h) { return cursor_free(h); }
EXPORT int MPLConVectorFreeHandle(void *h) { return cursor_free(h); }

EXPORT const char *MPLVectorGetName(void *h) { Cursor *c = CUR(h); return c ? ret(cur_sym(c)->name) : ""; }
EXPORT const char *MPLVectorGetDeclaration(void *h) { Cursor *c = CUR(h); return c ? ret(cur_sym(c)->decl) : ""; }
EXPORT int MPLVectorGetElementCount(void *h) { Cursor *c = CUR(h); return c ? cur_vec(c)->n : 0; }
EXPORT int MPLVectorGetBaseNr(void *h) { Cursor *c = CUR(h); return c ? cur_vec(c)->base : 0; }
EXPORT int MPLVectorGetPosition(void *h) { Cursor *c = CUR(h); return c ? c->pos + 1 : 0; }
EXPORT int MPLVectorSetPosition(void *h, int pos)
{
    Cursor *c = CUR(h);
    if (!c || pos < 1 || pos > cur_vec(c)->n) return 0;
    c->pos = pos - 1;
    return 1;
}
static int cur_move(Cursor *c, int from)
{
    for (int p = from; c && p < cur_vec(c)->n; p++) if (cur_inlimits(c, p)) { c->pos = p; return 1; }
    return 0;
}
EXPORT int MPLVectorMoveFirstPos(void *h) { return cur_move(CUR(h), 0); }
EXPORT int MPLVectorMoveNextPos(void *h) { Cursor *c = CUR(h); return c ? cur_move(c, c->pos + 1) : 0; }
EXPORT int MPLVectorMoveSubscrPos(void *h)
{
    Cursor *c = CUR(h);
    Vect *v = cur_vec(c);
    for (int p = 0; v && p < v->n; p++)
        if (memcmp(cur_sub(c, p), c->set, sizeof(int) * (size_t)v->ndom) == 0) { c->pos = p; return 1; }
    return 0;
}
EXPORT int MPLVectorGetSubscriptCount(void *h) { Cursor *c = CUR(h); return c ? cur_vec(c)->ndom : 0; }
EXPORT int MPLVectorDomainGetCount(void *h) { return MPLVectorGetSubscriptCount(h); }
EXPORT int MPLVectorDomainGetIndexNr(void *h, int dim)
{
    Cursor *c = CUR(h);
    return c && dim >= 1 && dim <= cur_vec(c)->ndom ? cur_vec(c)->dom[dim - 1] : 0;
}
EXPORT int MPLVectorDomainLocateName(void *h, const char *name)
{
    Cursor *c = CUR(h);
    for (int d = 0; c && d < cur_vec(c)->ndom; d++)
        if (strcasecmp(MPLIndexGetName(c->m, cur_vec(c)->dom[d]), safe(name)) == 0) return d + 1;
    return 0;
}
EXPORT int MPLVectorGetSubscriptByName(void *h, const char *name) { return MPLVectorDomainLocateName(h, name); }
EXPORT int MPLVectorSetSubscrNr(void *h, int dim, int nr)
{
    Cursor *c = CUR(h);
    if (!c || dim < 1 || dim > cur_vec(c)->ndom) return 0;
    c->set[dim - 1] = nr;
    return 1;
}
EXPORT int MPLVectorSetSubscrVal(void *h, int dim, int val)
{
    Cursor *c = CUR(h);
    int nr = c && dim >= 1 && dim <= cur_vec(c)->ndom ? MPLIndexGetSubscrNrBySubscrVal(c->m, cur_vec(c)->dom[dim - 1], val) : 0;
    return nr > 0 && MPLVectorSetSubscrNr(h, dim, nr);
}
static int cur_at(Cursor *c) { return c && c->pos >= 0 && c->pos < cur_vec(c)->n; }
EXPORT double MPLDataVectorGetValue(void *h) { Cursor *c = CUR(h); return cur_at(c) && c->type == ST_DATAVECT ? cur_vec(c)->val[c->pos] : 0; }
EXPORT double MPLDataVectorPosGetValue(void *h, int pos)
{
    Cursor *c = CUR(h);
    return c && c->type == ST_DATAVECT && pos >= 1 && pos <= cur_vec(c)->n ? cur_vec(c)->val[pos - 1] : 0;
}
EXPORT int MPLDataVectorGetType(void *h) { Cursor *c = CUR(h); return c ? cur_sym(c)->datatype : 0; }
EXPORT int MPLDataVectorGetNonzeroCountTol(void *h, double tol)
{
    Cursor *c = CUR(h);
    int n = 0;
    for (int p = 0; c && c->type == ST_DATAVECT && p < cur_vec(c)->n; p++) n += fabs(cur_vec(c)->val[p]) > tol;
    return n;
}
EXPORT int MPLDataVectorGetNonzeroCount(void *h) { return MPLDataVectorGetNonzeroCountTol(h, 0); }

/* Subscript view of a cursor; dimensions are numbered from 1. */
static Cursor *SC(void *h, int dim)
{
    Subscr *s = valid(h, K_SUBSCR);
    Cursor *c = s ? CUR(s->c) : NULL;
    return c && dim >= 1 && dim <= cur_vec(c)->ndom ? c : NULL;
}
static Index *sc_index(Cursor *c, int dim) { return IX(c->m, cur_vec(c)->dom[dim - 1]); }
EXPORT void *MPLSubscriptGetHandle(void *h) { Cursor *c = CUR(h); return c ? &c->subscr : NULL; }
EXPORT int MPLSubscriptGetNr(void *h, int dim) { Cursor *c = SC(h, dim); return c && cur_at(c) ? cur_sub(c, c->pos)[dim - 1] : 0; }
EXPORT int MPLSubscriptGetValue(void *h, int dim)
{
    Cursor *c = SC(h, dim);
    int nr = MPLSubscriptGetNr(h, dim);
    return nr > 0 ? sc_index(c, dim)->el[nr - 1].value : NOTFOUND_VAL;
}
EXPORT int MPLSubscriptGetValueStrBuf(void *h, int dim, char *buf, int len)
{
    Cursor *c = SC(h, dim);
    int nr = MPLSubscriptGetNr(h, dim);
    return copybuf(nr > 0 ? sc_index(c, dim)->el[nr - 1].name : "", buf, len);
}
EXPORT int MPLSubscriptGetLoNr(void *h, int dim) { Cursor *c = SC(h, dim); return c ? (c->lo[dim - 1] ? c->lo[dim - 1] : 1) : 0; }
EXPORT int MPLSubscriptGetHiNr(void *h, int dim) { Cursor *c = SC(h, dim); return c ? (c->hi[dim - 1] ? c->hi[dim - 1] : sc_index(c, dim)->n) : 0; }
EXPORT int MPLSubscriptSetLoNr(void *h, int dim, int nr) { Cursor *c = SC(h, dim); if (c) c->lo[dim - 1] = nr; return c != NULL; }
EXPORT int MPLSubscriptSetHiNr(void *h, int dim, int nr) { Cursor *c = SC(h, dim); if (c) c->hi[dim - 1] = nr; return c != NULL; }
static int sc_value(Cursor *c, int dim, int nr) { Index *x = c ? sc_index(c, dim) : NULL; return x && nr >= 1 && nr <= x->n ? x->el[nr - 1].value : NOTFOUND_VAL; }
EXPORT int MPLSubscriptGetLoValue(void *h, int dim) { return sc_value(SC(h, dim), dim, MPLSubscriptGetLoNr(h, dim)); }
EXPORT int MPLSubscriptGetHiValue(void *h, int dim) { return sc_value(SC(h, dim), dim, MPLSubscriptGetHiNr(h, dim)); }
EXPORT int MPLSubscriptSetLoValue(void *h, int dim, int val)
{
    Cursor *c = SC(h, dim);
    int nr = c ? MPLIndexGetSubscrNrBySubscrVal(c->m, cur_vec(c)->dom[dim - 1], val) : 0;
    return nr > 0 && MPLSubscriptSetLoNr(h, dim, nr);
}
EXPORT int MPLSubscriptSetHiValue(void *h, int dim, int val)
{
    Cursor *c = SC(h, dim);
    int nr = c ? MPLIndexGetSubscrNrBySubscrVal(c->m, cur_vec(c)->dom[dim - 1], val) : 0;
    return nr > 0 && MPLSubscriptSetHiNr(h, dim, nr);
}

/* ------------------------------------------------------------------ columns, rows and matrix */

static double bound(double v) { return v >= INF_LIMIT ? NOBOUND : v <= -INF_LIMIT ? -NOBOUND : v; }

static int col_add(Model *m, const char *name)
{
    m->col = realloc(m->col, sizeof(Col) * (size_t)(m->ncol + 1));
    Col *c = &m->col[m->ncol++];
    memset(c, 0, sizeof *c);
    c->name = dupstr(name);
    c->up = NOBOUND;
    c->used = 1;
    return m->ncol;
}
static int row_add(Model *m, const char *name)
{
    m->row = realloc(m->row, sizeof(Row) * (size_t)(m->nrow + 1));
    Row *r = &m->row[m->nrow++];
    memset(r, 0, sizeof *r);
    r->name = dupstr(name);
    r->lo = -NOBOUND;
    r->up = NOBOUND;
    r->used = 1;
    return m->nrow;
}
static void col_type(Col *c, int type)
{
    c->integer = type == 2;
    c->binary = type == 3;
    c->isfree = type == 4;
    if (c->binary) c->up = 1;
    if (c->isfree) c->lo = -NOBOUND;
}
/* Element names of a vector position, as "x[a,1]". */
static void pos_name(Model *m, Symbol *s, Vect *v, int p, char *out, size_t len)
{
    size_t k = (size_t)snprintf(out, len, "%s[", s->name);
    for (int d = 0; d < v->ndom && k < len; d++)
        k += (size_t)snprintf(out + k, len - k, "%s%s", d ? "," : "", IX(m, v->dom[d])->el[v->sub[p * v->ndom + d] - 1].name);
    if (k < len - 1) strcat(out, "]");
}
static Symbol *vector_add(Model *m, int type, const char *decl)
{
    int ndom, dom[MAXDIM];
    Symbol *s = sym_add(m, type, decl, &ndom, dom);
    if (!s) return NULL;
    s->vec = vect_new(m, ndom, dom, 1);
    s->vec->base = type == ST_VARVECT ? m->ncol : m->nrow;
    for (int p = 0; p < s->vec->n; p++) {
        char name[1024];
        pos_name(m, s, s->vec, p, name, sizeof name);
        if (type == ST_VARVECT) col_add(m, name); else row_add(m, name);
    }
    return s;
}
EXPORT int MPLModelAddPlainVariableEx(void *h, const char *name, const char *attr, int type)
{
    Model *m = M(h);
    Symbol *s = sym_add(m, ST_PLAINVAR, name, NULL, NULL);
    (void)attr;
    if (!s) return 0;
    s->tablenr = col_add(m, s->name);
    col_type(&m->col[s->tablenr - 1], type);
    return s->tablenr;
}
EXPORT int MPLModelAddVariableVectorEx(void *h, const char *decl, const char *attr, int type)
{
    Model *m = M(h);
    Symbol *s = vector_add(m, ST_VARVECT, decl);
    (void)attr;
    for (int p = 0; s && p < s->vec->n; p++) col_type(&m->col[s->vec->base + p], type);
    return s ? s->tablenr : 0;
}
EXPORT int MPLModelAddPlainConstraintEx(void *h, const char *name, const char *expr, const char *attr)
{
    Model *m = M(h);
    Symbol *s = sym_add(m, ST_PLAINCON, name, NULL, NULL);
    (void)attr;
    if (!s) return 0;
    setstr(&s->text, expr);
    s->tablenr = row_add(m, s->name);
    return s->tablenr;
}
EXPORT int MPLModelAddConstraintVectorEx(void *h, const char *decl, const char *expr, const char *attr)
{
    Symbol *s = vector_add(M(h), ST_CONVECT, decl);
    (void)attr;
    if (s) setstr(&s->text, expr);
    return s ? s->tablenr : 0;
}
EXPORT int MPLModelAddObjective(void *h, const char *name, int sense, const char *expr)
{
    Model *m = M(h);
    Symbol *s = sym_add(m, ST_OBJECTIVE, name, NULL, NULL);
    if (!s) return 0;
    setstr(&s->text, expr);
    setstr(&m->objname, s->name);
    m->maximize = sense == 2;
    return s->tablenr;
}
EXPORT int MPLMatrixAddConstraints(void *h, int count)
{
    Model *m = M(h);
    char name[32];
    if (!m || count <= 0) return 0;
    int first = m->nrow + 1;
    for (int i = 0; i < count; i++) {
        snprintf(name, sizeof name, "R%d", m->nrow + 1);
        row_add(m, name);
    }
    return first;
}

static int sym_count(Model *m, Symbol *s)
{
    (void)m;
    return s->ix ? s->ix->n : s->vec ? s->vec->n : 1;
}

/* A row's bounds as its type and right-hand side make them; with no type, its own bounds. */
static void row_bounds(Row *r, double *lo, double *up)
{
    *lo = r->lo;
    *up = r->up;
    if (r->type == 1) *up = r->rhs;
    else if (r->type == 2) *lo = r->rhs;
    else if (r->type == 3) *lo = *up = r->rhs;
    else if (r->type == 4) { *lo = r->rhs; *up = r->rhs + fabs(r->range); }
}
static int row_feasible(Row *r)
{
    double lo, up;
    row_bounds(r, &lo, &up);
    return r->act >= lo - 1e-6 && r->act <= up + 1e-6;
}

static Col *COL(void *h, int nr) { Model *m = M(h); return m && nr >= 1 && nr <= m->ncol ? &m->col[nr - 1] : NULL; }
static Row *ROW(void *h, int nr) { Model *m = M(h); return m && nr >= 1 && nr <= m->nrow ? &m->row[nr - 1] : NULL; }

#define COL_GET(fn, type, expr) EXPORT type fn(void *h, int nr) { Col *c = COL(h, nr); return c ? (expr) : 0; }
#define COL_SET(fn, type, stmt) EXPORT int fn(void *h, int nr, type v) { Col *c = COL(h, nr); if (c) { stmt; } return c != NULL; }
#define ROW_GET(fn, type, expr) EXPORT type fn(void *h, int nr) { Row *r = ROW(h, nr); return r ? (expr) : 0; }
#define ROW_SET(fn, type, stmt) EXPORT int fn(void *h, int nr, type v) { Row *r = ROW(h, nr); if (r) { stmt; } return r != NULL; }

EXPORT const char *MPLVariableGetName(void *h, int nr) { Col *c = COL(h, nr); return c ? ret(c->name) : ""; }
EXPORT int MPLVariableGetNameBuf(void *h, int nr, char *buf, int len) { Col *c = COL(h, nr); return copybuf(c ? c->name : "", buf, len); }
COL_SET(MPLVariableSetName, const char *, setstr(&c->name, v))
EXPORT int MPLVariableLocateName(void *h, const char *name)
{
    Model *m = M(h);
    for (int i = 0; m && name && i < m->ncol; i++) if (strcasecmp(m->col[i].name, name) == 0) return i + 1;
    return 0;
}
EXPORT int MPLPlainVariableLocateName(void *h, const char *name) { return MPLModelGetTypeNrBySymbolNameType(h, name, ST_PLAINVAR); }
COL_GET(MPLVariableGetSolverColNr, int, nr)
COL_GET(MPLVariableIsUsed, int, c->used)
COL_GET(MPLVariableIsInteger, int, c->integer)
COL_GET(MPLVariableIsBinary, int, c->binary)
COL_GET(MPLVariableIsFree, int, c->isfree)
COL_GET(MPLVariableIsSemiCont, int, c->semicont)
COL_GET(MPLVariableIsSOS, int, c->sos)
COL_GET(MPLVariableIsNonlinear, int, c->nonlin)
COL_GET(MPLVariableIsFeasible, int, c->act >= c->lo - 1e-6 && c->act <= c->up + 1e-6)
COL_SET(MPLVariableSetUsed, int, c->used = v != 0)
COL_SET(MPLVariableSetInteger, int, c->integer = v != 0)
COL_SET(MPLVariableSetBinary, int, c->binary = v != 0)
COL_SET(MPLVariableSetFree, int, c->isfree = v != 0; if (v) c->lo = -NOBOUND)
COL_SET(MPLVariableSetSemiCont, int, c->semicont = v != 0)
COL_SET(MPLVariableSetSOS, int, c->sos = v != 0)
COL_SET(MPLVariableSetNonlinear, int, c->nonlin = v != 0)
COL_GET(MPLVariableGetObjectCoeff, double, c->obj)
COL_GET(MPLVariableGetLowerBound, double, c->lo)
COL_GET(MPLVariableGetUpperBound, double, c->up)
COL_GET(MPLVariableGetInitValue, double, c->init)
COL_GET(MPLVariableGetPriorityValue, int, c->prio)
COL_GET(MPLVariableGetStageNr, int, c->stage)
COL_GET(MPLVariableGetActivity, double, c->act)
COL_GET(MPLVariableGetReducedCost, double, c->rc)
COL_GET(MPLVariableGetObjLoRange, double, c->objlo)
COL_GET(MPLVariableGetObjUpRange, double, c->objup)
COL_SET(MPLVariableSetObjectCoeff, double, c->obj = v)
COL_SET(MPLVariableSetLowerBound, double, c->lo = bound(v))
COL_SET(MPLVariableSetUpperBound, double, c->up = bound(v))
COL_SET(MPLVariableSetInitValue, double, c->init = v)
COL_SET(MPLVariableSetPriorityValue, int, c->prio = v)
COL_SET(MPLVariableSetStageNr, int, c->stage = v)
COL_SET(MPLVariableSetActivity, double, c->act = v)
COL_SET(MPLVariableSetReducedCost, double, c->rc = v)
COL_SET(MPLVariableSetObjLoRange, double, c->objlo = v)
COL_SET(MPLVariableSetObjUpRange, double, c->objup = v)

EXPORT const char *MPLConstraintGetName(void *h, int nr) { Row *r = ROW(h, nr); return r ? ret(r->name) : ""; }
EXPORT int MPLConstraintGetNameBuf(void *h, int nr, char *buf, int len) { Row *r = ROW(h, nr); return copybuf(r ? r->name : "", buf, len); }
ROW_SET(MPLConstraintSetName, const char *, setstr(&r->name, v))
EXPORT int MPLConstraintLocateName(void *h, const char *name)
{
    Model *m = M(h);
    for (int i = 0; m && name && i < m->nrow; i++) if (strcasecmp(m->row[i].name, name) == 0) return i + 1;
    return 0;
}
EXPORT int MPLPlainConstraintLocateName(void *h, const char *name) { return MPLModelGetTypeNrBySymbolNameType(h, name, ST_PLAINCON); }
ROW_GET(MPLConstraintGetSolverRowNr, int, nr)
ROW_GET(MPLConstraintGetType, int, r->type)
ROW_GET(MPLConstraintIsUsed, int, r->used)
ROW_GET(MPLConstraintIsNonlinear, int, r->nonlin)
ROW_GET(MPLConstraintIsFeasible, int, row_feasible(r))
ROW_SET(MPLConstraintSetType, int, r->type = v)
ROW_SET(MPLConstraintSetUsed, int, r->used = v != 0)
ROW_SET(MPLConstraintSetNonlinear, int, r->nonlin = v != 0)
ROW_GET(MPLConstraintGetRHSValue, double, r->rhs)
ROW_GET(MPLConstraintGetRangeValue, double, r->range)
ROW_GET(MPLConstraintGetLowerBound, double, r->lo)
ROW_GET(MPLConstraintGetUpperBound, double, r->up)
ROW_GET(MPLConstraintGetStageNr, int, r->stage)
ROW_GET(MPLConstraintGetActivity, double, r->act)
ROW_GET(MPLConstraintGetSlackValue, double, r->slack)
ROW_GET(MPLConstraintGetShadowPrice, double, r->shadow)
ROW_GET(MPLConstraintGetRHSLowerRange, double, r->rhslo)
ROW_GET(MPLConstraintGetRHSUpperRange, double, r->rhsup)
ROW_SET(MPLConstraintSetRHSValue, double, r->rhs = v)
ROW_SET(MPLConstraintSetRangeValue, double, r->range = v)
ROW_SET(MPLConstraintSetLowerBound, double, r->lo = bound(v))
ROW_SET(MPLConstraintSetUpperBound, double, r->up = bound(v))
ROW_SET(MPLConstraintSetStageNr, int, r->stage = v)
ROW_SET(MPLConstraintSetActivity, double, r->act = v)
ROW_SET(MPLConstraintSetSlackValue, double, r->slack = v)
ROW_SET(MPLConstraintSetShadowPrice, double, r->shadow = v)
ROW_SET(MPLConstraintSetRHSLowerRange, double, r->rhslo = v)
ROW_SET(MPLConstraintSetRHSUpperRange, double, r->rhsup = v)

/* Variable and constraint vector cursors: the variable or constraint at the current position,
   and bulk setters over every position within the limits. */
EXPORT int MPLVarVectorGetVariableNr(void *h) { Cursor *c = CUR(h); return cur_at(c) && c->type == ST_VARVECT ? cur_vec(c)->base + c->pos + 1 : 0; }
EXPORT int MPLConVectorGetConstraintNr(void *h) { Cursor *c = CUR(h); return cur_at(c) && c->type == ST_CONVECT ? cur_vec(c)->base + c->pos + 1 : 0; }
static int vec_nonzeros(void *h, int type, double tol)
{
    Cursor *c = CUR(h);
    int n = 0;
    for (int p = 0; c && c->type == type && p < cur_vec(c)->n; p++) {
        int nr = cur_vec(c)->base + p;
        n += fabs(type == ST_VARVECT ? c->m->col[nr].act : c->m->row[nr].act) > tol;
    }
    return n;
}
EXPORT int MPLVarVectorGetNonzeroCountTol(void *h, double tol) { return vec_nonzeros(h, ST_VARVECT, tol); }
EXPORT int MPLVarVectorGetNonzeroCount(void *h) { return vec_nonzeros(h, ST_VARVECT, 0); }
EXPORT int MPLConVectorGetNonzeroCountTol(void *h, double tol) { return vec_nonzeros(h, ST_CONVECT, tol); }
EXPORT int MPLConVectorGetNonzeroCount(void *h) { return vec_nonzeros(h, ST_CONVECT, 0); }
#define VEC_SET(fn, kind, vtype, stmt) EXPORT int fn(void *h, vtype v) \
    { Cursor *c = CUR(h); if (!c || c->type != kind) return 0; \
      for (int p = 0; p < cur_vec(c)->n; p++) if (cur_inlimits(c, p)) { int nr = cur_vec(c)->base + p + 1; stmt; } \
      return 1; }
VEC_SET(MPLVarVectorSetObjectCoeff, ST_VARVECT, double, MPLVariableSetObjectCoeff(c->m, nr, v))
VEC_SET(MPLVarVectorSetLowerBound, ST_VARVECT, double, MPLVariableSetLowerBound(c->m, nr, v))
VEC_SET(MPLVarVectorSetUpperBound, ST_VARVECT, double, MPLVariableSetUpperBound(c->m, nr, v))
VEC_SET(MPLVarVectorSetInitValue, ST_VARVECT, double, MPLVariableSetInitValue(c->m, nr, v))
VEC_SET(MPLVarVectorSetPriorityValue, ST_VARVECT, int, MPLVariableSetPriorityValue(c->m, nr, v))
VEC_SET(MPLVarVectorSetStageNr, ST_VARVECT, int, MPLVariableSetStageNr(c->m, nr, v))
VEC_SET(MPLConVectorSetRHSValue, ST_CONVECT, double, MPLConstraintSetRHSValue(c->m, nr, v))
VEC_SET(MPLConVectorSetRangeValue, ST_CONVECT, double, MPLConstraintSetRangeValue(c->m, nr, v))
VEC_SET(MPLConVectorSetLowerBound, ST_CONVECT, double, MPLConstraintSetLowerBound(c->m, nr, v))
VEC_SET(MPLConVectorSetUpperBound, ST_CONVECT, double, MPLConstraintSetUpperBound(c->m, nr, v))
VEC_SET(MPLConVectorSetStageNr, ST_CONVECT, int, MPLConstraintSetStageNr(c->m, nr, v))

static Nz *nz_find(Model *m, int row, int col)
{
    for (int i = 0; i < m->nnz; i++) if (m->nz[i].row == row && m->nz[i].col == col) return &m->nz[i];
    return NULL;
}
EXPORT int MPLMatrixSetNonzeroValue(void *h, int row, int col, double v)
{
    Model *m = M(h);
    if (!ROW(h, row) || !COL(h, col)) return 0;
    Nz *z = nz_find(m, row, col);
    if (v == 0) { if (z) *z = m->nz[--m->nnz]; return 1; }
    if (!z) {
        m->nz = realloc(m->nz, sizeof(Nz) * (size_t)(m->nnz + 1));
        z = &m->nz[m->nnz++];
        z->row = row;
        z->col = col;
    }
    z->val = v;
    return 1;
}
EXPORT double MPLMatrixGetNonzeroValue(void *h, int row, int col)
{
    Model *m = M(h);
    Nz *z = m ? nz_find(m, row, col) : NULL;
    return z ? z->val : 0;
}
EXPORT int MPLMatrixGetNonzeroCount(void *h) { Model *m = M(h); return m ? m->nnz : 0; }
EXPORT int MPLMatrixGetVariableCount(void *h) { Model *m = M(h); return m ? m->ncol : 0; }
EXPORT int MPLMatrixGetConstraintCount(void *h) { Model *m = M(h); return m ? m->nrow : 0; }
EXPORT double MPLMatrixGetDensity(void *h)
{
    Model *m = M(h);
    return m && m->nrow && m->ncol ? (double)m->nnz / ((double)m->nrow * m->ncol) : 0;
}
#define COL_COUNT(fn, cond) EXPORT int fn(void *h) \
    { Model *m = M(h); int n = 0; for (int i = 0; m && i < m->ncol; i++) { Col *c = &m->col[i]; n += (cond) != 0; } return n; }
#define ROW_COUNT(fn, cond) EXPORT int fn(void *h) \
    { Model *m = M(h); int n = 0; for (int i = 0; m && i < m->nrow; i++) { Row *r = &m->row[i]; n += (cond) != 0; } return n; }
COL_COUNT(MPLMatrixGetVarUsedCount, c->used)
COL_COUNT(MPLMatrixGetVarObjectCount, c->obj != 0)
COL_COUNT(MPLMatrixGetVarLowerCount, c->lo != 0 && c->lo > -NOBOUND)
COL_COUNT(MPLMatrixGetVarUpperCount, c->up < NOBOUND)
COL_COUNT(MPLMatrixGetVarInitCount, c->init != 0)
COL_COUNT(MPLMatrixGetVarPriorityCount, c->prio)
COL_COUNT(MPLMatrixGetVarIntegerCount, c->integer)
COL_COUNT(MPLMatrixGetVarBinaryCount, c->binary)
COL_COUNT(MPLMatrixGetVarFreeCount, c->isfree)
COL_COUNT(MPLMatrixGetVarSemiContCount, c->semicont)
COL_COUNT(MPLMatrixGetVarSosCount, c->sos)
COL_COUNT(MPLMatrixGetVarStageCount, c->stage)
COL_COUNT(MPLMatrixGetVarNonlinearCount, c->nonlin)
ROW_COUNT(MPLMatrixGetConUsedCount, r->used)
ROW_COUNT(MPLMatrixGetConRHSCount, r->rhs != 0)
ROW_COUNT(MPLMatrixGetConRangeCount, r->type == 4 || r->range != 0)
ROW_COUNT(MPLMatrixGetConLessThanCount, r->type == 1)
ROW_COUNT(MPLMatrixGetConGreaterThanCount, r->type == 2)
ROW_COUNT(MPLMatrixGetConEqualCount, r->type == 3)
ROW_COUNT(MPLMatrixGetConStageCount, r->stage)
ROW_COUNT(MPLMatrixGetConNonlinearCount, r->nonlin)
MSTR_GET(MPLMatrixGetTitle, mtitle)
MSTR_SET(MPLMatrixSetTitle, mtitle)
MSTR_GET(MPLMatrixGetObjectName, objname)
MSTR_SET(MPLMatrixSetObjectName, objname)
EXPORT int MPLMatrixIsSynchronized(void *h) { Model *m = M(h); return m ? m->synced : 0; }
EXPORT int MPLMatrixSetSynchronized(void *h, int v) { Model *m = M(h); if (m) m->synced = v != 0; return m != NULL; }
EXPORT int MPLMatrixIsObjectMaximize(void *h) { Model *m = M(h); return m ? m->maximize : 0; }
EXPORT int MPLMatrixSetObjectMaximize(void *h, int v) { Model *m = M(h); if (m) m->maximize = v != 0; return m != NULL; }
EXPORT double MPLMatrixGetObjectConst(void *h) { Model *m = M(h); return m ? m->objconst : 0; }
EXPORT int MPLMatrixSetObjectConst(void *h, double v) { Model *m = M(h); if (m) m->objconst = v; return m != NULL; }
EXPORT int MPLMatrixGetObjectQuadCount(void *h) { return M(h) ? 0 : 0; }

EXPORT int MPLModelClearModel(void *h)
{
    Model *m = M(h);
    if (!m) return 0;
    for (int i = 0; i < m->nsym; i++) {
        Symbol *s = &m->sym[i];
        free(s->name); free(s->decl); free(s->text);
        if (s->ix) { ix_clear(s->ix); free(s->ix); }
        if (s->vec) { free(s->vec->sub); free(s->vec->val); free(s->vec); }
    }
    for (int i = 0; i < m->ncol; i++) free(m->col[i].name);
    for (int i = 0; i < m->nrow; i++) free(m->row[i].name);
    free(m->sym); free(m->col); free(m->row); free(m->nz);
    m->sym = NULL; m->col = NULL; m->row = NULL; m->nz = NULL;
    m->nsym = m->ncol = m->nrow = m->nnz = 0;
    m->solved = m->feasible = m->rescode = m->iters = m->mipnodes = m->mipimprove = 0;
    m->varnotfeas = m->connotfeas = 0;
    m->objval = m->mipbound = m->solvertime = 0;
    setstr(&m->source, "");
    return 1;
}

/* ------------------------------------------------------------------ solving with GLPK */

static int term_hook(void *info, const char *s)
{
    Model *m = info;
    char line[1024];
    snprintf(line, sizeof line, "%s", s);
    line[strcspn(line, "\n")] = 0;
    if (CB(m, CB_SOLMSG)) ((TypeStrCB)CB(m, CB_SOLMSG))(12, line, CBARGS(m, CB_SOLMSG));
    return 1;
}
static void mip_callback(glp_tree *tree, void *info)
{
    Model *m = info;
    int a, n, t;
    glp_ios_tree_size(tree, &a, &n, &t);
    m->mipnodes = t;
    if (glp_ios_reason(tree) == GLP_IBINGO) {
        m->mipimprove++;
        if (CB(m, CB_MIPIMPROVE))
            ((MipImproveCB)CB(m, CB_MIPIMPROVE))(m->mipimprove, glp_mip_obj_val(glp_ios_get_prob(tree)), CBARGS(m, CB_MIPIMPROVE));
    } else if (glp_ios_reason(tree) == GLP_ISELECT && CB(m, CB_MIPNODE)) {
        int best = glp_ios_best_node(tree);
        ((MipNodeCB)CB(m, CB_MIPNODE))(t, glp_get_it_cnt(glp_ios_get_prob(tree)), best ? glp_ios_node_bound(tree, best) : 0, CBARGS(m, CB_MIPNODE));
    }
    if (m->cancel || (CB(m, CB_TERMINATE) && ((TerminateCB)CB(m, CB_TERMINATE))(CBARGS(m, CB_TERMINATE))))
        glp_ios_terminate(tree);
}

/* GLPK's bound type for a pair of bounds, where +-NOBOUND means none. */
static int bounds_type(double lo, double up)
{
    return lo <= -NOBOUND ? (up >= NOBOUND ? GLP_FR : GLP_UP) : up >= NOBOUND ? GLP_LO : lo == up ? GLP_FX : GLP_DB;
}

/* The model's rows, columns, bounds, types and coefficients as a GLPK problem. */
static glp_prob *build_problem(Model *m)
{
    glp_prob *lp = glp_create_prob();
    glp_set_prob_name(lp, m->name);
    glp_set_obj_name(lp, *m->objname ? m->objname : "obj");
    glp_set_obj_dir(lp, m->maximize ? GLP_MAX : GLP_MIN);
    glp_set_obj_coef(lp, 0, m->objconst);
    if (m->nrow) glp_add_rows(lp, m->nrow);
    if (m->ncol) glp_add_cols(lp, m->ncol);
    for (int i = 0; i < m->nrow; i++) {
        Row *r = &m->row[i];
        double lo, up;
        row_bounds(r, &lo, &up);
        glp_set_row_name(lp, i + 1, r->name);
        glp_set_row_bnds(lp, i + 1, bounds_type(lo, up), lo, up);
    }
    for (int i = 0; i < m->ncol; i++) {
        Col *c = &m->col[i];
        double lo = c->isfree ? -NOBOUND : c->lo, up = c->up;
        if (c->integer || c->binary) { lo = lo > -NOBOUND ? ceil(lo) : lo; up = up < NOBOUND ? floor(up) : up; }
        glp_set_col_name(lp, i + 1, c->name);
        glp_set_col_bnds(lp, i + 1, bounds_type(lo, up), lo, up);
        glp_set_obj_coef(lp, i + 1, c->obj);
        if (c->binary) glp_set_col_kind(lp, i + 1, GLP_BV);
        else if (c->integer) glp_set_col_kind(lp, i + 1, GLP_IV);
    }
    int *ia = malloc(sizeof(int) * (size_t)(m->nnz + 1)), *ja = malloc(sizeof(int) * (size_t)(m->nnz + 1));
    double *ar = malloc(sizeof(double) * (size_t)(m->nnz + 1));
    for (int k = 0; k < m->nnz; k++) { ia[k + 1] = m->nz[k].row; ja[k + 1] = m->nz[k].col; ar[k + 1] = m->nz[k].val; }
    glp_load_matrix(lp, m->nnz, ia, ja, ar);
    free(ia); free(ja); free(ar);
    return lp;
}

static int finish(Model *m, int code, const char *text)
{
    m->rescode = m->lastresult = code;
    setstr(&m->resultstr, text);
    msglog(m, 1, "%s", text);
    return code;
}

EXPORT int MPLModelSolve(void *h, void *hSolver)
{
    Model *m = M(h);
    Solver *sv = SV(hSolver);
    if (!m) return RES_SOLVERNOTAVAIL;
    clear_error(m);
    m->solved = m->feasible = m->iters = m->mipnodes = m->mipimprove = 0;
    if (!sv) return finish(m, RES_SOLVERNOTAVAIL, "No solver is available");
    if (m->ncol == 0) return finish(m, RES_NOVARIABLES, "The model has no variables");
    header(m, "Solving model with GLPK");
    int nint = 0;
    for (int i = 0; i < m->ncol; i++) nint += m->col[i].integer || m->col[i].binary;
    int counts[][2] = { { 2, m->ncol }, { 3, m->nrow }, { 4, m->nnz }, { 5, nint } };
    for (int i = 0; i < 4 && CB(m, CB_COUNTER); i++) ((IntIntCB)CB(m, CB_COUNTER))(counts[i][0], counts[i][1], CBARGS(m, CB_COUNTER));
    if (m->cancel) { m->cancel = 0; return finish(m, RES_CANCELED, "The solve was cancelled"); }

    Option *o = sv->opts;
    clock_t start = clock();
    glp_prob *lp = build_problem(m);
    glp_term_hook(term_hook, m);
    glp_smcp sm;
    glp_init_smcp(&sm);
    sm.msg_lev = (int)o[SOPT_MSGLEV].value;
    sm.presolve = o[SOPT_PRESOLVE].value ? GLP_ON : GLP_OFF;
    if (o[SOPT_ITLIM].value > 0) sm.it_lim = (int)o[SOPT_ITLIM].value;
    if (o[SOPT_TMLIM].value > 0) sm.tm_lim = (int)(o[SOPT_TMLIM].value * 1000);
    if (sm.presolve && CB(m, CB_PRESOLVE)) ((PresolveCB)CB(m, CB_PRESOLVE))(1, 0, 0, 0, 0, CBARGS(m, CB_PRESOLVE));
    if (CB(m, CB_ALGORITHM)) ((IntCB)CB(m, CB_ALGORITHM))(1, CBARGS(m, CB_ALGORITHM));
    int err = glp_simplex(lp, &sm), status = err ? GLP_UNDEF : glp_get_status(lp), mip = 0;
    m->iters = glp_get_it_cnt(lp);
    if (CB(m, CB_LPITER))
        ((LpIterCB)CB(m, CB_LPITER))(m->iters, glp_get_obj_val(lp), status == GLP_OPT || status == GLP_FEAS, 0, CBARGS(m, CB_LPITER));
    if (status == GLP_OPT && nint) {
        glp_iocp io;
        glp_init_iocp(&io);
        io.msg_lev = sm.msg_lev;
        io.cb_func = mip_callback;
        io.cb_info = m;
        io.mip_gap = o[SOPT_MIPGAP].value;
        io.tm_lim = sm.tm_lim;
        if (CB(m, CB_ALGORITHM)) ((IntCB)CB(m, CB_ALGORITHM))(3, CBARGS(m, CB_ALGORITHM));
        err = glp_intopt(lp, &io);
        status = glp_mip_status(lp);
        mip = 1;
    }
    size_t total;
    glp_mem_usage(NULL, NULL, &total, NULL);
    if (CB(m, CB_MEMUSED)) ((IntCB)CB(m, CB_MEMUSED))((int)(total / 1024), CBARGS(m, CB_MEMUSED));
    glp_term_hook(NULL, NULL);
    m->solvertime = (double)(clock() - start) / CLOCKS_PER_SEC;

    int ok = status == GLP_OPT || status == GLP_FEAS;
    if (ok) {
        m->objval = mip ? glp_mip_obj_val(lp) : glp_get_obj_val(lp);
        m->mipbound = m->objval;
        for (int i = 0; i < m->ncol; i++) {
            m->col[i].act = mip ? glp_mip_col_val(lp, i + 1) : glp_get_col_prim(lp, i + 1);
            m->col[i].rc = mip ? 0 : glp_get_col_dual(lp, i + 1);
        }
        for (int i = 0; i < m->nrow; i++) {
            Row *r = &m->row[i];
            r->act = mip ? glp_mip_row_val(lp, i + 1) : glp_get_row_prim(lp, i + 1);
            r->shadow = mip ? 0 : glp_get_row_dual(lp, i + 1);
            double lo = glp_get_row_lb(lp, i + 1), up = glp_get_row_ub(lp, i + 1);
            int t = glp_get_row_type(lp, i + 1);
            r->slack = t == GLP_UP || t == GLP_DB ? up - r->act : t == GLP_LO ? r->act - lo : 0;
        }
        m->varnotfeas = m->connotfeas = 0;
        for (int i = 0; i < m->ncol; i++) m->varnotfeas += !MPLVariableIsFeasible(m, i + 1);
        for (int i = 0; i < m->nrow; i++) m->connotfeas += !MPLConstraintIsFeasible(m, i + 1);
        m->solved = 1;
        m->feasible = m->varnotfeas == 0 && m->connotfeas == 0;
    }
    glp_delete_prob(lp);
    m->cancel = 0;
    if (!ok) return finish(m, RES_NOSOLUTION, "No feasible solution was found");
    return finish(m, RES_SUCCESS, status == GLP_OPT ? "Optimal solution found" : "Feasible solution found");
}

EXPORT int MPLSolutionIsAvailable(void *h) { Model *m = M(h); return m ? m->solved : 0; }
EXPORT int MPLSolutionIsRangesAvailable(void *h) { return M(h) ? 0 : 0; }
EXPORT int MPLSolutionIsFeasible(void *h) { Model *m = M(h); return m ? m->feasible : 0; }
EXPORT int MPLSolutionIsStochastic(void *h) { return M(h) ? 0 : 0; }
EXPORT int MPLSolutionVarNotFeasible(void *h) { Model *m = M(h); return m ? m->varnotfeas : 0; }
EXPORT int MPLSolutionConNotFeasible(void *h) { Model *m = M(h); return m ? m->connotfeas : 0; }
EXPORT int MPLSolutionGetResultCode(void *h) { Model *m = M(h); return m ? m->rescode : 0; }
EXPORT double MPLSolutionGetObjectValue(void *h) { Model *m = M(h); return m ? m->objval : 0; }
EXPORT double MPLSolutionGetMipBestBound(void *h) { Model *m = M(h); return m ? m->mipbound : 0; }
EXPORT int MPLSolutionSetStochScenNr(void *h, int nr) { (void)h; (void)nr; return 0; }
EXPORT int MPLSolutionGetStochScenNr(void *h) { return M(h) ? 0 : 0; }
EXPORT int MPLSolutionGetRowCount(void *h) { Model *m = M(h); return m && m->solved ? m->nrow : 0; }
EXPORT int MPLSolutionGetColumnCount(void *h) { Model *m = M(h); return m && m->solved ? m->ncol : 0; }
EXPORT int MPLSolutionGetIterationCount(void *h) { Model *m = M(h); return m ? m->iters : 0; }
EXPORT int MPLSolutionGetMipNodeCount(void *h) { Model *m = M(h); return m ? m->mipnodes : 0; }
EXPORT int MPLSolutionGetMipImproveCount(void *h) { Model *m = M(h); return m ? m->mipimprove : 0; }
EXPORT double MPLSolutionGetParserTime(void *h) { Model *m = M(h); return m ? m->parsertime : 0; }
EXPORT double MPLSolutionGetDataImportTime(void *h) { return M(h) ? 0 : 0; }
EXPORT double MPLSolutionGetSolverTime(void *h) { Model *m = M(h); return m ? m->solvertime : 0; }
EXPORT double MPLSolutionGetMipImproveTime(void *h) { return M(h) ? 0 : 0; }
EXPORT double MPLSolutionGetExportSolTime(void *h) { return M(h) ? 0 : 0; }

/* ------------------------------------------------------------------ files */

EXPORT int MPLModelWriteInputFile(void *h, const char *fn, int type)
{
    Model *m = M(h);
    if (!m || !fn || (type != 1 && type != 2)) return 0;
    glp_prob *lp = build_problem(m);
    glp_term_out(GLP_OFF);
    int err = type == 1 ? glp_write_mps(lp, GLP_MPS_FILE, NULL, fn) : glp_write_lp(lp, NULL, fn);
    glp_term_out(GLP_ON);
    glp_delete_prob(lp);
    return err == 0;
}
EXPORT int MPLModelWriteMpsFile(void *h, const char *fn) { return MPLModelWriteInputFile(h, fn, 1); }
EXPORT int MPLModelWriteSolutionFile(void *h, const char *fn)
{
    Model *m = M(h);
    FILE *f = m && fn ? fopen(fn, "w") : NULL;
    if (!f) return 0;
    fprintf(f, "MODEL %s\nRESULT %s\nOBJECTIVE %s %.10g\n", m->name, m->resultstr, m->objname, m->objval);
    fprintf(f, "VARIABLES %d\n", m->ncol);
    for (int i = 0; i < m->ncol; i++) fprintf(f, "%s %.10g %.10g\n", m->col[i].name, m->col[i].act, m->col[i].rc);
    fprintf(f, "CONSTRAINTS %d\n", m->nrow);
    for (int i = 0; i < m->nrow; i++)
        fprintf(f, "%s %.10g %.10g %.10g\n", m->row[i].name, m->row[i].act, m->row[i].slack, m->row[i].shadow);
    return fclose(f) == 0;
}
EXPORT int MPLModelWriteMappingFile(void *h, const char *fn)
{
    Model *m = M(h);
    FILE *f = m && fn ? fopen(fn, "w") : NULL;
    if (!f) return 0;
    for (int i = 0; i < m->nrow; i++) fprintf(f, "R%d %s\n", i + 1, m->row[i].name);
    for (int i = 0; i < m->ncol; i++) fprintf(f, "C%d %s\n", i + 1, m->col[i].name);
    return fclose(f) == 0;
}
