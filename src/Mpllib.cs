/*
 * Exposes the native Mpllib.dll to .NET through P/Invoke, in four parts: named int constants,
 * stdcall callback delegate types, extern entry-point declarations and thin string wrappers.
 * Opaque IntPtr handles chain the calls together. InitLibrary returns the value the hMpl
 * parameters take. AddModel and GetModel return model handles, the vector handle getters take a
 * model handle, and SubscriptGetHandle takes a vector handle. Text comes back in one of three
 * ways: as a raw pointer that a public wrapper copies, through a caller-sized StringBuilder, or as
 * an Alloc block that is freed right after copying. There are no fields, so all state lives
 * natively behind the handles.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Zalrivio.OptiMax {
    /// <summary>
    /// Every member is a constant, a nested delegate type or a static method, so an instance
    /// carries nothing and callers go through the class name, as in Mpllib.ModelSolve(hModel,
    /// hSolver). The runtime binds Mpllib.dll lazily. A missing DLL raises DllNotFoundException,
    /// and a missing export raises EntryPointNotFoundException, on the first call of the affected
    /// method rather than when the class loads.
    /// </summary>
    public class Mpllib{

        // Constants
        public const int MPL_NULL  = 0;
        /// <summary>
        /// MPL_TRUE and MPL_FALSE are plain ints, unlike the bool results of the imports, which the
        /// marshaler converts from a 4-byte native BOOL. MPL_FALSE and MPL_NULL share the value 0,
        /// so comparing an int against one of them also matches the other.
        /// </summary>
        public const int MPL_TRUE  = 1;
        public const int MPL_FALSE = 0;
        /// <summary>
        /// Each constant group starts with a NONE entry at 0 and ends with a COUNT entry. Here the
        /// named values run from 0 to 3 and ALGTYPE_COUNT is 4. An array of length ALGTYPE_COUNT
        /// indexed by an ALGTYPE value therefore has exactly one slot per value, NONE included.
        /// </summary>
        public const int ALGTYPE_NONE     = 0;
        public const int ALGTYPE_SIMPLEX  = 1;
        public const int ALGTYPE_BARRIER  = 2;
        public const int ALGTYPE_MIP      = 3;
        public const int ALGTYPE_COUNT    = 4;
        /// <summary>
        /// The values run from 0 to 4 with CONTYPE_COUNT at 5, so a value v is in range when 0
        /// &lt;= v &lt; CONTYPE_COUNT. A new entry has to go before COUNT, and COUNT has to be
        /// raised by one, or that range test silently excludes it.
        /// </summary>
        public const int CONTYPE_NONE        = 0;
        public const int CONTYPE_LESSTHAN    = 1;
        public const int CONTYPE_GREATERTHAN = 2;
        public const int CONTYPE_EQUAL       = 3;
        public const int CONTYPE_RANGED      = 4;
        public const int CONTYPE_COUNT       = 5;
        /// <summary>
        /// This group is contiguous from 0 to 5, so COUNTTYPE_COUNT (6) equals the number of named
        /// values including NONE, and it works as a loop bound: for (int t = 1; t &lt;
        /// COUNTTYPE_COUNT; t++) visits every real type once and skips NONE.
        /// </summary>
        public const int COUNTTYPE_NONE        = 0;
        public const int COUNTTYPE_LINES       = 1;
        public const int COUNTTYPE_VARIABLES   = 2;
        public const int COUNTTYPE_CONSTRAINTS = 3;
        public const int COUNTTYPE_NONZEROS    = 4;
        public const int COUNTTYPE_INTEGERS    = 5;
        public const int COUNTTYPE_COUNT       = 6;
        /// <summary>
        /// The values run from 0 to 4 with DATATYPE_COUNT at 5. As in every group whose NONE is 0,
        /// a freshly zeroed int field or array element reads as DATATYPE_NONE rather than as one of
        /// the real types.
        /// </summary>
        public const int DATATYPE_NONE   = 0;
        public const int DATATYPE_DENSE  = 1;
        public const int DATATYPE_SPARSE = 2;
        public const int DATATYPE_RANDOM = 3;
        public const int DATATYPE_PROB   = 4;
        public const int DATATYPE_COUNT  = 5;
        /// <summary>
        /// This is the smallest group: one real value after NONE, so FILETYPE_COUNT is 2 and the
        /// only valid non-NONE value is FILETYPE_MODEL (1).
        /// </summary>
        public const int FILETYPE_NONE  = 0;
        public const int FILETYPE_MODEL = 1;
        public const int FILETYPE_COUNT = 2;
        /// <summary>
        /// The values run from 0 to 5 and HEADERTYPE_COUNT is 6. The names differ only in suffix,
        /// so only the numeric value crosses to native code; the text of the name has no effect.
        /// </summary>
        public const int HEADERTYPE_NONE      = 0;
        public const int HEADERTYPE_MAIN      = 1;
        public const int HEADERTYPE_SUBHEADER = 2;
        public const int HEADERTYPE_SUBEXTRA  = 3;
        public const int HEADERTYPE_SUBNOMSG  = 4;
        public const int HEADERTYPE_SUBCLEAR  = 5;
        public const int HEADERTYPE_COUNT     = 6;
        /// <summary>
        /// This group is contiguous from 0 to 12, so INDEXTYPE_COUNT is 13. The irregular spacing
        /// of the initializers is layout only; each constant's value is the literal after its
        /// equals sign.
        /// </summary>
        public const int INDEXTYPE_NONE    = 0;
        public const int INDEXTYPE_NUMRANGE= 1;
        public const int INDEXTYPE_NAMERANGE=2;
        public const int INDEXTYPE_NUMSET  = 3;
        public const int INDEXTYPE_NAMESET = 4;
        public const int INDEXTYPE_MULTIDIM= 5;
        public const int INDEXTYPE_FUNCTION= 6;
        public const int INDEXTYPE_STAGE   = 7;
        public const int INDEXTYPE_STAGEMAP= 8;
        public const int INDEXTYPE_SCENARIO= 9;
        public const int INDEXTYPE_INDEP   =10;
        public const int INDEXTYPE_OUTCOME =11;
        public const int INDEXTYPE_EVENT   =12;
        public const int INDEXTYPE_COUNT   =13;
        /// <summary>
        /// The values run from 0 to 11 with INPUTFILE_COUNT at 12. The group is contiguous, so
        /// (uint)v &lt; INPUTFILE_COUNT checks both ends of the range in one comparison, since a
        /// negative v casts to a large unsigned number.
        /// </summary>
        public const int INPUTFILE_NONE    =  0;
        public const int INPUTFILE_MPS     =  1;
        public const int INPUTFILE_CPLEX   =  2;
        public const int INPUTFILE_LINDO   =  3;
        public const int INPUTFILE_XA      =  4;
        public const int INPUTFILE_TSIMPLEX=  5;
        public const int INPUTFILE_MPL     =  6;
        public const int INPUTFILE_GAMS    =  7;
        public const int INPUTFILE_AMPL    =  8;
        public const int INPUTFILE_OPTML   =  9;
        public const int INPUTFILE_MATLAB  = 10;
        public const int INPUTFILE_CDEF    = 11;
        public const int INPUTFILE_COUNT   = 12;
        /// <summary>
        /// This is the largest contiguous group, 0 through 16, so MSGTYPE_COUNT is 17. An array of
        /// 17 per-type counters indexed by these values has no unused slot.
        /// </summary>
        public const int MSGTYPE_NONE    =  0;
        public const int MSGTYPE_STATUS  =  1;
        public const int MSGTYPE_INPUT   =  2;
        public const int MSGTYPE_NLTREES =  3;
        public const int MSGTYPE_MEMORY  =  4;
        public const int MSGTYPE_MODELSTAT= 5;
        public const int MSGTYPE_PERFORM =  6;
        public const int MSGTYPE_PERFSTAT=  7;
        public const int MSGTYPE_WARNING =  8;
        public const int MSGTYPE_ERROR   =  9;
        public const int MSGTYPE_DEBUG   = 10;
        public const int MSGTYPE_DBCONN  = 11;
        public const int MSGTYPE_DBODBC  = 12;
        public const int MSGTYPE_DBSQL   = 13;
        public const int MSGTYPE_DBWARN  = 14;
        public const int MSGTYPE_DBERROR = 15;
        public const int MSGTYPE_SOLDOS  = 16;
        public const int MSGTYPE_COUNT   = 17;
        /// <summary>
        /// The values run from 0 to 2 with OBJSENSE_COUNT at 3. MIN is 1 and MAX is 2, so a
        /// zero-initialized int is NONE rather than either sense.
        /// </summary>
        public const int OBJSENSE_NONE=0;
        public const int OBJSENSE_MIN =1;
        public const int OBJSENSE_MAX =2;
        public const int OBJSENSE_COUNT=3;
        /// <summary>
        /// The values run from 0 to 5 with OPTTYPE_COUNT at 6. OptionGetType and
        /// SolverOptionGetType return plain ints, and nothing in this class ties their results to
        /// this group.
        /// </summary>
        public const int OPTTYPE_NONE =  0;
        public const int OPTTYPE_ONOFF=  1;
        public const int OPTTYPE_LIST =  2;
        public const int OPTTYPE_INT  =  3;
        public const int OPTTYPE_REAL =  4;
        public const int OPTTYPE_STR  =  5;
        public const int OPTTYPE_COUNT=  6;
        /// <summary>
        /// Zero means success here, the reverse of the MPL_TRUE convention: 0 is both
        /// RESULT_SUCCESS and MPL_FALSE. A result code is therefore compared with RESULT_SUCCESS,
        /// never with MPL_TRUE. The codes 1 to 15 each have their own name, and RESULT_COUNT is 16.
        /// </summary>
        public const int RESULT_SUCCESS        =  0;
        public const int RESULT_PARSERCANCELED =  1;
        public const int RESULT_PARSERERROR    =  2;
        public const int RESULT_PARSERNOFILE   =  3;
        public const int RESULT_NOSOLUTION     =  4;
        public const int RESULT_DOSSOLVER      =  5;
        public const int RESULT_GENDOSFAILED   =  6;
        public const int RESULT_NOVARIABLES    =  7;
        public const int RESULT_SOLVSTOREFAILED=  8;
        public const int RESULT_LOADPROBFAILED =  9;
        public const int RESULT_SOLVEFAILED    = 10;
        public const int RESULT_GETSOLFAILED   = 11;
        public const int RESULT_EXPORTFAILED   = 12;
        public const int RESULT_SOLVERNOTAVAIL = 13;
        public const int RESULT_NOSERVERLIC    = 14;
        public const int RESULT_INVALIDMODEL   = 15;
        public const int RESULT_COUNT          = 16;
        /// <summary>
        /// Unlike every other group, the solver values are not contiguous. After NONE they sit in
        /// bands: 1 to 3, 11 to 13, 21 to 24, 31 to 33, 41 to 43, then 51 alone.
        /// </summary>
        public const int SOLVTYPE_NONE   =  0;
        public const int SOLVTYPE_CPLEX  =  1;
        public const int SOLVTYPE_GUROBI =  2;
        public const int SOLVTYPE_XPRESS =  3;
        /// <summary>
        /// The numbers 4 to 10 carry no name, so code that steps through every integer between 1
        /// and some bound meets unnamed solver values.
        /// </summary>
        public const int SOLVTYPE_COINMP = 11;
        public const int SOLVTYPE_GLPK   = 12;
        public const int SOLVTYPE_LPSOLVE= 13;
        public const int SOLVTYPE_SULUM  = 21;
        public const int SOLVTYPE_MOSEK  = 22;
        public const int SOLVTYPE_LINDO  = 23;
        public const int SOLVTYPE_XA     = 24;
        public const int SOLVTYPE_FORTMP = 31;
        public const int SOLVTYPE_MOPS   = 32;
        public const int SOLVTYPE_OSL    = 33;
        public const int SOLVTYPE_CONOPT = 41;
        public const int SOLVTYPE_KNITRO = 42;
        public const int SOLVTYPE_IPOPT  = 43;
        public const int SOLVTYPE_LGO    = 51;
        /// <summary>
        /// SOLVTYPE_COUNT counts the 18 named entries, including NONE; it is not the largest value
        /// plus one. The largest value is 51, so an array indexed directly by a SOLVTYPE value
        /// needs 52 slots. A test such as v &lt; SOLVTYPE_COUNT would reject 21 and every larger
        /// value and accept the unnamed 4.
        /// </summary>
        public const int SOLVTYPE_COUNT  = 18;
        /// <summary>
        /// The values run from 0 to 11 with SYMBOLTYPE_COUNT at 12. The int SymbolType parameters
        /// of the model and symbol imports below are plain ints, and the marshaler does no range
        /// check on them.
        /// </summary>
        public const int SYMBOLTYPE_NONE      =  0;
        public const int SYMBOLTYPE_INDEX     =  1;
        public const int SYMBOLTYPE_DATACONST =  2;
        public const int SYMBOLTYPE_DATASTRING=  3;
        public const int SYMBOLTYPE_DATAVECT  =  4;
        public const int SYMBOLTYPE_MACRO     =  5;
        public const int SYMBOLTYPE_MACROVECT =  6;
        public const int SYMBOLTYPE_PLAINVAR  =  7;
        public const int SYMBOLTYPE_VARVECT   =  8;
        public const int SYMBOLTYPE_OBJECTIVE =  9;
        public const int SYMBOLTYPE_PLAINCON  = 10;
        public const int SYMBOLTYPE_CONVECT   = 11;
        public const int SYMBOLTYPE_COUNT     = 12;
        /// <summary>
        /// The values run from 0 to 4 with VARTYPE_COUNT at 5. The VarType arguments of
        /// ModelAddPlainVariableEx, VariableSetType and VarVectorSetType are plain ints, and
        /// nothing here checks them against this group.
        /// </summary>
        public const int VARTYPE_NONE  =0;
        public const int VARTYPE_CONTINUOUS =1;
        public const int VARTYPE_INTEGER =2;
        public const int VARTYPE_BINARY =3;
        public const int VARTYPE_FREE =4;
        public const int VARTYPE_COUNT =5;

        // Callback Delegates
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int MPL_ALGORITHM_CB(int AlgorithmType, IntPtr hUserParam, IntPtr hModel);
        /// <summary>
        /// All thirteen delegate types carry UnmanagedFunctionPointer with StdCall, so native code
        /// calls them with the stdcall convention, and their string parameters marshal as ANSI by
        /// default. Every one ends with IntPtr hUserParam and IntPtr hModel. Each registration
        /// import further down takes an IntPtr hUserParam next to its delegate.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int MPL_COUNTER_CB(int CountType, int CountValue, IntPtr hUserParam, IntPtr hModel);
        /// <summary>
        /// The Filename argument arrives as a native ANSI pointer, which the marshaler copies into
        /// a new managed string before the handler runs. The int FileType comes first, the same
        /// int-then-string shape that the header and message callbacks use.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int MPL_FILENAME_CB(int FileType, string Filename, IntPtr hUserParam, IntPtr hModel);
        /// <summary>
        /// This has the same int-then-string layout as MPL_FILENAME_CB. An exception thrown from a
        /// handler called by native code would have to cross the native frames on its way out, so
        /// handlers catch their own exceptions.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int MPL_HEADER_CB(int HeaderType, string HeaderStr, IntPtr hUserParam, IntPtr hModel);
        /// <summary>
        /// There are six parameters in a fixed order. IsFeasible is a plain int rather than a bool,
        /// so the marshaler does no BOOL conversion and the handler sees the raw number.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int MPL_LPITER_CB(int IterCount, double ObjectValue, int IsFeasible, double InfeasValue, IntPtr hUserParam, IntPtr hModel);
        /// <summary>
        /// Only a single int comes before the two handles. A handler that matches the signature but
        /// swaps parameter order would still compile, because stdcall arguments are matched by
        /// position, not by name.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int MPL_MEMUSED_CB(int MemUsedKB, IntPtr hUserParam, IntPtr hModel);
        /// <summary>
        /// This carries an int count followed by a double. Changing either type in the declaration
        /// would make native code and the handler disagree on stack layout without any compile
        /// error.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int MPL_MIPIMPROVE_CB(int ImproveCount, double BestInteger, IntPtr hUserParam, IntPtr hModel);
        /// <summary>
        /// This takes two ints and then a double. The parameter order has to match the native
        /// caller exactly: swapping NodeCount and MipIterCount compiles but reads each value from
        /// the other's slot.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int MPL_MIPNODE_CB(int NodeCount, int MipIterCount, double BestRemaining, IntPtr hUserParam, IntPtr hModel);
        /// <summary>
        /// This has the same shape as MPL_SOLMSGLOG_CB, but C# delegate types are nominal. A
        /// handler created as MPL_SOLMSGLOG_CB cannot be passed where this type is expected even
        /// though the signatures match.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int MPL_MSGLOG_CB(int MessageType, string MessageStr, IntPtr hUserParam, IntPtr hModel);
        /// <summary>
        /// With five ints ahead of the two handles, this has the longest parameter list of the
        /// delegate types, so a miscount here shifts every later argument, the handles included.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int MPL_PRESOLVE_CB(int PresolveCount, int RowsGone, int ColsGone, int AggSubst, int ModCoeffs, IntPtr hUserParam, IntPtr hModel);
        /// <summary>
        /// This is the only delegate type that returns a double. The handler receives DataConstName
        /// and DefaultValue, and the double it returns goes back to the native caller instead of an
        /// int.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate double MPL_REQDATAVAL_CB(string DataConstName, double DefaultValue, IntPtr hUserParam, IntPtr hModel);
        /// <summary>
        /// The int SolverType comes first where MPL_MSGLOG_CB has MessageType. Because delegate
        /// types are nominal, registering this with the general message log import does not
        /// compile.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int MPL_SOLMSGLOG_CB(int SolverType, string MessageStr, IntPtr hUserParam, IntPtr hModel);
        /// <summary>
        /// No data arguments are passed, only the two handles. The handler's int return is its only
        /// way to answer the native caller.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int MPL_TERMINATE_CB(IntPtr hUserParam, IntPtr hModel);

        // Utility Functions
        [DllImport("Mpllib.dll", EntryPoint="MPLValueIsNonzero")]
        public static extern bool ValueIsNonzero(double value);
        /// <summary>
        /// ValueIsNonzero takes no tolerance argument, while this variant takes zeroTol explicitly.
        /// Both return a C# bool that the marshaler converts from a 4-byte native BOOL.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLValueIsNonzeroTol")]
        public static extern bool ValueIsNonzeroTol(double value, double zeroTol);
        /// <summary>
        /// In this class, FreeNameStrAlloc is called only by _copyAndFreeAllocStr, with pointers
        /// from the private Alloc imports. Those imports are private and their public wrappers
        /// return managed strings, so code outside this class never holds one of those pointers.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLFreeNameStrAlloc")]
        public static extern bool FreeNameStrAlloc(IntPtr str);

        // Mpllib Functions
        [DllImport("Mpllib.dll", EntryPoint="MPLInitLibrary")]
        public static extern IntPtr InitLibrary(IntPtr hInstance, string LicenseStr);
        /// <summary>
        /// This is the MPLFreeLibrary export. Inside this class the unqualified name FreeLibrary
        /// binds to this member, not to the operating system function of the same name. It takes
        /// the same kind of IntPtr that InitLibrary returns.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLFreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hMpl);
        /// <summary>
        /// The version comes back as a plain int. The text forms below come in pairs: a private
        /// pointer import wrapped further down, and a public StringBuilder buffer form.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLGetVersionNumber")]
        public static extern int GetVersionNumber(IntPtr hMpl);
        /// <summary>
        /// This is the pointer form. It is private, and its public wrapper GetVersionStr copies the
        /// text with Marshal.PtrToStringAnsi and never frees the pointer. Every private import in
        /// this class returns an IntPtr and has a public wrapper with the same name minus the
        /// underscore.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLGetVersionStr")]
        private static extern IntPtr _GetVersionStr(IntPtr hMpl);
        /// <summary>
        /// This is the buffer form. The marshaler hands the StringBuilder to native code as a
        /// writable ANSI buffer sized by its capacity and copies the text back after the call.
        /// BufLen must not exceed that capacity: new StringBuilder(256) with BufLen 256 agrees, but
        /// BufLen 512 on the same builder lets native code write past the buffer.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLGetVersionStrBuf")]
        public static extern int GetVersionStrBuf(IntPtr hMpl, StringBuilder VersionStr, int BufLen);
        /// <summary>
        /// The full version string follows the same pointer-plus-buffer pair, and the same capacity
        /// rule on the StringBuilder applies to FullVersionStrBuf.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLGetFullVersionStr")]
        private static extern IntPtr _GetFullVersionStr(IntPtr hMpl);
        [DllImport("Mpllib.dll", EntryPoint="MPLGetFullVersionStrBuf")]
        public static extern int GetFullVersionStrBuf(IntPtr hMpl, StringBuilder VersionStr, int BufLen);
        /// <summary>
        /// The platform string has the same pair. Its pointer form is wrapped by GetPlatformStr,
        /// which yields null when the native call returns IntPtr.Zero.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLGetPlatformStr")]
        private static extern IntPtr _GetPlatformStr(IntPtr hMpl);
        [DllImport("Mpllib.dll", EntryPoint="MPLGetPlatformStrBuf")]
        public static extern int GetPlatformStrBuf(IntPtr hMpl, StringBuilder PlatformStr, int BufLen);
        /// <summary>
        /// HomeDir, ModelDir and BinDir are three directory queries, each with a private pointer
        /// import and a public buffer form, all taking only the library handle.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLGetHomeDir")]
        private static extern IntPtr _GetHomeDir(IntPtr hMpl);
        [DllImport("Mpllib.dll", EntryPoint="MPLGetHomeDirBuf")]
        public static extern int GetHomeDirBuf(IntPtr hMpl, StringBuilder HomeDir, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLGetModelDir")]
        private static extern IntPtr _GetModelDir(IntPtr hMpl);
        [DllImport("Mpllib.dll", EntryPoint="MPLGetModelDirBuf")]
        public static extern int GetModelDirBuf(IntPtr hMpl, StringBuilder ModelDir, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLGetBinDir")]
        private static extern IntPtr _GetBinDir(IntPtr hMpl);
        [DllImport("Mpllib.dll", EntryPoint="MPLGetBinDirBuf")]
        public static extern int GetBinDirBuf(IntPtr hMpl, StringBuilder BinDir, int BufLen);
        /// <summary>
        /// ModelName is passed as an ANSI string. The returned IntPtr is the hModel that the Model,
        /// Matrix, Solution, Variable, Constraint, Symbol, Index, Data and Macro imports take as
        /// their first argument.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLAddModel")]
        public static extern IntPtr AddModel(IntPtr hMpl, string ModelName);
        /// <summary>
        /// This needs both the library handle and the model handle, and it reports through a bool
        /// converted from a native BOOL.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLFreeModel")]
        public static extern bool FreeModel(IntPtr hMpl, IntPtr hModel);
        /// <summary>
        /// GetModelCount and GetModel(ModelNr) allow walking all models. The numbering base of
        /// ModelNr is set natively, so a loop's bounds are checked against the count rather than
        /// assumed.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLGetModelCount")]
        public static extern int GetModelCount(IntPtr hMpl);
        [DllImport("Mpllib.dll", EntryPoint="MPLGetModel")]
        public static extern IntPtr GetModel(IntPtr hMpl, int ModelNr);
        /// <summary>
        /// This looks a model up by ANSI name, as an alternative to the numbered lookup. It returns
        /// the same kind of IntPtr that AddModel does.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLGetModelByName")]
        public static extern IntPtr GetModelByName(IntPtr hMpl, string ModelName);
        /// <summary>
        /// The IntPtr returned is the hSolver taken by every Solver import and by ModelSolve.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLAddSolver")]
        public static extern IntPtr AddSolver(IntPtr hMpl, string SolverName);
        [DllImport("Mpllib.dll", EntryPoint="MPLGetSolverCount")]
        public static extern int GetSolverCount(IntPtr hMpl);
        [DllImport("Mpllib.dll", EntryPoint="MPLGetSolver")]
        public static extern IntPtr GetSolver(IntPtr hMpl, int SolverNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLGetSolverByName")]
        public static extern IntPtr GetSolverByName(IntPtr hMpl, string SolverName);
        /// <summary>
        /// GetCurrentSolver and SetCurrentSolver read and change which solver handle is current on
        /// the library handle. The setter reports success as a bool.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLGetCurrentSolver")]
        public static extern IntPtr GetCurrentSolver(IntPtr hMpl);
        [DllImport("Mpllib.dll", EntryPoint="MPLSetCurrentSolver")]
        public static extern bool SetCurrentSolver(IntPtr hMpl, IntPtr hSolver);
        /// <summary>
        /// ScanForSolvers takes only the library handle and returns an int.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLScanForSolvers")]
        public static extern int ScanForSolvers(IntPtr hMpl);
        /// <summary>
        /// Project files are read and written by ANSI path. Characters outside the system ANSI code
        /// page are converted by the marshaler and may not survive, so paths with such characters
        /// may not reach native code intact.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLReadProjectFile")]
        public static extern bool ReadProjectFile(IntPtr hMpl, string Filename);
        [DllImport("Mpllib.dll", EntryPoint="MPLWriteProjectFile")]
        public static extern bool WriteProjectFile(IntPtr hMpl, string Filename);
        /// <summary>
        /// Init files follow the same ANSI-path and bool-result pattern as the project file calls.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLReadInitFile")]
        public static extern bool ReadInitFile(IntPtr hMpl, string Filename);
        [DllImport("Mpllib.dll", EntryPoint="MPLWriteInitFile")]
        public static extern bool WriteInitFile(IntPtr hMpl, string Filename);
        /// <summary>
        /// The option count pairs with GetOption(hMpl, OptionNr), whose IntPtr result is the
        /// hMplOpt taken by the Option imports below.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLGetOptionCount")]
        public static extern int GetOptionCount(IntPtr hMpl);
        [DllImport("Mpllib.dll", EntryPoint="MPLGetOption")]
        public static extern IntPtr GetOption(IntPtr hMpl, int OptionNr);
        /// <summary>
        /// Options can also be fetched by int ID or by ANSI name. All three lookups return the same
        /// kind of option handle.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLGetOptionByID")]
        public static extern IntPtr GetOptionByID(IntPtr hMpl, int OptionID);
        [DllImport("Mpllib.dll", EntryPoint="MPLGetOptionByName")]
        public static extern IntPtr GetOptionByName(IntPtr hMpl, string OptionName);
        /// <summary>
        /// These return the option's number, not its handle, translating an ID or name into the
        /// OptionNr that GetOption accepts.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLGetOptionNrByID")]
        public static extern int GetOptionNrByID(IntPtr hMpl, int OptionID);
        [DllImport("Mpllib.dll", EntryPoint="MPLGetOptionNrByName")]
        public static extern int GetOptionNrByName(IntPtr hMpl, string OptionName);
        /// <summary>
        /// This reads by name and returns a double even when OptionIsTypeInteger is true, so an
        /// integer option comes back as a whole-number double and is cast by the caller.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionNameGetValue")]
        public static extern double OptionNameGetValue(IntPtr hMpl, string OptionName);
        /// <summary>
        /// This returns the option value as text by name. It is wrapped by OptionNameGetValueStr,
        /// which passes OptionName in as ANSI and copies the result out.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionNameGetValueStr")]
        private static extern IntPtr _OptionNameGetValueStr(IntPtr hMpl, string OptionName);
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionNameGetValueStrBuf")]
        public static extern int OptionNameGetValueStrBuf(IntPtr hMpl, string OptionName, StringBuilder ValueStr, int BufLen);
        /// <summary>
        /// Setting by name takes a double, and the Str variant next to it takes text. Both report
        /// success as a bool.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionNameSetValue")]
        public static extern bool OptionNameSetValue(IntPtr hMpl, string OptionName, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionNameSetValueStr")]
        public static extern bool OptionNameSetValueStr(IntPtr hMpl, string OptionName, string ValueStr);
        /// <summary>
        /// The type comes back as an int, and three bool predicates cover the integer, real and
        /// string cases separately.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionGetType")]
        public static extern int OptionGetType(IntPtr hMplOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionIsTypeInteger")]
        public static extern bool OptionIsTypeInteger(IntPtr hMplOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionIsTypeReal")]
        public static extern bool OptionIsTypeReal(IntPtr hMplOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionIsTypeString")]
        public static extern bool OptionIsTypeString(IntPtr hMplOpt);
        /// <summary>
        /// The option name comes back through the pointer form wrapped by OptionGetName, or through
        /// OptionGetNameBuf with a caller-sized buffer.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionGetName")]
        private static extern IntPtr _OptionGetName(IntPtr hMplOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionGetNameBuf")]
        public static extern int OptionGetNameBuf(IntPtr hMplOpt, StringBuilder OptionName, int BufLen);
        /// <summary>
        /// The ID is an int attached to the option handle, the same key GetOptionByID and
        /// GetOptionNrByID accept.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionGetID")]
        public static extern int OptionGetID(IntPtr hMplOpt);
        /// <summary>
        /// Getting and setting through the hMplOpt handle avoids repeating the name lookup that the
        /// OptionName imports do on every call.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionGetValue")]
        public static extern double OptionGetValue(IntPtr hMplOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionSetValue")]
        public static extern bool OptionSetValue(IntPtr hMplOpt, double Value);
        /// <summary>
        /// The current value as text has the usual pointer and buffer pair, and OptionSetValueStr
        /// writes it back as ANSI.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionGetValueStr")]
        private static extern IntPtr _OptionGetValueStr(IntPtr hMplOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionGetValueStrBuf")]
        public static extern int OptionGetValueStrBuf(IntPtr hMplOpt, StringBuilder ValueStr, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionSetValueStr")]
        public static extern bool OptionSetValueStr(IntPtr hMplOpt, string ValueStr);
        /// <summary>
        /// Resetting to the default takes only the handle. The default itself can be read as a
        /// double or as text.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionSetValueToDefault")]
        public static extern bool OptionSetValueToDefault(IntPtr hMplOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionGetDefaultValue")]
        public static extern double OptionGetDefaultValue(IntPtr hMplOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionGetDefaultValueStr")]
        private static extern IntPtr _OptionGetDefaultValueStr(IntPtr hMplOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionGetDefaultValueStrBuf")]
        public static extern int OptionGetDefaultValueStrBuf(IntPtr hMplOpt, StringBuilder ValueStr, int BufLen);
        /// <summary>
        /// The maximum and minimum come back as doubles, whatever the option's type.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionGetMaxValue")]
        public static extern double OptionGetMaxValue(IntPtr hMplOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionGetMinValue")]
        public static extern double OptionGetMinValue(IntPtr hMplOpt);
        /// <summary>
        /// This returns a bool through native BOOL conversion, read from the option handle alone.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLOptionIsChanged")]
        public static extern bool OptionIsChanged(IntPtr hMplOpt);

        // Solver Functions
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverGetNr")]
        public static extern int SolverGetNr(IntPtr hSolver);
        /// <summary>
        /// Four private pointer imports cover the solver's name, filename, pathname and version.
        /// Each is wrapped by a public method further down that copies the text.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverGetName")]
        private static extern IntPtr _SolverGetName(IntPtr hSolver);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverGetFilename")]
        private static extern IntPtr _SolverGetFilename(IntPtr hSolver);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverGetPathname")]
        private static extern IntPtr _SolverGetPathname(IntPtr hSolver);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverGetVersionStr")]
        private static extern IntPtr _SolverGetVersionStr(IntPtr hSolver);
        /// <summary>
        /// These are the buffer counterparts of the four solver text queries. The StringBuilder
        /// capacity must be at least BufLen for each.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverGetNameBuf")]
        public static extern int SolverGetNameBuf(IntPtr hSolver, StringBuilder SolverName, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverGetFilenameBuf")]
        public static extern int SolverGetFilenameBuf(IntPtr hSolver, StringBuilder Filename, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverGetPathnameBuf")]
        public static extern int SolverGetPathnameBuf(IntPtr hSolver, StringBuilder Pathname, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverGetVersionStrBuf")]
        public static extern int SolverGetVersionStrBuf(IntPtr hSolver, StringBuilder VersionStr, int BufLen);
        /// <summary>
        /// The count pairs with SolverGetOption(hSolver, OptionNr), whose IntPtr result is the
        /// hSolvOpt taken by the SolverOption imports.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverGetOptionCount")]
        public static extern int SolverGetOptionCount(IntPtr hSolver);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverGetOption")]
        public static extern IntPtr SolverGetOption(IntPtr hSolver, int OptionNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverGetOptionByID")]
        public static extern IntPtr SolverGetOptionByID(IntPtr hSolver, int OptionID);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverGetOptionByName")]
        public static extern IntPtr SolverGetOptionByName(IntPtr hSolver, string OptionName);
        /// <summary>
        /// These translate an ID or a name into the option number accepted by SolverGetOption.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverGetOptionNrByID")]
        public static extern int SolverGetOptionNrByID(IntPtr hSolver, int OptionID);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverGetOptionNrByName")]
        public static extern int SolverGetOptionNrByName(IntPtr hSolver, string OptionName);
        /// <summary>
        /// Reading and writing by name use doubles. The setter returns a bool converted from native
        /// BOOL.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionNameGetValue")]
        public static extern double SolverOptionNameGetValue(IntPtr hSolver, string OptionName);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionNameSetValue")]
        public static extern bool SolverOptionNameSetValue(IntPtr hSolver, string OptionName, double Value);
        /// <summary>
        /// The type comes back as an int, with bool predicates for the integer and real cases.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionGetType")]
        public static extern int SolverOptionGetType(IntPtr hSolvOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionIsTypeInteger")]
        public static extern bool SolverOptionIsTypeInteger(IntPtr hSolvOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionIsTypeReal")]
        public static extern bool SolverOptionIsTypeReal(IntPtr hSolvOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionGetName")]
        private static extern IntPtr _SolverOptionGetName(IntPtr hSolvOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionGetNameBuf")]
        public static extern int SolverOptionGetNameBuf(IntPtr hSolvOpt, StringBuilder OptionName, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionGetID")]
        public static extern int SolverOptionGetID(IntPtr hSolvOpt);
        /// <summary>
        /// GetID and GetParamID are two separate int values on the same option handle. They come
        /// from different exports and are not interchangeable.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionGetParamID")]
        public static extern int SolverOptionGetParamID(IntPtr hSolvOpt);
        /// <summary>
        /// These are the value accessors on the handle, avoiding the name lookup of the
        /// SolverOptionName calls.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionGetValue")]
        public static extern double SolverOptionGetValue(IntPtr hSolvOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionSetValue")]
        public static extern bool SolverOptionSetValue(IntPtr hSolvOpt, double Value);
        /// <summary>
        /// The reset to default takes only the handle, and the default value can be read back as a
        /// double.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionSetValueToDefault")]
        public static extern bool SolverOptionSetValueToDefault(IntPtr hSolvOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionGetDefaultValue")]
        public static extern double SolverOptionGetDefaultValue(IntPtr hSolvOpt);
        /// <summary>
        /// The minimum and maximum are read as doubles from the option handle.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionGetMinValue")]
        public static extern double SolverOptionGetMinValue(IntPtr hSolvOpt);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionGetMaxValue")]
        public static extern double SolverOptionGetMaxValue(IntPtr hSolvOpt);
        /// <summary>
        /// This returns a bool through native BOOL conversion.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolverOptionIsChanged")]
        public static extern bool SolverOptionIsChanged(IntPtr hSolvOpt);

        // Model Functions
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetWorkingDir")]
        private static extern IntPtr _ModelGetWorkingDir(IntPtr hModel);
        /// <summary>
        /// The working directory is read through a caller-sized buffer or the wrapped pointer form,
        /// and written by ANSI path with a bool result.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetWorkingDirBuf")]
        public static extern int ModelGetWorkingDirBuf(IntPtr hModel, StringBuilder WorkDir, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetWorkingDir")]
        public static extern bool ModelSetWorkingDir(IntPtr hModel, string WorkDir);
        /// <summary>
        /// The filename has the usual get pair and an ANSI setter. Each is a separate export from
        /// the pathname calls below.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetFilename")]
        private static extern IntPtr _ModelGetFilename(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetFilenameBuf")]
        public static extern int ModelGetFilenameBuf(IntPtr hModel, StringBuilder Filename, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetFilename")]
        public static extern bool ModelSetFilename(IntPtr hModel, string Filename);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetPathname")]
        private static extern IntPtr _ModelGetPathname(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetPathnameBuf")]
        public static extern int ModelGetPathnameBuf(IntPtr hModel, StringBuilder Pathname, int BufLen);
        /// <summary>
        /// The pathname setter takes an ANSI string and returns a bool.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetPathname")]
        public static extern bool ModelSetPathname(IntPtr hModel, string Pathname);
        /// <summary>
        /// The total symbol count takes only the model handle. The next import narrows the count to
        /// one int SymbolType.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetSymbolCount")]
        public static extern int ModelGetSymbolCount(IntPtr hModel);
        /// <summary>
        /// SymbolType is a plain int passed through unchanged.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetSymbolTypeCount")]
        public static extern int ModelGetSymbolTypeCount(IntPtr hModel, int SymbolType);
        /// <summary>
        /// Lookups by name return an int symbol number, and the NameType variant narrows the search
        /// to one SymbolType.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetSymbolNrByName")]
        public static extern int ModelGetSymbolNrByName(IntPtr hModel, string SymbolName);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetSymbolNrByNameType")]
        public static extern int ModelGetSymbolNrByNameType(IntPtr hModel, string SymbolName, int SymbolType);
        /// <summary>
        /// Two numbers appear in these signatures: a symbol number, and a TypeNr paired with a
        /// SymbolType. These calls convert between them, so the int passed in is always read
        /// together with the SymbolType argument.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetSymbolNrByTypeNr")]
        public static extern int ModelGetSymbolNrByTypeNr(IntPtr hModel, int TypeNr, int SymbolType);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetTypeNrBySymbolNameType")]
        public static extern int ModelGetTypeNrBySymbolNameType(IntPtr hModel, string SymbolName, int SymbolType);
        /// <summary>
        /// This maps a TypeNr within a SymbolType to a table number, another int distinct from both
        /// the symbol number and the type number.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetTableNrBySymbolTypeNr")]
        public static extern int ModelGetTableNrBySymbolTypeNr(IntPtr hModel, int TypeNr, int SymbolType);
        /// <summary>
        /// The model name has the usual get pair and an ANSI setter returning a bool.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetName")]
        private static extern IntPtr _ModelGetName(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetNameBuf")]
        public static extern int ModelGetNameBuf(IntPtr hModel, StringBuilder ModelName, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetName")]
        public static extern bool ModelSetName(IntPtr hModel, string ModelName);
        /// <summary>
        /// The model title follows the same get-pair and setter pattern as the name.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetTitle")]
        private static extern IntPtr _ModelGetTitle(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetTitleBuf")]
        public static extern int ModelGetTitleBuf(IntPtr hModel, StringBuilder TitleStr, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetTitle")]
        public static extern bool ModelSetTitle(IntPtr hModel, string TitleStr);
        /// <summary>
        /// This is reached through the wrapper ModelGetSourceStatements, which copies the text with
        /// PtrToStringAnsi.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetSourceStatements")]
        private static extern IntPtr _ModelGetSourceStatements(IntPtr hModel);
        /// <summary>
        /// CancelAsap takes only the model handle and returns a bool.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelCancelAsap")]
        public static extern bool ModelCancelAsap(IntPtr hModel);
        /// <summary>
        /// ClearModel and ReleaseAllMemory each take just the model handle and return a bool.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelClearModel")]
        public static extern bool ModelClearModel(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelReleaseAllMemory")]
        public static extern bool ModelReleaseAllMemory(IntPtr hModel);
        /// <summary>
        /// DefineStr is one ANSI string, and the marshaler converts it for the duration of the
        /// call.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetDefineStrings")]
        public static extern bool ModelSetDefineStrings(IntPtr hModel, string DefineStr);
        /// <summary>
        /// CheckSyntax and the read calls below take an ANSI filename and return an int, not a
        /// bool.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelCheckSyntax")]
        public static extern int ModelCheckSyntax(IntPtr hModel, string Filename);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelReadFile")]
        public static extern int ModelReadFile(IntPtr hModel, string Filename);
        /// <summary>
        /// The part of the file to read is bounded two ways: StartLineNr and EndLineCount as ints,
        /// and StartLineStr and EndLineStr as ANSI text.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelReadFilePart")]
        public static extern int ModelReadFilePart(IntPtr hModel, string Filename, int StartLineNr, int EndLineCount, string StartLineStr, string EndLineStr);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelReadModel")]
        public static extern int ModelReadModel(IntPtr hModel, string Filename);
        /// <summary>
        /// Parse and ParseModel take source text directly instead of a filename. Both return an
        /// int.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelParse")]
        public static extern int ModelParse(IntPtr hModel, string SourceStr);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelParseModel")]
        public static extern int ModelParseModel(IntPtr hModel, string SourceStr);
        /// <summary>
        /// The hSolver argument comes from AddSolver, GetSolver, GetSolverByName or
        /// GetCurrentSolver. The result is an int.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSolve")]
        public static extern int ModelSolve(IntPtr hModel, IntPtr hSolver);
        /// <summary>
        /// The last result is an int read from and written to the model handle. The setter reports
        /// success as a bool.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetLastResult")]
        public static extern int ModelGetLastResult(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetLastResult")]
        public static extern bool ModelSetLastResult(IntPtr hModel, int Result);
        /// <summary>
        /// The result string has the usual pointer and buffer pair plus an ANSI setter.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetResultString")]
        private static extern IntPtr _ModelGetResultString(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetResultStringBuf")]
        public static extern int ModelGetResultStringBuf(IntPtr hModel, StringBuilder ResultStr, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetResultString")]
        public static extern bool ModelSetResultString(IntPtr hModel, string ResultStr);
        /// <summary>
        /// BeepFlag and the getter's result both cross as 4-byte native BOOLs.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelIsBeepAfterSolve")]
        public static extern bool ModelIsBeepAfterSolve(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetBeepAfterSolve")]
        public static extern bool ModelSetBeepAfterSolve(IntPtr hModel, bool BeepFlag);
        /// <summary>
        /// The MPS, solution and mapping writers each take an ANSI filename and return a bool.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelWriteMpsFile")]
        public static extern bool ModelWriteMpsFile(IntPtr hModel, string Filename);
        /// <summary>
        /// InputFileType is a plain int passed through with no check in this class.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelWriteInputFile")]
        public static extern bool ModelWriteInputFile(IntPtr hModel, string Filename, int InputFileType);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelWriteSolutionFile")]
        public static extern bool ModelWriteSolutionFile(IntPtr hModel, string Filename);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelWriteMappingFile")]
        public static extern bool ModelWriteMappingFile(IntPtr hModel, string Filename);
        /// <summary>
        /// This takes an ANSI declaration and an ANSI expression and returns an int.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddIndexSet")]
        public static extern int ModelAddIndexSet(IntPtr hModel, string IndexDecl, string IndexExpr);
        /// <summary>
        /// The numeric range is given by two ints, LoRange and HiRange.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddIndexNumRange")]
        public static extern int ModelAddIndexNumRange(IntPtr hModel, string IndexDecl, int LoRange, int HiRange);
        /// <summary>
        /// A name range adds PrefixStr in front of the same LoRange and HiRange pair.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddIndexNameRange")]
        public static extern int ModelAddIndexNameRange(IntPtr hModel, string IndexDecl, string PrefixStr, int LoRange, int HiRange);
        /// <summary>
        /// NumValues is a blittable int[], pinned and passed as a pointer for the call only, and
        /// Count tells native code how many ints to read. Count must not exceed NumValues.Length:
        /// an array of 3 with Count 5 lets native code read two ints past the end.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddIndexNumSet")]
        public static extern int ModelAddIndexNumSet(IntPtr hModel, string IndexDecl, int[] NumValues, int Count);
        /// <summary>
        /// The names arrive as one ANSI string together with a separate Count.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddIndexNameSetStr")]
        public static extern int ModelAddIndexNameSetStr(IntPtr hModel, string IndexDecl, string NameValues, int Count);
        /// <summary>
        /// The alias is given by an int AliasNr.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddIndexAlias")]
        public static extern int ModelAddIndexAlias(IntPtr hModel, string IndexDecl, int AliasNr);
        /// <summary>
        /// Each Ex variant adds an ANSI IndexAttr and an int IndexType as trailing parameters. The
        /// int is not checked against any constant group here.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddIndexSetEx")]
        public static extern int ModelAddIndexSetEx(IntPtr hModel, string IndexDecl, string IndexExpr, string IndexAttr, int IndexType);
        /// <summary>
        /// The Ex range forms use IndexName where the plain forms use IndexDecl. Only the parameter
        /// name differs; both marshal as ANSI strings.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddIndexNumRangeEx")]
        public static extern int ModelAddIndexNumRangeEx(IntPtr hModel, string IndexName, int LoRange, int HiRange, string IndexAttr, int IndexType);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddIndexNameRangeEx")]
        public static extern int ModelAddIndexNameRangeEx(IntPtr hModel, string IndexName, string PrefixStr, int LoRange, int HiRange, string IndexAttr, int IndexType);
        /// <summary>
        /// The int[] and Count rule of ModelAddIndexNumSet applies here too, with IndexAttr and
        /// IndexType passed after them.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddIndexNumSetEx")]
        public static extern int ModelAddIndexNumSetEx(IntPtr hModel, string IndexDecl, int[] NumValues, int Count, string IndexAttr, int IndexType);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddIndexNameSetStrEx")]
        public static extern int ModelAddIndexNameSetStrEx(IntPtr hModel, string IndexDecl, string NameValues, int Count, string IndexAttr, int IndexType);
        /// <summary>
        /// The Set variants take an int IndexNr instead of a declaration string and return a bool.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetIndexNumRange")]
        public static extern bool ModelSetIndexNumRange(IntPtr hModel, int IndexNr, int LoRange, int HiRange);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetIndexNameRange")]
        public static extern bool ModelSetIndexNameRange(IntPtr hModel, int IndexNr, string PrefixStr, int LoRange, int HiRange);
        /// <summary>
        /// Count again must not exceed NumValues.Length, because the array is passed as a bare
        /// pinned pointer.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetIndexNumSet")]
        public static extern bool ModelSetIndexNumSet(IntPtr hModel, int IndexNr, int[] NumValues, int Count);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetIndexNameSetStr")]
        public static extern bool ModelSetIndexNameSetStr(IntPtr hModel, int IndexNr, string NameValues, int Count);
        /// <summary>
        /// The alias setter links two indexes by their int numbers.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetIndexAlias")]
        public static extern bool ModelSetIndexAlias(IntPtr hModel, int IndexNr, int AliasNr);
        /// <summary>
        /// A data constant is added by ANSI name with a double value, and the call returns an int.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddDataConstant")]
        public static extern int ModelAddDataConstant(IntPtr hModel, string DataConstName, double ConstValue);
        /// <summary>
        /// The Ex form supplies the value as an ANSI expression with attributes instead of a
        /// double.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddDataConstantEx")]
        public static extern int ModelAddDataConstantEx(IntPtr hModel, string DataConstName, string DataExpr, string DataAttr);
        /// <summary>
        /// This updates a constant by int number and returns a bool.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetDataConstantValue")]
        public static extern bool ModelSetDataConstantValue(IntPtr hModel, int DataConstNr, double ConstValue);
        /// <summary>
        /// Data strings mirror the constant calls with a string value, and the Ex form takes an
        /// expression and attributes.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddDataString")]
        public static extern int ModelAddDataString(IntPtr hModel, string DataStringName, string StringValue);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddDataStringEx")]
        public static extern int ModelAddDataStringEx(IntPtr hModel, string DataStringName, string DataExpr, string DataAttr);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetDataStringValue")]
        public static extern bool ModelSetDataStringValue(IntPtr hModel, int DataStringNr, string StringValue);
        /// <summary>
        /// This adds a vector from declaration and expression text and returns an int.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddDataVector")]
        public static extern int ModelAddDataVector(IntPtr hModel, string DataDecl, string DataExpr);
        /// <summary>
        /// DataValues is pinned for the call and DataCount says how many doubles native code reads,
        /// so DataCount must not exceed DataValues.Length.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddDataVectorDense")]
        public static extern int ModelAddDataVectorDense(IntPtr hModel, string DataDecl, double[] DataValues, int DataCount);
        /// <summary>
        /// Subscripts and DataValues are each pinned and passed as bare pointers, and DataCount
        /// counts the values. How many subscripts native code reads per value is set natively, so
        /// Subscripts must be long enough for that.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddDataVectorSparse")]
        public static extern int ModelAddDataVectorSparse(IntPtr hModel, string DataDecl, int[] Subscripts, double[] DataValues, int DataCount);
        /// <summary>
        /// The Ex forms add an ANSI DataAttr and an int DataType after the data arguments.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddDataVectorEx")]
        public static extern int ModelAddDataVectorEx(IntPtr hModel, string DataDecl, string DataExpr, string DataAttr, int DataType);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddDataVectorDenseEx")]
        public static extern int ModelAddDataVectorDenseEx(IntPtr hModel, string DataDecl, double[] DataValues, int DataCount, string DataAttr, int DataType);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddDataVectorSparseEx")]
        public static extern int ModelAddDataVectorSparseEx(IntPtr hModel, string DataDecl, int[] Subscripts, double[] DataValues, int DataCount, string DataAttr, int DataType);
        /// <summary>
        /// These replace values in an existing vector chosen by int VectorNr, under the same length
        /// rules as the Add forms.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetDataVectorValuesDense")]
        public static extern bool ModelSetDataVectorValuesDense(IntPtr hModel, int VectorNr, double[] DataValues, int DataCount);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetDataVectorValuesSparse")]
        public static extern bool ModelSetDataVectorValuesSparse(IntPtr hModel, int VectorNr, int[] Subscripts, double[] DataValues, int DataCount);
        /// <summary>
        /// Subscripts is passed as a pointer with no count, so native code alone decides how many
        /// ints to read from it.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelSetDataVectorSingleValue")]
        public static extern bool ModelSetDataVectorSingleValue(IntPtr hModel, int VectorNr, int[] Subscripts, double DataValue);
        /// <summary>
        /// A variable is added by ANSI name, or as a vector from a declaration, and each call
        /// returns an int.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddPlainVariable")]
        public static extern int ModelAddPlainVariable(IntPtr hModel, string VarName);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddVariableVector")]
        public static extern int ModelAddVariableVector(IntPtr hModel, string VarDecl);
        /// <summary>
        /// The Ex forms add an ANSI VarAttr and a plain int VarType.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddPlainVariableEx")]
        public static extern int ModelAddPlainVariableEx(IntPtr hModel, string VarName, string VarAttr, int VarType);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddVariableVectorEx")]
        public static extern int ModelAddVariableVectorEx(IntPtr hModel, string VarDecl, string VarAttr, int VarType);
        /// <summary>
        /// A macro is added with an ANSI name and expression.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddMacro")]
        public static extern int ModelAddMacro(IntPtr hModel, string MacroName, string MacroExpr);
        /// <summary>
        /// ObjectSense is a plain int that comes before the expression text.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddObjective")]
        public static extern int ModelAddObjective(IntPtr hModel, string ObjectName, int ObjectSense, string ObjectExpr);
        /// <summary>
        /// Constraints come in plain and vector forms taking ANSI name or declaration text plus an
        /// expression.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddPlainConstraint")]
        public static extern int ModelAddPlainConstraint(IntPtr hModel, string ConName, string ConExpr);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddConstraintVector")]
        public static extern int ModelAddConstraintVector(IntPtr hModel, string ConDecl, string ConExpr);
        /// <summary>
        /// The Ex forms add an ANSI ConAttr after the expression.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddPlainConstraintEx")]
        public static extern int ModelAddPlainConstraintEx(IntPtr hModel, string ConName, string ConExpr, string ConAttr);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelAddConstraintVectorEx")]
        public static extern int ModelAddConstraintVectorEx(IntPtr hModel, string ConDecl, string ConExpr, string ConAttr);
        /// <summary>
        /// Passing a delegate here makes the marshaler create a native function pointer for it.
        /// That pointer stays valid only while the delegate object is reachable, so the caller
        /// keeps the delegate in a field for as long as native code may call it. An inline lambda
        /// with no other reference can be collected, after which a callback jumps into released
        /// code.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelRegisterMessageLogCallback")]
        public static extern bool ModelRegisterMessageLogCallback(IntPtr hModel, MPL_MSGLOG_CB MsgLogCB, IntPtr hUserParam);
        /// <summary>
        /// This registers the one callback that returns a double, with the same lifetime rule for
        /// the delegate.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelRegisterReqDataValueCallback")]
        public static extern bool ModelRegisterReqDataValueCallback(IntPtr hModel, MPL_REQDATAVAL_CB ReqDataValueCB, IntPtr hUserParam);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelRegisterStatusHeaderCallback")]
        public static extern bool ModelRegisterStatusHeaderCallback(IntPtr hModel, MPL_HEADER_CB StatusHeaderCB, IntPtr hUserParam);
        /// <summary>
        /// This takes an MPL_COUNTER_CB. Each registration import accepts exactly one delegate
        /// type, so mismatches fail at compile time.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelRegisterStatusCounterCallback")]
        public static extern bool ModelRegisterStatusCounterCallback(IntPtr hModel, MPL_COUNTER_CB StatusCounterCB, IntPtr hUserParam);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelRegisterStatusFilenameCallback")]
        public static extern bool ModelRegisterStatusFilenameCallback(IntPtr hModel, MPL_FILENAME_CB StatusFilenameCB, IntPtr hUserParam);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelRegisterStatusMemUsedCallback")]
        public static extern bool ModelRegisterStatusMemUsedCallback(IntPtr hModel, MPL_MEMUSED_CB StatusMemUsedCB, IntPtr hUserParam);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelRegisterStatusAlgorithmCallback")]
        public static extern bool ModelRegisterStatusAlgorithmCallback(IntPtr hModel, MPL_ALGORITHM_CB StatusAlgorithmCB, IntPtr hUserParam);
        /// <summary>
        /// The solver-side registrations follow the same pattern, each pairing hModel with its own
        /// delegate type and an IntPtr hUserParam.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelRegisterSolverMsgLogCallback")]
        public static extern bool ModelRegisterSolverMsgLogCallback(IntPtr hModel, MPL_SOLMSGLOG_CB SolverMsgLogCB, IntPtr hUserParam);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelRegisterSolverLPIterCallback")]
        public static extern bool ModelRegisterSolverLPIterCallback(IntPtr hModel, MPL_LPITER_CB SolverLPIterCB, IntPtr hUserParam);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelRegisterSolverPresolveCallback")]
        public static extern bool ModelRegisterSolverPresolveCallback(IntPtr hModel, MPL_PRESOLVE_CB SolverPresolveCB, IntPtr hUserParam);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelRegisterSolverMipNodeCallback")]
        public static extern bool ModelRegisterSolverMipNodeCallback(IntPtr hModel, MPL_MIPNODE_CB SolverMipNodeCB, IntPtr hUserParam);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelRegisterSolverMipImproveCallback")]
        public static extern bool ModelRegisterSolverMipImproveCallback(IntPtr hModel, MPL_MIPIMPROVE_CB SolverMipImproveCB, IntPtr hUserParam);
        /// <summary>
        /// This registers a callback that receives only the two handles.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelRegisterSolverTerminateCallback")]
        public static extern bool ModelRegisterSolverTerminateCallback(IntPtr hModel, MPL_TERMINATE_CB SolverTerminateCB, IntPtr hUserParam);
        /// <summary>
        /// The error number, line number and token column come back as plain ints from the model
        /// handle.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetErrorNumber")]
        public static extern int ModelGetErrorNumber(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetErrorLineNr")]
        public static extern int ModelGetErrorLineNr(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetErrorTokenColumn")]
        public static extern int ModelGetErrorTokenColumn(IntPtr hModel);
        /// <summary>
        /// The error text pieces come back as pointer forms, each copied by a public wrapper
        /// further down.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetErrorMessage")]
        private static extern IntPtr _ModelGetErrorMessage(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetErrorHeader")]
        private static extern IntPtr _ModelGetErrorHeader(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetErrorLineStr")]
        private static extern IntPtr _ModelGetErrorLineStr(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetErrorTokenStr")]
        private static extern IntPtr _ModelGetErrorTokenStr(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetErrorFilename")]
        private static extern IntPtr _ModelGetErrorFilename(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetErrorPathname")]
        private static extern IntPtr _ModelGetErrorPathname(IntPtr hModel);
        /// <summary>
        /// These are the buffer forms of the same six error texts. Each needs a StringBuilder whose
        /// capacity is at least BufLen.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetErrorMessageBuf")]
        public static extern int ModelGetErrorMessageBuf(IntPtr hModel, StringBuilder MessageStr, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetErrorHeaderBuf")]
        public static extern int ModelGetErrorHeaderBuf(IntPtr hModel, StringBuilder HeaderStr, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetErrorLineStrBuf")]
        public static extern int ModelGetErrorLineStrBuf(IntPtr hModel, StringBuilder LineStr, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetErrorTokenStrBuf")]
        public static extern int ModelGetErrorTokenStrBuf(IntPtr hModel, StringBuilder TokenStr, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetErrorFilenameBuf")]
        public static extern int ModelGetErrorFilenameBuf(IntPtr hModel, StringBuilder Filename, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLModelGetErrorPathnameBuf")]
        public static extern int ModelGetErrorPathnameBuf(IntPtr hModel, StringBuilder Pathname, int BufLen);

        // Matrix Functions
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetTitle")]
        private static extern IntPtr _MatrixGetTitle(IntPtr hModel);
        /// <summary>
        /// The matrix title has a buffer getter and an ANSI setter. Its pointer form is wrapped by
        /// MatrixGetTitle.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetTitleBuf")]
        public static extern int MatrixGetTitleBuf(IntPtr hModel, StringBuilder TitleStr, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixSetTitle")]
        public static extern bool MatrixSetTitle(IntPtr hModel, string TitleStr);
        /// <summary>
        /// The synchronized flag crosses as a native BOOL in both directions.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixIsSynchronized")]
        public static extern bool MatrixIsSynchronized(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixSetSynchronized")]
        public static extern bool MatrixSetSynchronized(IntPtr hModel, bool SyncFlag);
        /// <summary>
        /// The density is returned as a double.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetDensity")]
        public static extern double MatrixGetDensity(IntPtr hModel);
        /// <summary>
        /// The objective name uses the usual pointer, buffer and ANSI setter trio.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetObjectName")]
        private static extern IntPtr _MatrixGetObjectName(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetObjectNameBuf")]
        public static extern int MatrixGetObjectNameBuf(IntPtr hModel, StringBuilder ObjectName, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixSetObjectName")]
        public static extern bool MatrixSetObjectName(IntPtr hModel, string ObjectName);
        /// <summary>
        /// The maximize flag is a bool converted to and from a native BOOL.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixIsObjectMaximize")]
        public static extern bool MatrixIsObjectMaximize(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixSetObjectMaximize")]
        public static extern bool MatrixSetObjectMaximize(IntPtr hModel, bool MaximizeFlag);
        /// <summary>
        /// The objective constant is read and written as a double.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetObjectConst")]
        public static extern double MatrixGetObjectConst(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixSetObjectConst")]
        public static extern bool MatrixSetObjectConst(IntPtr hModel, double ObjectConst);
        /// <summary>
        /// The quadratic count is returned as an int from the model handle.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetObjectQuadCount")]
        public static extern int MatrixGetObjectQuadCount(IntPtr hModel);
        /// <summary>
        /// AddConstraints and AddVariables take an int Count and return an int.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixAddConstraints")]
        public static extern int MatrixAddConstraints(IntPtr hModel, int Count);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixAddVariables")]
        public static extern int MatrixAddVariables(IntPtr hModel, int Count);
        /// <summary>
        /// ConNr comes before VarNr in both the setter and the getter. Swapping the two ints
        /// compiles but addresses a different cell.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixSetNonzeroValue")]
        public static extern bool MatrixSetNonzeroValue(IntPtr hModel, int ConNr, int VarNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetNonzeroValue")]
        public static extern double MatrixGetNonzeroValue(IntPtr hModel, int ConNr, int VarNr);
        /// <summary>
        /// The nonzero and constraint counts, and the per-kind constraint counts that follow, are
        /// each a separate int export taking only the model handle.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetNonzeroCount")]
        public static extern int MatrixGetNonzeroCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetConstraintCount")]
        public static extern int MatrixGetConstraintCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetConUsedCount")]
        public static extern int MatrixGetConUsedCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetConRHSCount")]
        public static extern int MatrixGetConRHSCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetConRangeCount")]
        public static extern int MatrixGetConRangeCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetConLessThanCount")]
        public static extern int MatrixGetConLessThanCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetConGreaterThanCount")]
        public static extern int MatrixGetConGreaterThanCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetConEqualCount")]
        public static extern int MatrixGetConEqualCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetConStageCount")]
        public static extern int MatrixGetConStageCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetConNonlinearCount")]
        public static extern int MatrixGetConNonlinearCount(IntPtr hModel);
        /// <summary>
        /// Each variable count is a separate int export, read from the model handle with no other
        /// argument.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetVariableCount")]
        public static extern int MatrixGetVariableCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetVarUsedCount")]
        public static extern int MatrixGetVarUsedCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetVarObjectCount")]
        public static extern int MatrixGetVarObjectCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetVarLowerCount")]
        public static extern int MatrixGetVarLowerCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetVarUpperCount")]
        public static extern int MatrixGetVarUpperCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetVarInitCount")]
        public static extern int MatrixGetVarInitCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetVarPriorityCount")]
        public static extern int MatrixGetVarPriorityCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetVarIntegerCount")]
        public static extern int MatrixGetVarIntegerCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetVarBinaryCount")]
        public static extern int MatrixGetVarBinaryCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetVarFreeCount")]
        public static extern int MatrixGetVarFreeCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetVarSemiContCount")]
        public static extern int MatrixGetVarSemiContCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetVarSosCount")]
        public static extern int MatrixGetVarSosCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetVarStageCount")]
        public static extern int MatrixGetVarStageCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLMatrixGetVarNonlinearCount")]
        public static extern int MatrixGetVarNonlinearCount(IntPtr hModel);

        // Solution Functions
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionIsAvailable")]
        public static extern bool SolutionIsAvailable(IntPtr hModel);
        /// <summary>
        /// The availability, range, feasibility and stochastic checks all return bools from native
        /// BOOL conversion.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionIsRangesAvailable")]
        public static extern bool SolutionIsRangesAvailable(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionIsFeasible")]
        public static extern bool SolutionIsFeasible(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionIsStochastic")]
        public static extern bool SolutionIsStochastic(IntPtr hModel);
        /// <summary>
        /// These return ints from the model handle rather than bools.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionVarNotFeasible")]
        public static extern int SolutionVarNotFeasible(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionConNotFeasible")]
        public static extern int SolutionConNotFeasible(IntPtr hModel);
        /// <summary>
        /// The result code is an int, and its text has the usual pointer and buffer forms.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetResultCode")]
        public static extern int SolutionGetResultCode(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetResultString")]
        private static extern IntPtr _SolutionGetResultString(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetResultStringBuf")]
        public static extern int SolutionGetResultStringBuf(IntPtr hModel, StringBuilder ResultStr, int BufLen);
        /// <summary>
        /// The objective value is a double read from the model handle.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetObjectValue")]
        public static extern double SolutionGetObjectValue(IntPtr hModel);
        /// <summary>
        /// The MIP best bound is a double from its own export.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetMipBestBound")]
        public static extern double SolutionGetMipBestBound(IntPtr hModel);
        /// <summary>
        /// The setter returns an int rather than a bool, unlike most setters here.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionSetStochScenNr")]
        public static extern int SolutionSetStochScenNr(IntPtr hModel, int ScenNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetStochScenNr")]
        public static extern int SolutionGetStochScenNr(IntPtr hModel);
        /// <summary>
        /// The row and column counts are ints from separate exports.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetRowCount")]
        public static extern int SolutionGetRowCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetColumnCount")]
        public static extern int SolutionGetColumnCount(IntPtr hModel);
        /// <summary>
        /// The iteration, node and improvement counts are ints taken from the model handle.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetIterationCount")]
        public static extern int SolutionGetIterationCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetMipNodeCount")]
        public static extern int SolutionGetMipNodeCount(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetMipImproveCount")]
        public static extern int SolutionGetMipImproveCount(IntPtr hModel);
        /// <summary>
        /// Each timing is a double from its own export. Units are not stated in these declarations.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetParserTime")]
        public static extern double SolutionGetParserTime(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetDataImportTime")]
        public static extern double SolutionGetDataImportTime(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetSolverTime")]
        public static extern double SolutionGetSolverTime(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetMipImproveTime")]
        public static extern double SolutionGetMipImproveTime(IntPtr hModel);
        [DllImport("Mpllib.dll", EntryPoint="MPLSolutionGetExportSolTime")]
        public static extern double SolutionGetExportSolTime(IntPtr hModel);

        // Variable Functions
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableGetName")]
        private static extern IntPtr _VariableGetName(IntPtr hModel, int VarNr);
        /// <summary>
        /// This is the private Alloc form. Its wrapper copies the text and hands the pointer to
        /// FreeNameStrAlloc, unlike the plain pointer form just above, which is never freed here.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableGetNameAlloc")]
        private static extern IntPtr _VariableGetNameAlloc(IntPtr hModel, int VarNr);
        /// <summary>
        /// This copies the variable name into a caller StringBuilder whose capacity must be at
        /// least BufLen.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableGetNameBuf")]
        public static extern int VariableGetNameBuf(IntPtr hModel, int VarNr, StringBuilder VarName, int BufLen);
        /// <summary>
        /// The name is set by int VarNr with an ANSI string.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetName")]
        public static extern bool VariableSetName(IntPtr hModel, int VarNr, string VarName);
        /// <summary>
        /// This maps an ANSI name to an int variable number.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableLocateName")]
        public static extern int VariableLocateName(IntPtr hModel, string VarName);
        /// <summary>
        /// The solver column number is a separate int from VarNr, returned per variable.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableGetSolverColNr")]
        public static extern int VariableGetSolverColNr(IntPtr hModel, int VarNr);
        /// <summary>
        /// The type comes back as an int, and the Is predicates that follow each return a bool
        /// converted from native BOOL.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableGetType")]
        public static extern int VariableGetType(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableIsUsed")]
        public static extern bool VariableIsUsed(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableIsInteger")]
        public static extern bool VariableIsInteger(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableIsBinary")]
        public static extern bool VariableIsBinary(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableIsFree")]
        public static extern bool VariableIsFree(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableIsSemiCont")]
        public static extern bool VariableIsSemiCont(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableIsSOS")]
        public static extern bool VariableIsSOS(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableIsNonlinear")]
        public static extern bool VariableIsNonlinear(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableIsFeasible")]
        public static extern bool VariableIsFeasible(IntPtr hModel, int VarNr);
        /// <summary>
        /// SetType takes a plain int, and the flag setters after it each pass a bool as a 4-byte
        /// native BOOL.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetType")]
        public static extern bool VariableSetType(IntPtr hModel, int VarNr, int VarType);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetUsed")]
        public static extern bool VariableSetUsed(IntPtr hModel, int VarNr, bool IsUsed);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetInteger")]
        public static extern bool VariableSetInteger(IntPtr hModel, int VarNr, bool IsInteger);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetBinary")]
        public static extern bool VariableSetBinary(IntPtr hModel, int VarNr, bool IsBinary);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetFree")]
        public static extern bool VariableSetFree(IntPtr hModel, int VarNr, bool IsFree);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetSemiCont")]
        public static extern bool VariableSetSemiCont(IntPtr hModel, int VarNr, bool IsSemiCont);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetSOS")]
        public static extern bool VariableSetSOS(IntPtr hModel, int VarNr, bool IsSos);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetNonlinear")]
        public static extern bool VariableSetNonlinear(IntPtr hModel, int VarNr, bool IsNonlinear);
        /// <summary>
        /// The coefficient, bounds and initial value are doubles. The priority and stage number are
        /// ints.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableGetObjectCoeff")]
        public static extern double VariableGetObjectCoeff(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableGetLowerBound")]
        public static extern double VariableGetLowerBound(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableGetUpperBound")]
        public static extern double VariableGetUpperBound(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableGetInitValue")]
        public static extern double VariableGetInitValue(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableGetPriorityValue")]
        public static extern int VariableGetPriorityValue(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableGetStageNr")]
        public static extern int VariableGetStageNr(IntPtr hModel, int VarNr);
        /// <summary>
        /// Each setter takes VarNr and a value of the same type its getter returns, and reports
        /// success as a bool.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetObjectCoeff")]
        public static extern bool VariableSetObjectCoeff(IntPtr hModel, int VarNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetLowerBound")]
        public static extern bool VariableSetLowerBound(IntPtr hModel, int VarNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetUpperBound")]
        public static extern bool VariableSetUpperBound(IntPtr hModel, int VarNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetInitValue")]
        public static extern bool VariableSetInitValue(IntPtr hModel, int VarNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetPriorityValue")]
        public static extern bool VariableSetPriorityValue(IntPtr hModel, int VarNr, int Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetStageNr")]
        public static extern bool VariableSetStageNr(IntPtr hModel, int VarNr, int StageNr);
        /// <summary>
        /// The activity, reduced cost and objective ranges are read as doubles per VarNr.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableGetActivity")]
        public static extern double VariableGetActivity(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableGetReducedCost")]
        public static extern double VariableGetReducedCost(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableGetObjLoRange")]
        public static extern double VariableGetObjLoRange(IntPtr hModel, int VarNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableGetObjUpRange")]
        public static extern double VariableGetObjUpRange(IntPtr hModel, int VarNr);
        /// <summary>
        /// The solution-value setters mirror the getters above with a double argument and a bool
        /// result.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetActivity")]
        public static extern bool VariableSetActivity(IntPtr hModel, int VarNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetReducedCost")]
        public static extern bool VariableSetReducedCost(IntPtr hModel, int VarNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetObjLoRange")]
        public static extern bool VariableSetObjLoRange(IntPtr hModel, int VarNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLVariableSetObjUpRange")]
        public static extern bool VariableSetObjUpRange(IntPtr hModel, int VarNr, double Value);

        // Constraint Functions
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintGetName")]
        private static extern IntPtr _ConstraintGetName(IntPtr hModel, int ConNr);
        /// <summary>
        /// This is the private Alloc form for constraint names, wrapped so that the native block is
        /// released after copying.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintGetNameAlloc")]
        private static extern IntPtr _ConstraintGetNameAlloc(IntPtr hModel, int ConNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintGetNameBuf")]
        public static extern int ConstraintGetNameBuf(IntPtr hModel, int ConNr, StringBuilder ConName, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintSetName")]
        public static extern bool ConstraintSetName(IntPtr hModel, int ConNr, string ConName);
        /// <summary>
        /// This maps an ANSI name to an int constraint number.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintLocateName")]
        public static extern int ConstraintLocateName(IntPtr hModel, string ConName);
        /// <summary>
        /// The solver row number is an int separate from ConNr.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintGetSolverRowNr")]
        public static extern int ConstraintGetSolverRowNr(IntPtr hModel, int ConNr);
        /// <summary>
        /// The type comes back as an int, and the used, nonlinear and feasible checks return bools.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintGetType")]
        public static extern int ConstraintGetType(IntPtr hModel, int ConNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintIsUsed")]
        public static extern bool ConstraintIsUsed(IntPtr hModel, int ConNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintIsNonlinear")]
        public static extern bool ConstraintIsNonlinear(IntPtr hModel, int ConNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintIsFeasible")]
        public static extern bool ConstraintIsFeasible(IntPtr hModel, int ConNr);
        /// <summary>
        /// SetType takes a plain int, and the flag setters pass a bool as a native BOOL.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintSetType")]
        public static extern bool ConstraintSetType(IntPtr hModel, int ConNr, int ConType);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintSetUsed")]
        public static extern bool ConstraintSetUsed(IntPtr hModel, int ConNr, bool IsUsed);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintSetNonlinear")]
        public static extern bool ConstraintSetNonlinear(IntPtr hModel, int ConNr, bool IsNonlinear);
        /// <summary>
        /// The RHS, range, lower and upper bounds are each a double from its own export.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintGetRHSValue")]
        public static extern double ConstraintGetRHSValue(IntPtr hModel, int ConNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintGetRangeValue")]
        public static extern double ConstraintGetRangeValue(IntPtr hModel, int ConNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintGetLowerBound")]
        public static extern double ConstraintGetLowerBound(IntPtr hModel, int ConNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintGetUpperBound")]
        public static extern double ConstraintGetUpperBound(IntPtr hModel, int ConNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintGetStageNr")]
        public static extern int ConstraintGetStageNr(IntPtr hModel, int ConNr);
        /// <summary>
        /// These setters take ConNr and a double and return a bool.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintSetRHSValue")]
        public static extern bool ConstraintSetRHSValue(IntPtr hModel, int ConNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintSetRangeValue")]
        public static extern bool ConstraintSetRangeValue(IntPtr hModel, int ConNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintSetLowerBound")]
        public static extern bool ConstraintSetLowerBound(IntPtr hModel, int ConNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintSetUpperBound")]
        public static extern bool ConstraintSetUpperBound(IntPtr hModel, int ConNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintSetStageNr")]
        public static extern bool ConstraintSetStageNr(IntPtr hModel, int ConNr, int StageNr);
        /// <summary>
        /// The activity, slack, shadow price and RHS ranges are read as doubles per ConNr.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintGetActivity")]
        public static extern double ConstraintGetActivity(IntPtr hModel, int ConNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintGetSlackValue")]
        public static extern double ConstraintGetSlackValue(IntPtr hModel, int ConNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintGetShadowPrice")]
        public static extern double ConstraintGetShadowPrice(IntPtr hModel, int ConNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintGetRHSLowerRange")]
        public static extern double ConstraintGetRHSLowerRange(IntPtr hModel, int ConNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintGetRHSUpperRange")]
        public static extern double ConstraintGetRHSUpperRange(IntPtr hModel, int ConNr);
        /// <summary>
        /// These setters mirror the solution getters above, each taking a double.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintSetActivity")]
        public static extern bool ConstraintSetActivity(IntPtr hModel, int ConNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintSetSlackValue")]
        public static extern bool ConstraintSetSlackValue(IntPtr hModel, int ConNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintSetShadowPrice")]
        public static extern bool ConstraintSetShadowPrice(IntPtr hModel, int ConNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintSetRHSLowerRange")]
        public static extern bool ConstraintSetRHSLowerRange(IntPtr hModel, int ConNr, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLConstraintSetRHSUpperRange")]
        public static extern bool ConstraintSetRHSUpperRange(IntPtr hModel, int ConNr, double Value);
        /// <summary>
        /// PlainConstraintLocateName and PlainVariableLocateName have the same signatures as
        /// ConstraintLocateName and VariableLocateName but call separate exports.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLPlainConstraintLocateName")]
        public static extern int PlainConstraintLocateName(IntPtr hModel, string ConName);
        [DllImport("Mpllib.dll", EntryPoint="MPLPlainVariableLocateName")]
        public static extern int PlainVariableLocateName(IntPtr hModel, string VarName);

        // Symbol Functions
        [DllImport("Mpllib.dll", EntryPoint="MPLSymbolGetName")]
        private static extern IntPtr _SymbolGetName(IntPtr hModel, int SymbolNr);
        /// <summary>
        /// The symbol name and declaration each have a pointer form, copied by a wrapper, and a
        /// buffer form.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSymbolGetNameBuf")]
        public static extern int SymbolGetNameBuf(IntPtr hModel, int SymbolNr, StringBuilder SymbolName, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLSymbolGetDeclaration")]
        private static extern IntPtr _SymbolGetDeclaration(IntPtr hModel, int SymbolNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLSymbolGetDeclarationBuf")]
        public static extern int SymbolGetDeclarationBuf(IntPtr hModel, int SymbolNr, StringBuilder SymbolDecl, int BufLen);
        /// <summary>
        /// This looks a name up within one int SymbolType.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSymbolTypeLocateName")]
        public static extern int SymbolTypeLocateName(IntPtr hModel, string SymbolName, int SymbolType);
        /// <summary>
        /// The type, line number, element count and table type number are each an int per SymbolNr.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSymbolGetType")]
        public static extern int SymbolGetType(IntPtr hModel, int SymbolNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLSymbolGetLineNumber")]
        public static extern int SymbolGetLineNumber(IntPtr hModel, int SymbolNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLSymbolGetElementCount")]
        public static extern int SymbolGetElementCount(IntPtr hModel, int SymbolNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLSymbolGetTableTypeNr")]
        public static extern int SymbolGetTableTypeNr(IntPtr hModel, int SymbolNr);
        /// <summary>
        /// This takes a SymbolType and a SymbolNr and returns an int.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSymbolGetNextSymbol")]
        public static extern int SymbolGetNextSymbol(IntPtr hModel, int SymbolType, int SymbolNr);

        // Index Functions
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexGetName")]
        private static extern IntPtr _IndexGetName(IntPtr hModel, int IndexNr);
        /// <summary>
        /// The index name and declaration each come in a pointer form and a buffer form.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexGetNameBuf")]
        public static extern int IndexGetNameBuf(IntPtr hModel, int IndexNr, StringBuilder IndexName, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexGetDeclaration")]
        private static extern IntPtr _IndexGetDeclaration(IntPtr hModel, int IndexNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexGetDeclarationBuf")]
        public static extern int IndexGetDeclarationBuf(IntPtr hModel, int IndexNr, StringBuilder DeclareStr, int BufLen);
        /// <summary>
        /// This maps an ANSI index name to an int IndexNr.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexLocateName")]
        public static extern int IndexLocateName(IntPtr hModel, string IndexName);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexGetType")]
        public static extern int IndexGetType(IntPtr hModel, int IndexNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexGetElementCount")]
        public static extern int IndexGetElementCount(IntPtr hModel, int IndexNr);
        /// <summary>
        /// These convert an int or ANSI element value into a subscript value, and then a subscript
        /// value into a subscript number, all as ints.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexGetSubscrValByIntValue")]
        public static extern int IndexGetSubscrValByIntValue(IntPtr hModel, int IndexNr, int IntValue);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexGetSubscrValByNameValue")]
        public static extern int IndexGetSubscrValByNameValue(IntPtr hModel, int IndexNr, string NameValue);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexGetSubscrNrBySubscrVal")]
        public static extern int IndexGetSubscrNrBySubscrVal(IntPtr hModel, int IndexNr, int SubscrVal);
        /// <summary>
        /// This returns an element's subscript value as an int for a given ElementNr.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexElementGetSubscrVal")]
        public static extern int IndexElementGetSubscrVal(IntPtr hModel, int IndexNr, int ElementNr);
        /// <summary>
        /// The element text has three forms: a pointer that is never freed here, an Alloc pointer
        /// released after copying, and a buffer.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexElementGetSubscrStr")]
        private static extern IntPtr _IndexElementGetSubscrStr(IntPtr hModel, int IndexNr, int ElementNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexElementGetSubscrStrAlloc")]
        private static extern IntPtr _IndexElementGetSubscrStrAlloc(IntPtr hModel, int IndexNr, int ElementNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexElementGetSubscrStrBuf")]
        public static extern int IndexElementGetSubscrStrBuf(IntPtr hModel, int IndexNr, int ElementNr, StringBuilder SubscrStr, int BufLen);
        /// <summary>
        /// The full subscript text uses the same three forms as the plain subscript text.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexElementGetFullSubscrStr")]
        private static extern IntPtr _IndexElementGetFullSubscrStr(IntPtr hModel, int IndexNr, int ElementNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexElementGetFullSubscrStrAlloc")]
        private static extern IntPtr _IndexElementGetFullSubscrStrAlloc(IntPtr hModel, int IndexNr, int ElementNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexElementGetFullSubscrStrBuf")]
        public static extern int IndexElementGetFullSubscrStrBuf(IntPtr hModel, int IndexNr, int ElementNr, StringBuilder SubscrStr, int BufLen);
        /// <summary>
        /// This maps ANSI subscript text back to an int.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexElementLocateSubscrStr")]
        public static extern int IndexElementLocateSubscrStr(IntPtr hModel, int IndexNr, string SubscrStr);
        /// <summary>
        /// The domain calls read dimension counts and index numbers per DimNr, and locate a domain
        /// by ANSI name.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexDomainGetCount")]
        public static extern int IndexDomainGetCount(IntPtr hModel, int IndexNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexDomainGetIndexNr")]
        public static extern int IndexDomainGetIndexNr(IntPtr hModel, int IndexNr, int DimNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexDomainLocateName")]
        public static extern int IndexDomainLocateName(IntPtr hModel, int IndexNr, string DomainName);
        /// <summary>
        /// Each lookup takes an element number and a dimension number and returns an int value.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexSubscrNrGetValue")]
        public static extern int IndexSubscrNrGetValue(IntPtr hModel, int IndexNr, int ElementNr, int SubscrDimNr);
        /// <summary>
        /// The text for that value comes in the same three forms as the element text.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexSubscrNrGetValueStr")]
        private static extern IntPtr _IndexSubscrNrGetValueStr(IntPtr hModel, int IndexNr, int ElementNr, int SubscrDimNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexSubscrNrGetValueStrAlloc")]
        private static extern IntPtr _IndexSubscrNrGetValueStrAlloc(IntPtr hModel, int IndexNr, int ElementNr, int SubscrDimNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexSubscrNrGetValueStrBuf")]
        public static extern int IndexSubscrNrGetValueStrBuf(IntPtr hModel, int IndexNr, int ElementNr, int SubscrDimNr, StringBuilder SubscrStr, int BufLen);
        /// <summary>
        /// These identify the dimension by ANSI IndexName instead of by number, with the same three
        /// text forms.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexSubscrNameGetValue")]
        public static extern int IndexSubscrNameGetValue(IntPtr hModel, int IndexNr, int ElementNr, string IndexName);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexSubscrNameGetValueStr")]
        private static extern IntPtr _IndexSubscrNameGetValueStr(IntPtr hModel, int IndexNr, int ElementNr, string IndexName);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexSubscrNameGetValueStrAlloc")]
        private static extern IntPtr _IndexSubscrNameGetValueStrAlloc(IntPtr hModel, int IndexNr, int ElementNr, string IndexName);
        [DllImport("Mpllib.dll", EntryPoint="MPLIndexSubscrNameGetValueStrBuf")]
        public static extern int IndexSubscrNameGetValueStrBuf(IntPtr hModel, int IndexNr, int ElementNr, string IndexName, StringBuilder SubscrStr, int BufLen);

        // Data Functions
        [DllImport("Mpllib.dll", EntryPoint="MPLDataConstantGetName")]
        private static extern IntPtr _DataConstantGetName(IntPtr hModel, int ConstNr);
        /// <summary>
        /// Constant names come as a pointer form and a buffer form. Locating by name returns an
        /// int.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLDataConstantGetNameBuf")]
        public static extern int DataConstantGetNameBuf(IntPtr hModel, int ConstNr, StringBuilder ConstName, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLDataConstantLocateName")]
        public static extern int DataConstantLocateName(IntPtr hModel, string ConstName);
        /// <summary>
        /// Values can be read by number or by ANSI name, each returning a double.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLDataConstantGetValue")]
        public static extern double DataConstantGetValue(IntPtr hModel, int ConstNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLDataConstantGetValueByName")]
        public static extern double DataConstantGetValueByName(IntPtr hModel, string ConstName);
        /// <summary>
        /// Values can be set by number or by name, and each setter reports success as a bool.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLDataConstantSetValue")]
        public static extern bool DataConstantSetValue(IntPtr hModel, int ConstNr, double ConstValue);
        [DllImport("Mpllib.dll", EntryPoint="MPLDataConstantSetValueByName")]
        public static extern bool DataConstantSetValueByName(IntPtr hModel, string ConstName, double ConstValue);
        /// <summary>
        /// Data string names mirror the constant-name calls.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLDataStringGetName")]
        private static extern IntPtr _DataStringGetName(IntPtr hModel, int StringNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLDataStringGetNameBuf")]
        public static extern int DataStringGetNameBuf(IntPtr hModel, int StringNr, StringBuilder StringName, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLDataStringLocateName")]
        public static extern int DataStringLocateName(IntPtr hModel, string StringName);
        /// <summary>
        /// String values have pointer and buffer forms by number.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLDataStringGetValueStr")]
        private static extern IntPtr _DataStringGetValueStr(IntPtr hModel, int StringNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLDataStringGetValueStrBuf")]
        public static extern int DataStringGetValueStrBuf(IntPtr hModel, int StringNr, StringBuilder ValueStr, int BufLen);
        /// <summary>
        /// The same value pair is available by name instead of by number.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLDataStringGetValueStrByName")]
        private static extern IntPtr _DataStringGetValueStrByName(IntPtr hModel, string StringName);
        [DllImport("Mpllib.dll", EntryPoint="MPLDataStringGetValueStrByNameBuf")]
        public static extern int DataStringGetValueStrByNameBuf(IntPtr hModel, string StringName, StringBuilder ValueStr, int BufLen);
        /// <summary>
        /// Values can be set by number or by name, with ANSI text and a bool result.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLDataStringSetValueStr")]
        public static extern bool DataStringSetValueStr(IntPtr hModel, int StringNr, string ValueStr);
        [DllImport("Mpllib.dll", EntryPoint="MPLDataStringSetValueStrByName")]
        public static extern bool DataStringSetValueStrByName(IntPtr hModel, string StringName, string ValueStr);

        // Macro Functions
        [DllImport("Mpllib.dll", EntryPoint="MPLMacroGetName")]
        private static extern IntPtr _MacroGetName(IntPtr hModel, int MacroNr);
        /// <summary>
        /// The macro name has a pointer form and a buffer form, and lookup by name returns an int.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLMacroGetNameBuf")]
        public static extern int MacroGetNameBuf(IntPtr hModel, int MacroNr, StringBuilder MacroName, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLMacroLocateName")]
        public static extern int MacroLocateName(IntPtr hModel, string MacroName);
        /// <summary>
        /// The element count is an int per MacroNr.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLMacroGetElementCount")]
        public static extern int MacroGetElementCount(IntPtr hModel, int MacroNr);
        /// <summary>
        /// Values are read as doubles by number or by ANSI name.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLMacroGetValue")]
        public static extern double MacroGetValue(IntPtr hModel, int MacroNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLMacroGetValueByName")]
        public static extern double MacroGetValueByName(IntPtr hModel, string MacroName);

        // Vector Functions
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorGetName")]
        private static extern IntPtr _VectorGetName(IntPtr hVector);
        /// <summary>
        /// These take an hVector from one of the GetHandle imports below rather than the model
        /// handle.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorGetNameBuf")]
        public static extern int VectorGetNameBuf(IntPtr hVector, StringBuilder VectorName, int BufLen);
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorGetDeclaration")]
        private static extern IntPtr _VectorGetDeclaration(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorGetDeclarationBuf")]
        public static extern int VectorGetDeclarationBuf(IntPtr hVector, StringBuilder DeclareStr, int BufLen);
        /// <summary>
        /// The element count and base number are ints read from the vector handle.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorGetElementCount")]
        public static extern int VectorGetElementCount(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorGetBaseNr")]
        public static extern int VectorGetBaseNr(IntPtr hVector);
        /// <summary>
        /// VectorGetPosition and VectorSetPosition read and write an int position held by the
        /// handle itself. Calls that take only the handle report from that state.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorGetPosition")]
        public static extern int VectorGetPosition(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorSetPosition")]
        public static extern bool VectorSetPosition(IntPtr hVector, int VectPos);
        /// <summary>
        /// IsPosValid and the Move calls return bools. DataVectorGetValue, VarVectorGetVariableNr
        /// and ConVectorGetConstraintNr take no position argument, so any per-element result they
        /// give comes from state on the handle.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorIsPosValid")]
        public static extern bool VectorIsPosValid(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorMoveFirstPos")]
        public static extern bool VectorMoveFirstPos(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorMoveNextPos")]
        public static extern bool VectorMoveNextPos(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorMoveSubscrPos")]
        public static extern bool VectorMoveSubscrPos(IntPtr hVector);
        /// <summary>
        /// The subscript count is an int, and lookup by ANSI subscript name returns an int.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorGetSubscriptCount")]
        public static extern int VectorGetSubscriptCount(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorGetSubscriptByName")]
        public static extern int VectorGetSubscriptByName(IntPtr hVector, string SubscrName);
        /// <summary>
        /// Each of these takes a DimNr and one int, setting a value, number or bound for that
        /// dimension on the handle.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorSetSubscrVal")]
        public static extern bool VectorSetSubscrVal(IntPtr hVector, int DimNr, int SubVal);
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorSetSubscrNr")]
        public static extern bool VectorSetSubscrNr(IntPtr hVector, int DimNr, int SubNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorSetSubscrHiValue")]
        public static extern bool VectorSetSubscrHiValue(IntPtr hVector, int DimNr, int HiVal);
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorSetSubscrHiNr")]
        public static extern bool VectorSetSubscrHiNr(IntPtr hVector, int DimNr, int HiNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorSetSubscrLoValue")]
        public static extern bool VectorSetSubscrLoValue(IntPtr hVector, int DimNr, int LoVal);
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorSetSubscrLoNr")]
        public static extern bool VectorSetSubscrLoNr(IntPtr hVector, int DimNr, int LoNr);
        /// <summary>
        /// The domain queries read per-dimension index numbers, the dimension count and name
        /// lookups from the vector handle.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorDomainGetIndexNr")]
        public static extern int VectorDomainGetIndexNr(IntPtr hVector, int DimNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorDomainGetCount")]
        public static extern int VectorDomainGetCount(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLVectorDomainLocateName")]
        public static extern int VectorDomainLocateName(IntPtr hVector, string DomainName);
        /// <summary>
        /// The returned hVector is passed to the Vector and DataVector calls, and
        /// DataVectorFreeHandle takes it back.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLDataVectorGetHandle")]
        public static extern IntPtr DataVectorGetHandle(IntPtr hModel, int DataVectNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLDataVectorGetHandleByName")]
        public static extern IntPtr DataVectorGetHandleByName(IntPtr hModel, string DataVectName);
        /// <summary>
        /// This takes an hVector that came from DataVectorGetHandle or DataVectorGetHandleByName.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLDataVectorFreeHandle")]
        public static extern bool DataVectorFreeHandle(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLDataVectorLocateName")]
        public static extern int DataVectorLocateName(IntPtr hModel, string DataVectName);
        /// <summary>
        /// This takes only the handle. DataVectorPosGetValue below takes an explicit VectPos
        /// instead.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLDataVectorGetValue")]
        public static extern double DataVectorGetValue(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLDataVectorGetType")]
        public static extern int DataVectorGetType(IntPtr hVector);
        /// <summary>
        /// The Tol variant takes an explicit ZeroTol, while the plain count takes none.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLDataVectorGetNonzeroCount")]
        public static extern int DataVectorGetNonzeroCount(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLDataVectorGetNonzeroCountTol")]
        public static extern int DataVectorGetNonzeroCountTol(IntPtr hVector, double ZeroTol);
        /// <summary>
        /// The position is given explicitly here, so these calls do not depend on the handle's
        /// current position.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLDataVectorPosGetValue")]
        public static extern double DataVectorPosGetValue(IntPtr hVector, int VectPos);
        [DllImport("Mpllib.dll", EntryPoint="MPLDataVectorPosSetValue")]
        public static extern bool DataVectorPosSetValue(IntPtr hVector, int VectPos, double Value);
        /// <summary>
        /// Variable vector handles pair with VarVectorFreeHandle in the same way as the data vector
        /// handles.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVarVectorGetHandle")]
        public static extern IntPtr VarVectorGetHandle(IntPtr hModel, int VarVectNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLVarVectorGetHandleByName")]
        public static extern IntPtr VarVectorGetHandleByName(IntPtr hModel, string VarVectName);
        [DllImport("Mpllib.dll", EntryPoint="MPLVarVectorFreeHandle")]
        public static extern bool VarVectorFreeHandle(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLVarVectorLocateName")]
        public static extern int VarVectorLocateName(IntPtr hModel, string VarVectName);
        /// <summary>
        /// The variable number and nonzero counts come from the handle alone. The Tol variant adds
        /// an explicit ZeroTol.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVarVectorGetVariableNr")]
        public static extern int VarVectorGetVariableNr(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLVarVectorGetNonzeroCount")]
        public static extern int VarVectorGetNonzeroCount(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLVarVectorGetNonzeroCountTol")]
        public static extern int VarVectorGetNonzeroCountTol(IntPtr hVector, double ZeroTol);
        /// <summary>
        /// These setters take only the handle and one value, with no element number.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLVarVectorSetType")]
        public static extern bool VarVectorSetType(IntPtr hVector, int VarType);
        [DllImport("Mpllib.dll", EntryPoint="MPLVarVectorSetObjectCoeff")]
        public static extern bool VarVectorSetObjectCoeff(IntPtr hVector, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLVarVectorSetLowerBound")]
        public static extern bool VarVectorSetLowerBound(IntPtr hVector, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLVarVectorSetUpperBound")]
        public static extern bool VarVectorSetUpperBound(IntPtr hVector, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLVarVectorSetInitValue")]
        public static extern bool VarVectorSetInitValue(IntPtr hVector, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLVarVectorSetPriorityValue")]
        public static extern bool VarVectorSetPriorityValue(IntPtr hVector, int Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLVarVectorSetStageNr")]
        public static extern bool VarVectorSetStageNr(IntPtr hVector, int StageNr);
        /// <summary>
        /// Constraint vector handles pair with ConVectorFreeHandle in the same way.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLConVectorGetHandle")]
        public static extern IntPtr ConVectorGetHandle(IntPtr hModel, int ConVectNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLConVectorGetHandleByName")]
        public static extern IntPtr ConVectorGetHandleByName(IntPtr hModel, string ConVectName);
        [DllImport("Mpllib.dll", EntryPoint="MPLConVectorFreeHandle")]
        public static extern bool ConVectorFreeHandle(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLConVectorLocateName")]
        public static extern int ConVectorLocateName(IntPtr hModel, string ConVectName);
        /// <summary>
        /// The constraint number and nonzero counts come from the handle alone.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLConVectorGetConstraintNr")]
        public static extern int ConVectorGetConstraintNr(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLConVectorGetNonzeroCount")]
        public static extern int ConVectorGetNonzeroCount(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLConVectorGetNonzeroCountTol")]
        public static extern int ConVectorGetNonzeroCountTol(IntPtr hVector, double ZeroTol);
        /// <summary>
        /// These setters take only the handle and one value, with no element number.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLConVectorSetType")]
        public static extern bool ConVectorSetType(IntPtr hVector, int ConType);
        [DllImport("Mpllib.dll", EntryPoint="MPLConVectorSetRHSValue")]
        public static extern bool ConVectorSetRHSValue(IntPtr hVector, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLConVectorSetRangeValue")]
        public static extern bool ConVectorSetRangeValue(IntPtr hVector, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLConVectorSetLowerBound")]
        public static extern bool ConVectorSetLowerBound(IntPtr hVector, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLConVectorSetUpperBound")]
        public static extern bool ConVectorSetUpperBound(IntPtr hVector, double Value);
        [DllImport("Mpllib.dll", EntryPoint="MPLConVectorSetStageNr")]
        public static extern bool ConVectorSetStageNr(IntPtr hVector, int StageNr);
        /// <summary>
        /// The returned hSubscr is derived from a vector handle and is taken by the Subscript calls
        /// below.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptGetHandle")]
        public static extern IntPtr SubscriptGetHandle(IntPtr hVector);
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptGetIndexName")]
        private static extern IntPtr _SubscriptGetIndexName(IntPtr hSubscr, int DimNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptGetIndexNameBuf")]
        public static extern int SubscriptGetIndexNameBuf(IntPtr hSubscr, int DimNr, StringBuilder IndexName, int BufLen);
        /// <summary>
        /// Each of these takes a DimNr and returns an int for that dimension.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptGetNr")]
        public static extern int SubscriptGetNr(IntPtr hSubscr, int DimNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptGetValue")]
        public static extern int SubscriptGetValue(IntPtr hSubscr, int DimNr);
        /// <summary>
        /// The subscript text comes in the three usual forms: a pointer that is never freed, an
        /// Alloc pointer released after copying, and a buffer.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptGetValueStr")]
        private static extern IntPtr _SubscriptGetValueStr(IntPtr hSubscr, int DimNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptGetValueStrAlloc")]
        private static extern IntPtr _SubscriptGetValueStrAlloc(IntPtr hSubscr, int DimNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptGetValueStrBuf")]
        public static extern int SubscriptGetValueStrBuf(IntPtr hSubscr, int DimNr, StringBuilder SubscrStr, int BufLen);
        /// <summary>
        /// The high and low numbers and values are ints read per DimNr.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptGetHiNr")]
        public static extern int SubscriptGetHiNr(IntPtr hSubscr, int DimNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptGetLoNr")]
        public static extern int SubscriptGetLoNr(IntPtr hSubscr, int DimNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptGetHiValue")]
        public static extern int SubscriptGetHiValue(IntPtr hSubscr, int DimNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptGetLoValue")]
        public static extern int SubscriptGetLoValue(IntPtr hSubscr, int DimNr);
        /// <summary>
        /// These setters take a DimNr and one int and return a bool.
        /// </summary>
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptSetHiNr")]
        public static extern bool SubscriptSetHiNr(IntPtr hSubscr, int DimNr, int HiNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptSetLoNr")]
        public static extern bool SubscriptSetLoNr(IntPtr hSubscr, int DimNr, int LoNr);
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptSetHiValue")]
        public static extern bool SubscriptSetHiValue(IntPtr hSubscr, int DimNr, int HiValue);
        [DllImport("Mpllib.dll", EntryPoint="MPLSubscriptSetLoValue")]
        public static extern bool SubscriptSetLoValue(IntPtr hSubscr, int DimNr, int LoValue);

        /// <summary>
        /// Marshal.PtrToStringAnsi copies bytes up to the first NUL into a new managed string, so
        /// the result no longer depends on native memory. For bytes "abc\0def" it yields "abc". A
        /// pointer of IntPtr.Zero yields null.
        /// </summary>
        public static string GetVersionStr(IntPtr hMpl)
        {
            return Marshal.PtrToStringAnsi(_GetVersionStr(hMpl));       
        }

        /// <summary>
        /// This is the same copy-only wrapper. The pointer is not freed, which is how the non-Alloc
        /// forms are handled throughout.
        /// </summary>
        public static string GetFullVersionStr(IntPtr hMpl)
        {
            return Marshal.PtrToStringAnsi(_GetFullVersionStr(hMpl));
        }

        /// <summary>
        /// A null result means the native call returned IntPtr.Zero.
        /// </summary>
        public static string GetPlatformStr(IntPtr hMpl)
        {
            return Marshal.PtrToStringAnsi(_GetPlatformStr(hMpl));
        }

        public static string GetHomeDir(IntPtr hMpl)
        {
            return Marshal.PtrToStringAnsi(_GetHomeDir(hMpl));
        }

        public static string GetModelDir(IntPtr hMpl)
        {
            return Marshal.PtrToStringAnsi(_GetModelDir(hMpl));          
        }

        public static string GetBinDir(IntPtr hMpl)
        {
            return Marshal.PtrToStringAnsi(_GetBinDir(hMpl));            
        }

        /// <summary>
        /// OptionName travels in as ANSI, and the result is copied out as ANSI.
        /// </summary>
        public static string OptionNameGetValueStr(IntPtr hMpl, string OptionName)
        {
            return Marshal.PtrToStringAnsi(_OptionNameGetValueStr(hMpl, OptionName)); 
        }

        /// <summary>
        /// This reads through the option handle, so no name lookup happens.
        /// </summary>
        public static string OptionGetName(IntPtr hMplOpt)
        {
            return Marshal.PtrToStringAnsi(_OptionGetName(hMplOpt));
        }

        public static string OptionGetValueStr(IntPtr hMplOpt)
        {
            return Marshal.PtrToStringAnsi(_OptionGetValueStr(hMplOpt));
        }

        public static string OptionGetDefaultValueStr(IntPtr hMplOpt)
        {
            return Marshal.PtrToStringAnsi(_OptionGetDefaultValueStr(hMplOpt));
        }

        /// <summary>
        /// This is the first of four solver text wrappers, each copying and never freeing.
        /// </summary>
        public static string SolverGetName(IntPtr hSolver)
        {
            return Marshal.PtrToStringAnsi(_SolverGetName(hSolver));    
        }

        public static string SolverGetFilename(IntPtr hSolver)
        {
            return Marshal.PtrToStringAnsi(_SolverGetFilename(hSolver));
        }

        public static string SolverGetPathname(IntPtr hSolver)
        {
            return Marshal.PtrToStringAnsi(_SolverGetPathname(hSolver));
        }

        public static string SolverGetVersionStr(IntPtr hSolver)
        {
            return Marshal.PtrToStringAnsi(_SolverGetVersionStr(hSolver));       
        }

        public static string SolverOptionGetName(IntPtr hSolvOpt)
        {
            return Marshal.PtrToStringAnsi(_SolverOptionGetName(hSolvOpt));     
        }

        /// <summary>
        /// This is the first of the model text wrappers, which all take only hModel.
        /// </summary>
        public static string ModelGetWorkingDir(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_ModelGetWorkingDir(hModel));       
        }

        public static string ModelGetFilename(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_ModelGetFilename(hModel));        
        }

        public static string ModelGetPathname(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_ModelGetPathname(hModel));           
        }

        public static string ModelGetName(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_ModelGetName(hModel));           
        }

        public static string ModelGetTitle(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_ModelGetTitle(hModel));            
        }

        /// <summary>
        /// This copies the full text up to its first NUL.
        /// </summary>
        public static string ModelGetSourceStatements(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_ModelGetSourceStatements(hModel));          
        }        

        public static string ModelGetResultString(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_ModelGetResultString(hModel));       
        }

        /// <summary>
        /// The six error wrappers each copy one piece of error text from the model handle.
        /// </summary>
        public static string ModelGetErrorMessage(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_ModelGetErrorMessage(hModel));        
        }

        public static string ModelGetErrorHeader(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_ModelGetErrorHeader(hModel));
        }

        public static string ModelGetErrorLineStr(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_ModelGetErrorLineStr(hModel));
        }

        public static string ModelGetErrorTokenStr(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_ModelGetErrorTokenStr(hModel));
        }

        public static string ModelGetErrorFilename(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_ModelGetErrorFilename(hModel));
        }

        public static string ModelGetErrorPathname(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_ModelGetErrorPathname(hModel));
        }

        /// <summary>
        /// The matrix title and objective name wrappers copy text in the same way.
        /// </summary>
        public static string MatrixGetTitle(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_MatrixGetTitle(hModel));
        }

        public static string MatrixGetObjectName(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_MatrixGetObjectName(hModel));
        }

        /// <summary>
        /// This copies the solution result text.
        /// </summary>
        public static string SolutionGetResultString(IntPtr hModel)
        {
            return Marshal.PtrToStringAnsi(_SolutionGetResultString(hModel));
        }

        // Copies a string that an Alloc call handed over, then releases the native allocation.
        private static string _copyAndFreeAllocStr(IntPtr str)
        {
            // The copy happens first because, after FreeNameStrAlloc, the block may no longer hold
            // the text.
            string result = Marshal.PtrToStringAnsi(str);
            // This is called with whatever pointer came back, IntPtr.Zero included, and its bool
            // result is discarded.
            FreeNameStrAlloc(str);
            // The managed copy is returned, so the caller never sees the released pointer.
            return result;
        }

        /// <summary>
        /// This non-Alloc name wrapper copies the text without freeing the pointer.
        /// </summary>
        public static string VariableGetName(IntPtr hModel, int VarNr)
        {
            return Marshal.PtrToStringAnsi(_VariableGetName(hModel, VarNr));
        }

        /// <summary>
        /// The returned text is copied into a managed string, and the native allocation is then
        /// released.
        /// </summary>
        public static string VariableGetNameAlloc(IntPtr hModel, int VarNr)
        {
            // Because the helper frees the block, this wrapper cannot hand the same pointer out
            // twice.
            return _copyAndFreeAllocStr(_VariableGetNameAlloc(hModel, VarNr));
        }    

        /// <summary>
        /// This copies the constraint name and leaves the pointer unfreed.
        /// </summary>
        public static string ConstraintGetName(IntPtr hModel, int ConNr)
        {
            return Marshal.PtrToStringAnsi(_ConstraintGetName(hModel, ConNr));
        }

        /// <summary>
        /// The returned text is copied into a managed string, and the native allocation is then
        /// released.
        /// </summary>
        public static string ConstraintGetNameAlloc(IntPtr hModel, int ConNr)
        {
            return _copyAndFreeAllocStr(_ConstraintGetNameAlloc(hModel, ConNr));
        }

        /// <summary>
        /// The symbol name and declaration wrappers copy text per SymbolNr.
        /// </summary>
        public static string SymbolGetName(IntPtr hModel, int SymbolNr)
        {
            return Marshal.PtrToStringAnsi(_SymbolGetName(hModel, SymbolNr));
        }

        public static string SymbolGetDeclaration(IntPtr hModel, int SymbolNr)
        {
            return Marshal.PtrToStringAnsi(_SymbolGetDeclaration(hModel, SymbolNr));
        }

        public static string IndexGetName(IntPtr hModel, int IndexNr)
        {
            return Marshal.PtrToStringAnsi(_IndexGetName(hModel, IndexNr));
        }

        public static string IndexGetDeclaration(IntPtr hModel, int IndexNr)
        {
            return Marshal.PtrToStringAnsi(_IndexGetDeclaration(hModel, IndexNr));            
        }

        /// <summary>
        /// This copies element subscript text without freeing it. The Alloc sibling below frees its
        /// block.
        /// </summary>
        public static string IndexElementGetSubscrStr(IntPtr hModel, int IndexNr, int ElementNr)
        {
            return Marshal.PtrToStringAnsi(_IndexElementGetSubscrStr(hModel, IndexNr, ElementNr));
        }

        /// <summary>
        /// The returned text is copied into a managed string, and the native allocation is then
        /// released.
        /// </summary>
        public static string IndexElementGetSubscrStrAlloc(IntPtr hModel, int IndexNr, int ElementNr)
        {
            return _copyAndFreeAllocStr(_IndexElementGetSubscrStrAlloc(hModel, IndexNr, ElementNr));
        }

        /// <summary>
        /// This copies the full subscript text without freeing it.
        /// </summary>
        public static string IndexElementGetFullSubscrStr(IntPtr hModel, int IndexNr, int ElementNr)
        {
            return Marshal.PtrToStringAnsi(_IndexElementGetFullSubscrStr(hModel, IndexNr, ElementNr));
        }

        /// <summary>
        /// The returned text is copied into a managed string, and the native allocation is then
        /// released.
        /// </summary>
        public static string IndexElementGetFullSubscrStrAlloc(IntPtr hModel, int IndexNr, int ElementNr)
        {
            return _copyAndFreeAllocStr(_IndexElementGetFullSubscrStrAlloc(hModel, IndexNr, ElementNr));
        }

        /// <summary>
        /// This copies the subscript value text for one element and dimension.
        /// </summary>
        public static string IndexSubscrNrGetValueStr(IntPtr hModel, int IndexNr, int ElementNr, int SubscrDimNr)
        {
            return Marshal.PtrToStringAnsi(_IndexSubscrNrGetValueStr(hModel, IndexNr, ElementNr, SubscrDimNr));
        }

        /// <summary>
        /// The returned text is copied into a managed string, and the native allocation is then
        /// released.
        /// </summary>
        public static string IndexSubscrNrGetValueStrAlloc(IntPtr hModel, int IndexNr, int ElementNr, int SubscrDimNr)
        {
            return _copyAndFreeAllocStr(_IndexSubscrNrGetValueStrAlloc(hModel, IndexNr, ElementNr, SubscrDimNr));

        }

        /// <summary>
        /// IndexName travels as ANSI, and the text comes back copied.
        /// </summary>
        public static string IndexSubscrNameGetValueStr(IntPtr hModel, int IndexNr, int ElementNr, string IndexName)
        {
            return Marshal.PtrToStringAnsi(_IndexSubscrNameGetValueStr(hModel, IndexNr, ElementNr, IndexName));
        }

        /// <summary>
        /// The returned text is copied into a managed string, and the native allocation is then
        /// released.
        /// </summary>
        public static string IndexSubscrNameGetValueStrAlloc(IntPtr hModel, int IndexNr, int ElementNr, string IndexName)
        {
            return _copyAndFreeAllocStr(_IndexSubscrNameGetValueStrAlloc(hModel, IndexNr, ElementNr, IndexName));
        }

        /// <summary>
        /// The data name and value wrappers copy text by number or by name.
        /// </summary>
        public static string DataConstantGetName(IntPtr hModel, int ConstNr)
        {
            return Marshal.PtrToStringAnsi(_DataConstantGetName(hModel, ConstNr));
        }

        public static string DataStringGetName(IntPtr hModel, int StringNr)
        { 
            return Marshal.PtrToStringAnsi(_DataStringGetName(hModel, StringNr));
        }

        public static string DataStringGetValueStr(IntPtr hModel, int StringNr)
        {
            return Marshal.PtrToStringAnsi(_DataStringGetValueStr(hModel, StringNr));
        }

        /// <summary>
        /// StringName is passed in as ANSI, and the value text is copied out.
        /// </summary>
        public static string DataStringGetValueStrByName(IntPtr hModel, string StringName)
        {
            return Marshal.PtrToStringAnsi(_DataStringGetValueStrByName(hModel, StringName));
        }

        public static string MacroGetName(IntPtr hModel, int MacroNr)
        {           
            return Marshal.PtrToStringAnsi(_MacroGetName(hModel, MacroNr));
        }

        /// <summary>
        /// The vector wrappers take hVector rather than the model handle.
        /// </summary>
        public static string VectorGetName(IntPtr hVector)
        {
            return Marshal.PtrToStringAnsi(_VectorGetName(hVector));
        }

        public static string VectorGetDeclaration(IntPtr hVector)
        {
            return Marshal.PtrToStringAnsi(_VectorGetDeclaration(hVector));
        }

        /// <summary>
        /// The subscript wrappers take hSubscr and a DimNr.
        /// </summary>
        public static string SubscriptGetIndexName(IntPtr hSubscr, int DimNr)
        {
            return Marshal.PtrToStringAnsi(_SubscriptGetIndexName(hSubscr, DimNr));
        }

        public static string SubscriptGetValueStr(IntPtr hSubscr, int DimNr)
        {
            return Marshal.PtrToStringAnsi(_SubscriptGetValueStr(hSubscr, DimNr));
        }

        /// <summary>
        /// The returned text is copied into a managed string, and the native allocation is then
        /// released.
        /// </summary>
        public static string SubscriptGetValueStrAlloc(IntPtr hSubscr, int DimNr)
        {
            // This is the last Alloc wrapper, and it returns null when the native call gives
            // IntPtr.Zero.
            return _copyAndFreeAllocStr(_SubscriptGetValueStrAlloc(hSubscr, DimNr));
        }
    }
}
