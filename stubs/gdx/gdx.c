/*
 * GDX library stand-in (gdxdclib.dll): NOT the real GDX library.
 *
 * The C functions that src/GamsGdx.cs binds, over the stand-ins' own plain text file (real
 * .gdx files are not read). The file holds one line per symbol and one per record:
 *   S <type> <dimension> <name> <description...>     type: 0 set, 1 parameter, 2 variable, 3 equation
 *   R <key1> ... <keyN> <value>                       a record of the last symbol
 * The GAMS program stand-in (../gams/gams.py) writes such files.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))
#define SSSIZE 256
#define MAXDIM 20

typedef struct { char keys[MAXDIM][SSSIZE]; double value; } Record;
typedef struct { char name[SSSIZE], text[SSSIZE]; int type, dim, nrec; Record *rec; } Sym;
typedef struct { Sym *sym; int nsym, cursym, currec; } Gdx;

static void gdx_clear(Gdx *g)
{
    for (int i = 0; i < g->nsym; i++) free(g->sym[i].rec);
    free(g->sym);
    memset(g, 0, sizeof *g);
}

EXPORT int gdxCreate(Gdx **pgdx, char *errMsg, int bufSize)
{
    *pgdx = calloc(1, sizeof(Gdx));
    if (errMsg && bufSize > 0) errMsg[0] = 0;
    return *pgdx != NULL;
}
EXPORT int gdxGetDLLVersion(Gdx *g, char *version)
{
    strcpy(version, "GDX stand-in 1.0 (plain text files)");
    return g != NULL;
}
/* Returns 1 when the file was read, 0 (errNr set) when it could not be opened. */
EXPORT int gdxOpenRead(Gdx *g, const char *filename, int *errNr)
{
    char line[4096];
    if (!g) return 0;
    gdx_clear(g);
    FILE *f = fopen(filename, "r");
    *errNr = f ? 0 : 2;
    if (!f) return 0;
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == 'S') {
            g->sym = realloc(g->sym, sizeof(Sym) * (size_t)(g->nsym + 1));
            Sym *s = &g->sym[g->nsym++];
            int used = 0;
            memset(s, 0, sizeof *s);
            sscanf(line, "S %d %d %255s %n", &s->type, &s->dim, s->name, &used);
            snprintf(s->text, sizeof s->text, "%s", used ? line + used : "");
        } else if (line[0] == 'R' && g->nsym) {
            Sym *s = &g->sym[g->nsym - 1];
            s->rec = realloc(s->rec, sizeof(Record) * (size_t)(s->nrec + 1));
            Record *r = &s->rec[s->nrec++];
            memset(r, 0, sizeof *r);
            char *tok = strtok(line + 1, " \t");
            for (int d = 0; tok && d < s->dim && d < MAXDIM; d++, tok = strtok(NULL, " \t"))
                snprintf(r->keys[d], SSSIZE, "%s", tok);
            r->value = tok ? atof(tok) : 0;
        }
    }
    fclose(f);
    return 1;
}
EXPORT int gdxSystemInfo(Gdx *g, int *symCount, int *uelCount)
{
    *symCount = g ? g->nsym : 0;
    *uelCount = 0;
    for (int i = 0; g && i < g->nsym; i++) *uelCount += g->sym[i].nrec;
    return g != NULL;
}
static Sym *sym(Gdx *g, int nr) { return g && nr >= 1 && nr <= g->nsym ? &g->sym[nr - 1] : NULL; }
EXPORT int gdxSymbolInfo(Gdx *g, int nr, char *name, int *dim, int *type)
{
    Sym *s = sym(g, nr);
    snprintf(name, SSSIZE, "%s", s ? s->name : "");
    *dim = s ? s->dim : 0;
    *type = s ? s->type : 0;
    return s != NULL;
}
EXPORT int gdxSymbolInfoX(Gdx *g, int nr, int *recCount, int *userInfo, char *text)
{
    Sym *s = sym(g, nr);
    snprintf(text, SSSIZE, "%s", s ? s->text : "");
    *recCount = s ? s->nrec : 0;
    *userInfo = 0;
    return s != NULL;
}
EXPORT int gdxDataReadStrStart(Gdx *g, int nr, int *recCount)
{
    Sym *s = sym(g, nr);
    *recCount = s ? s->nrec : 0;
    if (s) { g->cursym = nr; g->currec = 0; }
    return s != NULL;
}
/* Copies the next record's keys into keyStr[0..dim-1] and its value into values[0]. */
EXPORT int gdxDataReadStr(Gdx *g, char **keyStr, double *values, int *dimFirst)
{
    Sym *s = g ? sym(g, g->cursym) : NULL;
    if (!s || g->currec >= s->nrec) return 0;
    Record *r = &s->rec[g->currec++];
    for (int d = 0; d < s->dim && d < MAXDIM; d++) snprintf(keyStr[d], SSSIZE, "%s", r->keys[d]);
    values[0] = r->value;
    *dimFirst = 1;
    return 1;
}
EXPORT int gdxClose(Gdx *g)
{
    if (g) gdx_clear(g);
    return g != NULL;
}
