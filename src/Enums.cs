/*
 * Holds the integer codes the wrapper uses as enums, such as the values cast to and from native
 * calls for option types, symbol kinds and languages. Every enum here has an Unknown member. Most
 * of them give Unknown the value 0, but ResultType gives it -1, and SolverType leaves gaps between
 * groups of codes.
 */
namespace Zalrivio.OptiMax {

	public enum AlgType
	{
		Unknown = 0,
		Simplex = 1,
		Barrier = 2,
		MIP = 3
	}

	public enum AmplBranchImage
	{
		FolderClosed = 0,
		FolderOpen = 1,
		FolderSelect = 2,
		ParamsRed = 3,
		ConstraintPurple = 4,
		SetsBlue = 5,
		ObjectCyan = 6,
		VariableGreen = 7
	}

	public enum ConstraintType
	{
		Unknown = 0,
		LessThan = 1,
		GreaterThan = 2,
		Equal = 3,
		Ranged = 4
	}

	public enum CountType
	{
		Unknown = 0,
		Lines = 1,
		Variables = 2,
		Constraints = 3,
		Nonzeros = 4,
		Integers = 5
	}

	public enum DataType
	{
		Unknown = 0,
		Dense = 1,
		Sparse = 2,
		Random = 3,
		Prob = 4
	}

	public enum DataValueType
	{
		Unknown = 0,
		Integer = 1,
		Float = 2,
		String = 3,
		Other = 4
	}

	public enum FileType
	{
		Unknown = 0,
		Model = 1
	}

	public enum HeaderType
	{
		Unknown = 0,
		HeaderStr = 1,
		SubHeader = 2,
		SubExtra = 3,
		SubNoMsg = 4,
		SubClear = 5
	}

	public enum IndexType
	{
		Unknown = 0,
		NumRange = 1,
		NameRange = 2,
		NumSet = 3,
		NameSet = 4,
		MultiDim = 5,
		Function = 6,
		Stage = 7,
		Stagemap = 8,
		Scenario = 9,
		Indep = 10,
		Outcome = 11,
		Event = 12
	}

	public enum InputFileType
	{
		Unknown = 0,
		Mps = 1,
		Cplex = 2,
		Lindo = 3,
		Xa = 4,
		TSimplex = 5,
		Mpl = 6,
		Gams = 7,
		Ampl = 8,
		OptML = 9,
		Matlab = 10,
		CDef = 11
	}

	/// <summary>
	/// DataStrings compares the model's language with MPL to choose between library calls and a
	/// local list.
	/// </summary>
	public enum LanguageType
	{
		Unknown = 0,
		MPL = 1,
		AMPL = 2,
		GAMS = 3
	}

	public enum MsgType
	{
		Unknown = 0,
		Status = 1,
		Input = 2,
		NLTrees = 3,
		Memory = 4,
		ModelStat = 5,
		Perform = 6,
		PerfStat = 7,
		Warning = 8,
		Error = 9,
		Debug = 10,
		DBConn = 11,
		DBOdbc = 12,
		DBSQL = 13,
		DBWarn = 14,
		DBError = 15,
        SolDos = 16
   }

	public enum ObjectSense
	{
		Unknown = 0,
		Minimize = 1,
		Maximize = 2
	}

	/// <summary>
	/// ModelOption.Type casts the library's integer straight to this enum, so a code not listed
	/// here comes out as an unnamed enum value.
	/// </summary>
	public enum OptionType
	{
		Unknown = 0,
		OnOff = 1,
		List = 2,
		Int = 3,
		Real = 4,
		String = 5
	}

	public enum ResultType
	{
		/// <summary>
		/// Only this enum uses a negative Unknown, because 0 here means Success. A test for success
		/// must therefore compare with Success, not with 0 taken as Unknown.
		/// </summary>
		Unknown = -1,
		Success = 0,
		Cancelled = 1,
		ParserError = 2,
		FileNotFound = 3,
		NoSolution = 4,
		DosSolver = 5,
		GenDosFailed = 6,
		NoVariables = 7,
		SolvStoreFailed = 8,
		LoadProbFailed = 9,
		SolveFailed = 10,
		GetSolFailed = 11,
		ExportFailed = 12,
        SolverNotAvail = 13,
        NoServerLic = 14,
        InvalidModel = 15
	}

	public enum SolverType
	{
		Unknown = 0,
		CPLEX = 1,
		GUROBI = 2,
		XPRESS = 3,
		/// <summary>
		/// Values jump from 3 to 11, from 13 to 21, from 24 to 31, from 33 to 41 and from 43 to 51,
		/// so these codes can't serve as a dense array index.
		/// </summary>
		CoinMP = 11,
		GLPK = 12,
		LPSolve = 13,
		SULUM = 21,
		MOSEK = 22,
		LINDO = 23,
		XA = 24,
		FortMP = 31,
		MOPS = 32,
		OSL = 33,
		CONOPT = 41,
		KNITRO = 42,
		IPOPT = 43,
		LGO = 51
	}

	/// <summary>
	/// These numbers are cast to int and passed to the library to select a kind of symbol;
	/// DataStrings uses DataString = 3 for its counts and name lookups.
	/// </summary>
	public enum SymbolType
	{
		Unknown = 0,
		IndexSet = 1,
		DataConst = 2,
		DataString = 3,
		DataVect = 4,
		Macro = 5,
		MacroVect = 6,
		PlainVar = 7,
		VarVect = 8,
		Objective = 9,
		PlainCon = 10,
		ConVect = 11
	}

	public enum VariableType
	{
		Unknown = 0,
		Continuous = 1,
		Integer = 2,
		Binary = 3,
		Free = 4
	}
}
