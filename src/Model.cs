/*
 * Wraps one native model handle from the Mpllib engine as a managed object, and routes parsing,
 * reading, solving, file writing and model properties through native calls. Failing native result
 * codes are turned into a ModelResultException when UseExceptions is on, and are also returned
 * mapped to ResultType. MPL models go through the engine. AMPL and GAMS models hand reading to
 * command runners that append to a shared log buffer, and a GAMS solve reads its results back from
 * a GDX file into the index sets and symbols. The callback section lets native code call private
 * relay methods, which unwrap a pinned user object and pass it to the delegate the caller
 * registered.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
namespace Zalrivio.OptiMax
{
  /// <summary>
  /// Owns the wrapper collections for one model and acts as their shared parent, since each
  /// collection is built with a reference back to this instance.
  /// </summary>
  public class Model
  {
    /// <summary>
    /// Native model handle passed to every Mpllib call; IntPtr.Zero when the two-argument-plus-name
    /// constructor is used.
    /// </summary>
    private IntPtr           _hModel;
    /// <summary>
    /// Owning OptiMax instance, consulted for the current solver handle and updated when Solve is
    /// given an explicit solver.
    /// </summary>
    private OptiMax          _optimax;
    /// <summary>
    /// Copied from the owning OptiMax at construction; it is not refreshed if that value changes
    /// later.
    /// </summary>
    private IntPtr           _hMpl;
    /// <summary>
    /// When true, failing native calls throw; when false, failures only show up in return values.
    /// Defaults to true.
    /// </summary>
    private bool             _useExceptions;
    /// <summary>
    /// Plain stored value exposed through ZeroTol; nothing in this class reads it.
    /// </summary>
    private double           _zeroTol;

    /// <summary>
    /// Each collection below is created once in the constructor with this model as parent, and the
    /// properties hand out these same instances for the model's lifetime.
    /// </summary>
    private Matrix           _matrix;
    private Solution         _solution;
    private Symbols          _symbols;
    private IndexSets        _indexSets;
    private DataConstants    _dataConstants;
    private DataStrings      _dataStrings;
    private DataVectors      _dataVectors;
    private PlainVariables   _plainVariables;
    private VariableVectors  _variableVectors;
    private Macros           _macros;
    private Objectives       _objectives;
    private PlainConstraints _plainConstraints;
    private ConstraintVectors _constraintVectors;
    private Error            _error;
    /// <summary>
    /// Supplies the define string pushed to the engine before every native parse or read.
    /// </summary>
    private Defines          _defines;
    /// <summary>
    /// Fixed at construction and used to pick the MPL, AMPL or GAMS path in ReadModel, ReadData,
    /// Solve and the Filename getter.
    /// </summary>
    private LanguageType     _lang;
    /// <summary>
    /// Remembered by ReadModel so a later GAMS Solve can derive the GDX result file name from it.
    /// </summary>
    private string           _modelFilename;
    private string           _dataFilename;
    /// <summary>
    /// Only one of these runners is created, matching the language; the other stays null.
    /// </summary>
    private AmplCmd          _amplCmd;
    private GamsCmd          _gamsCmd;
    /// <summary>
    /// Created only for AMPL and GAMS models; MPL models leave it null.
    /// </summary>
    private StringBuilder    _logText;

    /// <summary>
    /// Stores the handles and language, enables exceptions, builds every collection with this model
    /// as parent, and for AMPL or GAMS also creates the matching command runner and a log buffer
    /// with an initial capacity of 1000 characters.
    /// </summary>
    public Model(string name, IntPtr hModel, OptiMax optimax, LanguageType lang)
    {
      // The field initializer for _name runs before this body, so the passed name replaces the
      // empty default.
      _name = name;

      _optimax = optimax;
      _hMpl = optimax.hMpl;
      _hModel = hModel;
      _lang = lang;

      // Exceptions are on by default, so every failing native call throws until the caller sets
      // UseExceptions to false.
      _useExceptions = true;
      _zeroTol = 10e-38;

      // The collections are created after the handles are stored, so their constructors can
      // already reach hModel through this reference.
      _matrix = new Matrix(this);
      _solution = new Solution(this);
      _symbols = new Symbols(this);
      _indexSets = new IndexSets(this);
      _dataConstants = new DataConstants(this);
      _dataStrings = new DataStrings(this);
      _dataVectors = new DataVectors(this);
      _plainVariables = new PlainVariables(this);
      _variableVectors = new VariableVectors(this);
      _plainConstraints = new PlainConstraints(this);
      _macros = new Macros(this);
      _objectives = new Objectives(this);
      _constraintVectors = new ConstraintVectors(this);
      _error = new Error(this);
      _defines = new Defines(this);

      // A GAMS model gets no AmplCmd and an AMPL model gets no GamsCmd; the language-specific
      // branches below rely on this pairing.
      if (lang == LanguageType.AMPL)
      {
        _amplCmd = new AmplCmd();
        _logText = new StringBuilder(1000);
      }
      if (lang == LanguageType.GAMS)
      {
        _gamsCmd = new GamsCmd();
        _logText = new StringBuilder(1000);
      }
    }

    /// <summary>
    /// Builds a model without a native handle by passing IntPtr.Zero to the main constructor.
    /// </summary>
    public Model(string name, OptiMax optimax, LanguageType lang) : this(name, IntPtr.Zero, optimax, lang)
    {
    }

    public ConstraintVectors ConstraintVectors
    {
      get { return _constraintVectors; }
    }

    /// <summary>
    /// Shorter alias that returns the same ConstraintVectors instance; DataConst, DataVect,
    /// PlainCon, PlainVar and VarVect follow the same pattern for their collections.
    /// </summary>
    public ConstraintVectors ConVect
    {
      get { return _constraintVectors; }
    }

    public DataConstants DataConstants
    {
      get { return _dataConstants; }
    }

    public DataConstants DataConst
    {
      get { return _dataConstants; }
    }

    public DataStrings DataStrings
    {
      get { return _dataStrings; }
    }

    public DataVectors DataVectors
    {
      get { return _dataVectors; }
    }

    public DataVectors DataVect
    {
      get { return _dataVectors; }
    }

    public Defines Defines
    {
      get { return _defines; }
    }

    public IndexSets IndexSets
    {
      get { return _indexSets; }
    }

    public Macros Macros
    {
      get { return _macros; }
    }

    public Objectives Objectives
    {
      get { return _objectives; }
    }

    public PlainConstraints PlainConstraints
    {
      get { return _plainConstraints; }
    }

    public PlainConstraints PlainCon
    {
      get { return _plainConstraints; }
    }

    public PlainVariables PlainVariables
    {
      get { return _plainVariables; }
    }

    public PlainVariables PlainVar
    {
      get { return _plainVariables; }
    }

    public Symbols Symbols
    {
      get { return _symbols; }
    }

    public VariableVectors VariableVectors
    {
      get { return _variableVectors; }
    }

    public VariableVectors VarVect
    {
      get { return _variableVectors; }
    }

    public Error Error
    {
      get { return _error; }
    }

    public Matrix Matrix
    {
      get { return _matrix; }
    }

    private string _name = "";

    /// <summary>
    /// Gives quick access to the first objective, or null when the model has none, so callers need
    /// not check Count themselves.
    /// </summary>
    public Objective Objective
    {
      get
      {
        if (_objectives.Count == 0)
          return null;
        else
          return _objectives[1]; // return first Objective
      }
    }

    public OptiMax OptiMax
    {
      get { return _optimax; }
    }

    public Solution Solution
    {
      get { return _solution; }
    }

    /// <summary>
    /// Same value as Lang; both return the language chosen at construction.
    /// </summary>
    public LanguageType lang
    {
      get { return _lang; }
    }

    /// <summary>
    /// Returns the text the AMPL or GAMS runners and the GDX import have appended; the buffer only
    /// exists for those two languages.
    /// </summary>
    public string logText
    {
      get
      {
        return _logText.ToString();
      }
    }

    /// <summary>
    /// Turns a raw native result code into the managed enum through one case per Mpllib constant,
    /// for example RESULT_PARSERERROR becomes ParserError.
    /// </summary>
    internal ResultType _getResultType(int result)
    {
      switch (result)
      {
        case Mpllib.RESULT_SUCCESS:
          return ResultType.Success;
        case Mpllib.RESULT_PARSERCANCELED:
          return ResultType.Cancelled;
        case Mpllib.RESULT_PARSERERROR:
          return ResultType.ParserError;
        case Mpllib.RESULT_PARSERNOFILE:
          return ResultType.FileNotFound;
        case Mpllib.RESULT_NOSOLUTION:
          return ResultType.NoSolution;
        case Mpllib.RESULT_DOSSOLVER:
          return ResultType.DosSolver;
        case Mpllib.RESULT_GENDOSFAILED:
          return ResultType.GenDosFailed;
        case Mpllib.RESULT_NOVARIABLES:
          return ResultType.NoVariables;
        case Mpllib.RESULT_SOLVSTOREFAILED:
          return ResultType.SolvStoreFailed;
        case Mpllib.RESULT_LOADPROBFAILED:
          return ResultType.LoadProbFailed;
        case Mpllib.RESULT_SOLVEFAILED:
          return ResultType.SolveFailed;
        case Mpllib.RESULT_GETSOLFAILED:
          return ResultType.GetSolFailed;
        case Mpllib.RESULT_EXPORTFAILED:
          return ResultType.ExportFailed;
        case Mpllib.RESULT_SOLVERNOTAVAIL:
          return ResultType.SolverNotAvail;
        case Mpllib.RESULT_NOSERVERLIC:
          return ResultType.NoServerLic;
        case Mpllib.RESULT_INVALIDMODEL:
          return ResultType.InvalidModel;
        // Any code without its own case, including codes the engine may add later, is reported as
        // Unknown instead of failing.
        default:
          return ResultType.Unknown;
      }
    }

    /// <summary>
    /// Called only after a failed native call. It builds a ModelResultException from the method
    /// description, the mapped result name, the raw code and a detail text. When exceptions are off
    /// it does nothing, and the caller goes on to return the mapped ResultType.
    /// </summary>
    private void _handleModelResultError(string methodStr, int resultCode)
    {
      if (_useExceptions)
      {
        string result = _getResultType(resultCode).ToString();
        // When the raw code equals the numeric value of ResultType.ParserError, the detail is the
        // Error object's text; any other code uses the engine's ResultString.
        string str = (resultCode == (int)ResultType.ParserError) ? this.Error.ToString() : ResultString;
        throw new ModelResultException(methodStr, result, resultCode, str);
      }
    }

    /// <summary>
    /// Public so code outside this class can raise an add failure with its own message; it is a
    /// no-op when exceptions are off.
    /// </summary>
    public void _handleModelAddError(string methodStr, string errorStr)
    {
      if (_useExceptions)
        throw new ModelAddErrorException(methodStr, errorStr);
    }

    /// <summary>
    /// Variant that builds the message from the model's current Error text and LastResult, so it
    /// must be called before another native call overwrites them.
    /// </summary>
    public void _handleModelAddError(string methodStr)
    {
      if (_useExceptions)
        throw new ModelAddErrorException(methodStr, this.Error.ToString(), this.LastResult.ToString(), (int)this.LastResult);
    }

    /// <summary>
    /// Shared by the Write methods: raises CannotWriteFileException naming the file kind and path,
    /// or returns silently when exceptions are off.
    /// </summary>
    private void _handleCannotWriteFileError(string fileType, string filename)
    {
      if (_useExceptions)
        throw new CannotWriteFileException(fileType, filename);
    }

    /// <summary>
    /// Exposes the native handle so other wrapper classes can make their own Mpllib calls on the
    /// same model.
    /// </summary>
    public IntPtr hModel
    {
      get { return _hModel; }
    }

    public LanguageType Lang
    {
      get { return _lang; }
    }

    /// <summary>
    /// Reads and writes the setting straight on the native model; no copy is kept here.
    /// </summary>
    public bool BeepAfterSolve
    {
      get
      {
        return Mpllib.ModelIsBeepAfterSolve(_hModel);
      }
      set
      {
        Mpllib.ModelSetBeepAfterSolve(_hModel, value);
      }
    }

    public void CancelAsap()
    {
      Mpllib.ModelCancelAsap(_hModel);
    }

    /// <summary>
    /// Pushes the current defines, asks the engine to check the file, and on a failing code reports
    /// the file name through the error handler before returning the mapped result.
    /// </summary>
    public ResultType CheckSyntax(string filename)
    {
      // Defines are sent before each native parse or read so that any change made through Defines
      // since the last call takes effect.
      Mpllib.ModelSetDefineStrings(this.hModel, _defines.GetStr());
      int result = Mpllib.ModelCheckSyntax(_hModel, filename);
      // The raw code is compared with the numeric value of ResultType.Success, so only that code
      // skips the error path.
      if (result != (int)ResultType.Success)
      {
        string methodStr = string.Format("CheckSyntax(file='{0}')", filename);
        _handleModelResultError(methodStr, result);
      }
      return _getResultType(result);
    }

    public void ClearModel()
    {
      Mpllib.ModelClearModel(_hModel);
    }

    /// <summary>
    /// Hands source text to the engine and returns the mapped result; ParseModel below follows the
    /// same steps with ModelParseModel.
    /// </summary>
    public ResultType Parse(string source)
    {
      Mpllib.ModelSetDefineStrings(this.hModel, _defines.GetStr());
      int result = Mpllib.ModelParse(_hModel, source);
      if (result != (int)ResultType.Success)
      {
        // Keeps exception messages short: a 100-character source shows only its first 40
        // characters followed by "...", while a 40-character source is shown whole.
        string src = (source.Length <= 40) ? source : source.Substring(0, 40) + "...";
        string methodStr = string.Format("Parse(source='{0}')", src);
        _handleModelResultError(methodStr, result);
      }
      return _getResultType(result);
    }

    public ResultType ParseModel(string source)
    {
      Mpllib.ModelSetDefineStrings(this.hModel, _defines.GetStr());
      int result = Mpllib.ModelParseModel(_hModel, source);
      if (result != (int)ResultType.Success)
      {
        string src = (source.Length <= 40) ? source : source.Substring(0, 40) + "...";
        string methodStr = string.Format("ParseModel(source='{0}')", src);
        _handleModelResultError(methodStr, result);
      }
      return _getResultType(result);
    }

    /// <summary>
    /// Same define-push, call and error path as CheckSyntax, using the engine's ModelReadFile.
    /// </summary>
    public ResultType ReadFile(string filename)
    {
      Mpllib.ModelSetDefineStrings(this.hModel, _defines.GetStr());
      int result = Mpllib.ModelReadFile(_hModel, filename);
      if (result != (int)ResultType.Success)
      {
        string methodStr = string.Format("ReadFile(file='{0}')", filename);
        _handleModelResultError(methodStr, result);
      }
      return _getResultType(result);
    }

    /// <summary>
    /// Shared worker for the public ReadFilePart overloads; each overload fills the criteria it
    /// does not use with 0 or an empty string before calling the engine.
    /// </summary>
    private ResultType ReadFilePart(string filename,
      int startLineNr, int endLineCount, string startLineStr, string endLineStr)
    {
      Mpllib.ModelSetDefineStrings(this.hModel, _defines.GetStr());
      int result =
        Mpllib.ModelReadFilePart(_hModel, filename, startLineNr, endLineCount, startLineStr, endLineStr);
      if (result != (int)ResultType.Success)
      {
        string methodStr = string.Format("ReadFilePart(file='{0}')", filename);
        _handleModelResultError(methodStr, result);
      }
      return _getResultType(result);
    }

    public ResultType ReadFilePart(string filename, int startLineNr)
    {
      // By line number only: no end count and no start or end strings.
      return this.ReadFilePart(filename, startLineNr, 0, "", "");
    }

    public ResultType ReadFilePart(string filename, int startLineNr, int endLineCount)
    {
      return this.ReadFilePart(filename, startLineNr, endLineCount, "", "");
    }

    /// <summary>
    /// By start string only: both numeric arguments are 0 and the end string is empty.
    /// </summary>
    public ResultType ReadFilePart(string filename, string startLineStr)
    {
      return this.ReadFilePart(filename, 0, 0, startLineStr, "");
    }

    public ResultType ReadFilePart(string filename, string startLineStr, int endLineCount)
    {
      return this.ReadFilePart(filename, 0, endLineCount, startLineStr, "");
    }

    public ResultType ReadFilePart(string filename, string startLineStr, string endLineStr)
    {
      return this.ReadFilePart(filename, 0, 0, startLineStr, endLineStr);
    }

    /// <summary>
    /// Records the file name and dispatches on language. MPL reads through the engine with the
    /// usual define push and error path. AMPL and GAMS hand the file to their command runner with
    /// the log buffer and report Success.
    /// </summary>
    public ResultType ReadModel(string filename)
    {
      // Saved before the switch so that a later GAMS Solve can find the GDX file even when this
      // read fails.
      _modelFilename = filename;

      switch (_lang)
      {
        case LanguageType.MPL: // OptiMax
          Mpllib.ModelSetDefineStrings(this.hModel, _defines.GetStr());
          int result = Mpllib.ModelReadModel(_hModel, filename);
          if (result != (int)ResultType.Success)
          {
            string methodStr = string.Format("ReadModel(file='{0}')", filename);
            _handleModelResultError(methodStr, result);
          }
          return _getResultType(result);
        case LanguageType.AMPL:
          _amplCmd.ReadModel(filename, _logText);
          return ResultType.Success;
        case LanguageType.GAMS:
          _gamsCmd.ReadModel(filename, _logText);
          return ResultType.Success;
        // Reached only for a language outside the three handled cases; nothing is read.
        default:
          return ResultType.Unknown;
      }
    }

    /// <summary>
    /// The language argument is not consulted; reading follows the language the model was built
    /// with.
    /// </summary>
    public ResultType ReadModel(string filename, Language lang)
    {
      return ReadModel(filename);
    }

    /// <summary>
    /// Records the data file name, then only the AMPL path passes the file to its runner with the
    /// log buffer and reports Success.
    /// </summary>
    public ResultType ReadData(string filename)
    {
      _dataFilename = filename;

      switch (_lang)
      {
        case LanguageType.MPL: // OptiMax
          return ResultType.FileNotFound;
        case LanguageType.AMPL:
          _amplCmd.ReadData(filename, _logText);
          return ResultType.Success;
        case LanguageType.GAMS:
          return ResultType.FileNotFound;
        default:
          return ResultType.Unknown;
      }
    }

    /// <summary>
    /// MPL solves through the engine with the chosen solver handle. GAMS runs the external model
    /// and then imports the GDX results. AMPL and unknown languages return Unknown without solving.
    /// </summary>
    public ResultType Solve(Solver solver)
    {
      switch (_lang)
      {
        case LanguageType.MPL: // OptiMax
          IntPtr hSolver;
          // With no solver given, the solver last stored on the OptiMax instance is used.
          if (solver == null)
            hSolver = _optimax.hSolver;
          else
          {
            hSolver = solver.hSolver;
            // Storing the solver on OptiMax makes it the default for later Solve() and
            // Solve(Language) calls, on this model or any other sharing that instance.
            _optimax.hSolver = hSolver;
          }
          int result = Mpllib.ModelSolve(_hModel, hSolver);
          if (result != (int)ResultType.Success)
          {
            // The message names the solver when one was given and leaves the name empty otherwise.
            string methodStr = string.Format("Solve(solver='{0}')", solver != null ? solver.Name : "");
            _handleModelResultError(methodStr, result);
          }
          return _getResultType(result);
        case LanguageType.GAMS:
          // The GAMS path reads solver.Name, so a solver must be given. After the run, the result
          // is read back from the .gdx file named after the model file; without it the solve
          // reports FileNotFound.
          _gamsCmd.RunModel(solver.Name, _logText);
          if (!FillOptiMaxModel(_modelFilename, _logText))
            return ResultType.FileNotFound;
          return ResultType.Success;
        // An AMPL model ends up here as well, so it cannot be solved through this method.
        case LanguageType.AMPL:
        default:
          return ResultType.Unknown;
      }
    }

    /// <summary>
    /// Solves with the OptiMax instance's current solver through the engine for any language;
    /// unlike the read methods it does not push define strings first.
    /// </summary>
    public ResultType Solve()
    {
      IntPtr hSolver = _optimax.hSolver;
      int result = Mpllib.ModelSolve(_hModel, hSolver);
      if (result != (int)ResultType.Success)
      {
        string methodStr = "Solve()";
        _handleModelResultError(methodStr, result);
      }
      return _getResultType(result);
    }

    /// <summary>
    /// Identical to Solve() except that the language's name appears in the exception message; the
    /// argument does not change which solver or path is used.
    /// </summary>
    public ResultType Solve(Language lang)
    {
      IntPtr hSolver = _optimax.hSolver;
      int result = Mpllib.ModelSolve(_hModel, hSolver);
      if (result != (int)ResultType.Success)
      {
        string methodStr = string.Format("Solve(language='{0}')", lang.ToString());
        _handleModelResultError(methodStr, result);
      }
      return _getResultType(result);
    }

    /// <summary>
    /// The language argument is dropped, so the model's own language decides the path.
    /// </summary>
    public ResultType Solve(Language lang, Solver solver)
    {
      return Solve(solver);
    }

    /// <summary>
    /// Reads the file through the engine, always as MPL whatever the model's language, and solves
    /// only if the read succeeded. On a failed read it returns the read result, so the caller can
    /// tell a read failure from a solve failure.
    /// </summary>
    public ResultType SolveModel(string filename, Solver solver)
    {
      Mpllib.ModelSetDefineStrings(this.hModel, _defines.GetStr());
      int resultRead = Mpllib.ModelReadModel(_hModel, filename);
      if (resultRead != (int)ResultType.Success)
      {
        string methodStr = string.Format("SolveModel(file='{0}',solver='{1}')", filename, solver != null ? solver.Name : "");
        _handleModelResultError(methodStr, resultRead);
        // Reached only when exceptions are off, because otherwise the handler above has already
        // thrown.
        return _getResultType(resultRead);
      }
      else
      {
        return Solve(solver);
      }
    }

    /// <summary>
    /// Same read-then-solve sequence, but solves with the OptiMax instance's current solver through
    /// Solve().
    /// </summary>
    public ResultType SolveModel(string filename)
    {
      Mpllib.ModelSetDefineStrings(this.hModel, _defines.GetStr());
      int resultRead = Mpllib.ModelReadModel(_hModel, filename);
      if (resultRead != (int)ResultType.Success)
      {
        string methodStr = string.Format("SolveModel(file='{0}')", filename);
        _handleModelResultError(methodStr, resultRead);
        return _getResultType(resultRead);
      }
      else
      {
        return Solve();
      }
    }

    /// <summary>
    /// Reads the engine's most recent result code through the same mapping, so codes without their
    /// own case come back as Unknown.
    /// </summary>
    public ResultType LastResult
    {
      get
      {
        int result = Mpllib.ModelGetLastResult(_hModel);
        return _getResultType(result);
      }
      set
      {
        // The enum is cast to int and handed to the engine as is, without the reverse of the code
        // mapping.
        Mpllib.ModelSetLastResult(_hModel, (int)value);
      }
    }

    public string ErrorMessage
    {
      get
      {
        return Mpllib.ModelGetErrorMessage(_hModel);
      }
    }

    /// <summary>
    /// For MPL the engine's file name is returned; other languages return the name given to the
    /// constructor. The setter always writes to the engine, whatever the language.
    /// </summary>
    public string Filename
    {
      get
      {
        switch (_lang)
        {
          case LanguageType.MPL:
            return Mpllib.ModelGetFilename(_hModel);
          default:
            return _name;
        }
      }
      set
      {
        Mpllib.ModelSetFilename(_hModel, value);
      }
    }

    /// <summary>
    /// Unlike Filename, both directions always go to the engine, for every language.
    /// </summary>
    public string Name
    {
      get
      {
        return Mpllib.ModelGetName(_hModel);
      }
      set
      {
        Mpllib.ModelSetName(_hModel, value);
      }
    }

    public string Pathname
    {
      get
      {
        return Mpllib.ModelGetPathname(_hModel);
      }
      set
      {
        Mpllib.ModelSetPathname(_hModel, value);
      }
    }

    /// <summary>
    /// Also supplies the detail text for every non-parser error raised by _handleModelResultError.
    /// </summary>
    public string ResultString
    {
      get
      {
        return Mpllib.ModelGetResultString(_hModel);
      }
      set
      {
        Mpllib.ModelSetResultString(_hModel, value);
      }
    }

    public string SourceStatements
    {
      get
      {
        return Mpllib.ModelGetSourceStatements(_hModel);
      }
    }

    public string Title
    {
      get
      {
        return Mpllib.ModelGetTitle(_hModel);
      }
      set
      {
        Mpllib.ModelSetTitle(_hModel, value);
      }
    }

    /// <summary>
    /// Read at the moment of failure, so changing it takes effect for the next failing call.
    /// </summary>
    public bool UseExceptions
    {
      get
      {
        return _useExceptions;
      }
      set
      {
        _useExceptions = value;
      }
    }

    public string WorkingDirectory
    {
      get
      {
        return Mpllib.ModelGetWorkingDir(_hModel);
      }
      set
      {
        Mpllib.ModelSetWorkingDir(_hModel, value);
      }
    }
    /// <summary>
    /// Alias that goes through WorkingDirectory, so both names always show the engine's current
    /// value.
    /// </summary>
    public string WorkDir
    {
      get
      {
        return this.WorkingDirectory;
      }
      set
      {
        this.WorkingDirectory = value;
      }
    }

    /// <summary>
    /// Only stored on this instance; the engine is not told of a change.
    /// </summary>
    public double ZeroTol
    {
      get
      {
        return _zeroTol;
      }
      set
      {
        _zeroTol = value;
      }
    }

    /// <summary>
    /// Asks the engine to write the model in the given input format and returns its success flag. A
    /// false result raises CannotWriteFileException when exceptions are on and is simply returned
    /// otherwise.
    /// </summary>
    public bool WriteInputFile(string filename, InputFileType inputFileType)
    {
      bool result = Mpllib.ModelWriteInputFile(_hModel, filename, (int)inputFileType);
      if (!result)
      {
        string.Format("Could not write {0} input file '{1}'.", inputFileType.ToString(), filename);
        // The file kind in the message is the format name followed by " input".
        _handleCannotWriteFileError(inputFileType.ToString() + " input", filename);
      }
      return result;
    }

    /// <summary>
    /// Same success-flag and exception handling as WriteInputFile, for the engine's mapping file;
    /// the MPS and solution writers below follow the same steps.
    /// </summary>
    public bool WriteMappingFile(string filename)
    {
      bool result = Mpllib.ModelWriteMappingFile(_hModel, filename);
      if (!result)
      {
        _handleCannotWriteFileError("mapping", filename);
      }
      return result;
    }

    public bool WriteMpsFile(string filename)
    {
      bool result = Mpllib.ModelWriteMpsFile(_hModel, filename);
      if (!result)
      {
        _handleCannotWriteFileError("MPS input", filename);
      }
      return result;
    }

    public bool WriteSolutionFile(string filename)
    {
      bool result = Mpllib.ModelWriteSolutionFile(_hModel, filename);
      if (!result)
      {
        _handleCannotWriteFileError("solution", filename);
      }
      return result;
    }

    /// <summary>
    /// Returns the engine's model name, the same value as the Name getter.
    /// </summary>
    public override string ToString()
    {
      return Mpllib.ModelGetName(_hModel);
    }

    //////////////////////////////////////////////////////////////////
    /// Model operations

    // GE MessageLog
    // ME MessageStr
    // IN MsgType MessageType
    // IN object userParam
    public delegate int MPL_MSGLOG_CB(MsgType MsgType, string MessageStr, object userParam, Model model);

    // The delegates handed to native code, kept here so the collector cannot free them while
    // the engine still holds them; one per callback kind, replaced on registering again.
    private System.Collections.Generic.Dictionary<Type, Delegate> _nativeCallbacks = new System.Collections.Generic.Dictionary<Type, Delegate>();

    /// <summary>
    /// Stores the delegate under its own type and returns it, so it can be created and registered
    /// in one expression while staying referenced as long as this model is.
    /// </summary>
    private T _keep<T>(T callback) where T : Delegate
    {
      _nativeCallbacks[typeof(T)] = callback;
      return callback;
    }

    /// <summary>
    /// Relay the engine calls for log messages: it converts the native message type to MsgType,
    /// turns the user handle back into the original object, and passes this model instead of the
    /// native pointer.
    /// </summary>
    private int _MessageLogCallback(int MessageType, string MessageStr, IntPtr hUserParam, IntPtr hModel)
    {
      // With no managed callback stored the relay answers 0 and ignores the message, so the native
      // side always gets an answer.
      if (_MessageLogCB == null)
        return 0;

      // Casting the IntPtr back to a GCHandle works only while the handle allocated at
      // registration is still live, which registration ensures until the next registration
      // replaces it.
      object param = ((GCHandle)hUserParam).Target;
      return _MessageLogCB((MsgType)MessageType, MessageStr, param, this);
    }

    /// <summary>
    /// One handle per callback kind, reused across registrations; IsAllocated is false until the
    /// first registration.
    /// </summary>
    GCHandle _MessageLogUserHandle;

    private MPL_MSGLOG_CB _MessageLogCB = null;

    /// <summary>
    /// Stores the managed callback, pins the user object behind a fresh handle, and registers the
    /// relay with the engine, returning the engine's success flag.
    /// </summary>
    public bool RegisterMessageLogCallback(MPL_MSGLOG_CB MessageLogCB, object userParam)
    {
      _MessageLogCB = MessageLogCB;
      // The GCHandle keeps userParam reachable while native code holds only its IntPtr form.
      // Registering again frees the earlier handle, so only the newest one is kept.
      if (_MessageLogUserHandle.IsAllocated) _MessageLogUserHandle.Free();
      _MessageLogUserHandle = GCHandle.Alloc(userParam);
      // The relay reads _MessageLogCB on each call, so the delegate stored above is the one
      // invoked from now on.
      return Mpllib.ModelRegisterMessageLogCallback(_hModel, _keep(new Mpllib.MPL_MSGLOG_CB(_MessageLogCallback)), (IntPtr)_MessageLogUserHandle);
    }

    //////////////////////////////////////////////////////////////////
    /// Model operations

    // IN string DataConstName
    // IN double DefaultValue
    // IN object userParam
    public delegate double MPL_REQDATAVAL_CB(string DataConstName, double DefaultValue, object userParam, Model model);

    /// <summary>
    /// Relay for data-value requests: returns whatever value the managed callback supplies, or 0
    /// when none is registered rather than the DefaultValue the engine passed in.
    /// </summary>
    private double _ReqDataValueCallback(string DataConstName, double DefaultValue, IntPtr hUserParam, IntPtr hModel)
    {
      if (_ReqDataValueCB == null)
        return 0;

      object param = ((GCHandle)hUserParam).Target;
      return _ReqDataValueCB(DataConstName, DefaultValue, param, this);
    }

    GCHandle _ReqDataValueUserHandle;

    private MPL_REQDATAVAL_CB _ReqDataValueCB = null;

    /// <summary>
    /// Same register steps as for the message log: replace the delegate, free the old user handle,
    /// allocate a new one and register the relay.
    /// </summary>
    public bool RegisterReqDataValueCallback(MPL_REQDATAVAL_CB ReqDataValueCB, object userParam)
    {
      _ReqDataValueCB = ReqDataValueCB;
      if (_ReqDataValueUserHandle.IsAllocated) _ReqDataValueUserHandle.Free();
      _ReqDataValueUserHandle = GCHandle.Alloc(userParam);
      return Mpllib.ModelRegisterReqDataValueCallback(_hModel, _keep(new Mpllib.MPL_REQDATAVAL_CB(_ReqDataValueCallback)), (IntPtr)_ReqDataValueUserHandle);
    }

    //////////////////////////////////////////////////////////////////
    /// Model operations

    // GE StatusHeader
    // ME HeaderStr
    // IN HeaderType HeaderType
    // IN object userParam
    public delegate int MPL_HEADER_CB(HeaderType HeaderType, string HeaderStr, object userParam, Model model);

    /// <summary>
    /// Converts the native header code to HeaderType and forwards the header text, user object and
    /// this model to the registered callback.
    /// </summary>
    private int _StatusHeaderCallback(int headerType, string HeaderStr, IntPtr hUserParam, IntPtr hModel)
    {
      if (_StatusHeaderCB == null)
        return 0;

      object param = ((GCHandle)hUserParam).Target;
      return _StatusHeaderCB((HeaderType)headerType, HeaderStr, param, this);
    }

    GCHandle _StatusHeaderUserHandle;

    private MPL_HEADER_CB _StatusHeaderCB = null;

    /// <summary>
    /// Registers the status-header relay; a later call replaces both the callback and the user
    /// object.
    /// </summary>
    public bool RegisterStatusHeaderCallback(MPL_HEADER_CB StatusHeaderCB, object userParam)
    {
      _StatusHeaderCB = StatusHeaderCB;
      if (_StatusHeaderUserHandle.IsAllocated) _StatusHeaderUserHandle.Free();
      _StatusHeaderUserHandle = GCHandle.Alloc(userParam);
      return Mpllib.ModelRegisterStatusHeaderCallback(_hModel, _keep(new Mpllib.MPL_HEADER_CB(_StatusHeaderCallback)), (IntPtr)_StatusHeaderUserHandle);
    }

    //////////////////////////////////////////////////////////////////
    /// Model operations

    // GE StatusCounter
    // IN CountType CountType
    // IN int CountValue
    // IN object userParam
    public delegate int MPL_COUNTER_CB(CountType CountType, int CountValue, object userParam, Model model);

    /// <summary>
    /// Converts the native count code to CountType and forwards the count with the user object;
    /// answers 0 when nothing is registered.
    /// </summary>
    private int _StatusCounterCallback(int countType, int CountValue, IntPtr hUserParam, IntPtr hModel)
    {
      if (_StatusCounterCB == null)
        return 0;

      object param = ((GCHandle)hUserParam).Target;
      return _StatusCounterCB((CountType)countType, CountValue, param, this);
    }

    GCHandle _StatusCounterUserHandle;

    private MPL_COUNTER_CB _StatusCounterCB = null;

    /// <summary>
    /// Registers the status-counter relay, keeping its delegate in _nativeCallbacks under its own
    /// type.
    /// </summary>
    public bool RegisterStatusCounterCallback(MPL_COUNTER_CB StatusCounterCB, object userParam)
    {
      _StatusCounterCB = StatusCounterCB;
      if (_StatusCounterUserHandle.IsAllocated) _StatusCounterUserHandle.Free();
      _StatusCounterUserHandle = GCHandle.Alloc(userParam);
      return Mpllib.ModelRegisterStatusCounterCallback(_hModel, _keep(new Mpllib.MPL_COUNTER_CB(_StatusCounterCallback)), (IntPtr)_StatusCounterUserHandle);
    }

    //////////////////////////////////////////////////////////////////
    /// Model operations

    // GE StatusFilename
    // ME Filename
    // IN FileType FileType
    // IN object userParam
    public delegate int MPL_FILENAME_CB(FileType FileType, string Filename, object userParam, Model model);

    /// <summary>
    /// Converts the native file code to FileType and forwards the file name to the registered
    /// callback.
    /// </summary>
    private int _StatusFilenameCallback(int fileType, string Filename, IntPtr hUserParam, IntPtr hModel)
    {
      if (_StatusFilenameCB == null)
        return 0;

      object param = ((GCHandle)hUserParam).Target;
      return _StatusFilenameCB((FileType)fileType, Filename, param, this);
    }

    GCHandle _StatusFilenameUserHandle;

    private MPL_FILENAME_CB _StatusFilenameCB = null;

    /// <summary>
    /// Registers the file-name relay with a fresh handle for the user object.
    /// </summary>
    public bool RegisterStatusFilenameCallback(MPL_FILENAME_CB StatusFilenameCB, object userParam)
    {
      _StatusFilenameCB = StatusFilenameCB;
      if (_StatusFilenameUserHandle.IsAllocated) _StatusFilenameUserHandle.Free();
      _StatusFilenameUserHandle = GCHandle.Alloc(userParam);
      return Mpllib.ModelRegisterStatusFilenameCallback(_hModel, _keep(new Mpllib.MPL_FILENAME_CB(_StatusFilenameCallback)), (IntPtr)_StatusFilenameUserHandle);
    }

    //////////////////////////////////////////////////////////////////

    // GE StatusMemUsed
    // IN int MemUsedKB
    // IN object userParam
    public delegate int MPL_MEMUSED_CB(int MemUsedKB, object userParam, Model model);

    /// <summary>
    /// Forwards the memory figure in KB as received, with no conversion.
    /// </summary>
    private int _StatusMemUsedCallback(int MemUsedKB, IntPtr hUserParam, IntPtr hModel)
    {
      if (_StatusMemUsedCB == null)
        return 0;

      object param = ((GCHandle)hUserParam).Target;
      return _StatusMemUsedCB(MemUsedKB, param, this);
    }

    GCHandle _StatusMemUsedUserHandle;

    private MPL_MEMUSED_CB _StatusMemUsedCB = null;

    /// <summary>
    /// Registers the memory relay; only the newest user object stays pinned.
    /// </summary>
    public bool RegisterStatusMemUsedCallback(MPL_MEMUSED_CB StatusMemUsedCB, object userParam)
    {
      _StatusMemUsedCB = StatusMemUsedCB;
      if (_StatusMemUsedUserHandle.IsAllocated) _StatusMemUsedUserHandle.Free();
      _StatusMemUsedUserHandle = GCHandle.Alloc(userParam);
      return Mpllib.ModelRegisterStatusMemUsedCallback(_hModel, _keep(new Mpllib.MPL_MEMUSED_CB(_StatusMemUsedCallback)), (IntPtr)_StatusMemUsedUserHandle);
    }

    //////////////////////////////////////////////////////////////////
    /// Model operations

    // GE StatusAlgorithm
    // IN Algorithm Algorithm
    // IN object userParam
    public delegate int MPL_ALGORITHM_CB(AlgType AlgorithmType, object userParam, Model model);

    /// <summary>
    /// Converts the native code to AlgType before forwarding it.
    /// </summary>
    private int _StatusAlgorithmCallback(int AlgorithmType, IntPtr hUserParam, IntPtr hModel)
    {
      if (_StatusAlgorithmCB == null)
        return 0;

      object param = ((GCHandle)hUserParam).Target;
      return _StatusAlgorithmCB((AlgType)AlgorithmType, param, this);
    }

    GCHandle _StatusAlgorithmUserHandle;

    private MPL_ALGORITHM_CB _StatusAlgorithmCB = null;

    /// <summary>
    /// Registers the algorithm relay with the same replace-and-pin steps.
    /// </summary>
    public bool RegisterStatusAlgorithmCallback(MPL_ALGORITHM_CB StatusAlgorithmCB, object userParam)
    {
      _StatusAlgorithmCB = StatusAlgorithmCB;
      if (_StatusAlgorithmUserHandle.IsAllocated) _StatusAlgorithmUserHandle.Free();
      _StatusAlgorithmUserHandle = GCHandle.Alloc(userParam);
      return Mpllib.ModelRegisterStatusAlgorithmCallback(_hModel, _keep(new Mpllib.MPL_ALGORITHM_CB(_StatusAlgorithmCallback)), (IntPtr)_StatusAlgorithmUserHandle);
    }

    //////////////////////////////////////////////////////////////////
    /// Model operations

    // IN MsgType SolverType
    // IN string MessageStr
    // IN object userParam
    public delegate int MPL_SOLMSGLOG_CB(SolverType SolverType, string MessageStr, object userParam, Model model);

    /// <summary>
    /// Converts the native code to SolverType and forwards the solver's message text.
    /// </summary>
    private int _SolverMsgLogCallback(int solverType, string MessageStr, IntPtr hUserParam, IntPtr hModel)
    {
      if (_SolverMsgLogCB == null)
        return 0;

      object param = ((GCHandle)hUserParam).Target;
      return _SolverMsgLogCB((SolverType)solverType, MessageStr, param, this);
    }

    GCHandle _SolverMsgLogUserHandle;

    private MPL_SOLMSGLOG_CB _SolverMsgLogCB = null;

    /// <summary>
    /// Registers the solver-message relay; its delegate type differs from the model message log, so
    /// both can be kept at once.
    /// </summary>
    public bool RegisterSolverMsgLogCallback(MPL_SOLMSGLOG_CB SolverMsgLogCB, object userParam)
    {
      _SolverMsgLogCB = SolverMsgLogCB;
      if (_SolverMsgLogUserHandle.IsAllocated) _SolverMsgLogUserHandle.Free();
      _SolverMsgLogUserHandle = GCHandle.Alloc(userParam);
      return Mpllib.ModelRegisterSolverMsgLogCallback(_hModel, _keep(new Mpllib.MPL_SOLMSGLOG_CB(_SolverMsgLogCallback)), (IntPtr)_SolverMsgLogUserHandle);
    }

    //////////////////////////////////////////////////////////////////
    /// Model operations

    // IN int IterCount
    // IN double ObjectValue
    // IN int IsFeasible
    // IN double InfeasValue
    // IN object userParam
    public delegate int MPL_LPITER_CB(int IterCount, double ObjectValue, int IsFeasible, double InfeasValue, object userParam, Model model);

    /// <summary>
    /// Forwards LP iteration progress; IsFeasible is passed on as the native integer, not turned
    /// into a bool.
    /// </summary>
    private int _SolverLPIterCallback(int IterCount, double ObjectValue, int IsFeasible, double InfeasValue, IntPtr hUserParam, IntPtr hModel)
    {
      if (_SolverLPIterCB == null)
        return 0;

      object param = ((GCHandle)hUserParam).Target;
      return _SolverLPIterCB(IterCount, ObjectValue, IsFeasible, InfeasValue, param, this);
    }

    GCHandle _SolverLPIterUserHandle;

    private MPL_LPITER_CB _SolverLPIterCB = null;

    /// <summary>
    /// Registers the LP-iteration relay.
    /// </summary>
    public bool RegisterSolverLPIterCallback(MPL_LPITER_CB SolverLPIterCB, object userParam)
    {
      _SolverLPIterCB = SolverLPIterCB;
      if (_SolverLPIterUserHandle.IsAllocated) _SolverLPIterUserHandle.Free();
      _SolverLPIterUserHandle = GCHandle.Alloc(userParam);
      return Mpllib.ModelRegisterSolverLPIterCallback(_hModel, _keep(new Mpllib.MPL_LPITER_CB(_SolverLPIterCallback)), (IntPtr)_SolverLPIterUserHandle);
    }

    //////////////////////////////////////////////////////////////////
    /// Model operations

    // IN int PresolveCount
    // IN int RowsGone
    // IN int ColsGone
    // IN int AggSubst
    // IN int ModCoeffs
    // IN object userParam
    public delegate int MPL_PRESOLVE_CB(int PresolveCount, int RowsGone, int ColsGone, int AggSubst, int ModCoeffs, object userParam, Model model);

    /// <summary>
    /// Forwards the five presolve counters in the order the engine supplied them.
    /// </summary>
    private int _SolverPresolveCallback(int PresolveCount, int RowsGone, int ColsGone, int AggSubst, int ModCoeffs, IntPtr hUserParam, IntPtr hModel)
    {
      if (_SolverPresolveCB == null)
        return 0;

      object param = ((GCHandle)hUserParam).Target;
      return _SolverPresolveCB(PresolveCount, RowsGone, ColsGone, AggSubst, ModCoeffs, param, this);
    }

    GCHandle _SolverPresolveUserHandle;

    private MPL_PRESOLVE_CB _SolverPresolveCB = null;

    /// <summary>
    /// Registers the presolve relay.
    /// </summary>
    public bool RegisterSolverPresolveCallback(MPL_PRESOLVE_CB SolverPresolveCB, object userParam)
    {
      _SolverPresolveCB = SolverPresolveCB;
      if (_SolverPresolveUserHandle.IsAllocated) _SolverPresolveUserHandle.Free();
      _SolverPresolveUserHandle = GCHandle.Alloc(userParam);
      return Mpllib.ModelRegisterSolverPresolveCallback(_hModel, _keep(new Mpllib.MPL_PRESOLVE_CB(_SolverPresolveCallback)), (IntPtr)_SolverPresolveUserHandle);
    }

    //////////////////////////////////////////////////////////////////
    /// Model operations

    // IN int NodeCount
    // IN int MipIterCount
    // IN double BestRemaining
    // IN object userParam
    public delegate int MPL_MIPNODE_CB(int NodeCount, int MipIterCount, double BestRemaining, object userParam, Model model);

    /// <summary>
    /// Forwards the node count, MIP iteration count and best remaining bound to the registered
    /// callback.
    /// </summary>
    private int _SolverMipNodeCallback(int NodeCount, int MipIterCount, double BestRemaining, IntPtr hUserParam, IntPtr hModel)
    {
      if (_SolverMipNodeCB == null)
        return 0;

      object param = ((GCHandle)hUserParam).Target;
      return _SolverMipNodeCB(NodeCount, MipIterCount, BestRemaining, param, this);
    }

    GCHandle _SolverMipNodeUserHandle;

    private MPL_MIPNODE_CB _SolverMipNodeCB = null;

    /// <summary>
    /// Registers the MIP-node relay.
    /// </summary>
    public bool RegisterSolverMipNodeCallback(MPL_MIPNODE_CB SolverMipNodeCB, object userParam)
    {
      _SolverMipNodeCB = SolverMipNodeCB;
      if (_SolverMipNodeUserHandle.IsAllocated) _SolverMipNodeUserHandle.Free();
      _SolverMipNodeUserHandle = GCHandle.Alloc(userParam);
      return Mpllib.ModelRegisterSolverMipNodeCallback(_hModel, _keep(new Mpllib.MPL_MIPNODE_CB(_SolverMipNodeCallback)), (IntPtr)_SolverMipNodeUserHandle);
    }

    //////////////////////////////////////////////////////////////////
    /// Model operations

    // IN int ImproveCount
    // IN double BestInteger
    // IN object userParam
    public delegate int MPL_MIPIMPROVE_CB(int ImproveCount, double BestInteger, object userParam, Model model);

    /// <summary>
    /// Forwards each improved integer solution's count and value.
    /// </summary>
    private int _SolverMipImproveCallback(int ImproveCount, double BestInteger, IntPtr hUserParam, IntPtr hModel)
    {
      if (_SolverMipImproveCB == null)
        return 0;

      object param = ((GCHandle)hUserParam).Target;
      return _SolverMipImproveCB(ImproveCount, BestInteger, param, this);
    }

    GCHandle _SolverMipImproveUserHandle;

    private MPL_MIPIMPROVE_CB _SolverMipImproveCB = null;

    /// <summary>
    /// Registers the MIP-improvement relay.
    /// </summary>
    public bool RegisterSolverMipImproveCallback(MPL_MIPIMPROVE_CB SolverMipImproveCB, object userParam)
    {
      _SolverMipImproveCB = SolverMipImproveCB;
      if (_SolverMipImproveUserHandle.IsAllocated) _SolverMipImproveUserHandle.Free();
      _SolverMipImproveUserHandle = GCHandle.Alloc(userParam);
      return Mpllib.ModelRegisterSolverMipImproveCallback(_hModel, _keep(new Mpllib.MPL_MIPIMPROVE_CB(_SolverMipImproveCallback)), (IntPtr)_SolverMipImproveUserHandle);
    }

    //////////////////////////////////////////////////////////////////
    /// Model operations

    // IN object userParam
    public delegate int MPL_TERMINATE_CB(object userParam, Model model);

    /// <summary>
    /// Takes only the user handle and native model pointer; the callback's int answer is returned
    /// straight to the engine, and 0 is returned when none is set.
    /// </summary>
    private int _SolverTerminateCallback(IntPtr hUserParam, IntPtr hModel)
    {
      if (_SolverTerminateCB == null)
        return 0;

      object param = ((GCHandle)hUserParam).Target;
      return _SolverTerminateCB(param, this);
    }

    GCHandle _SolverTerminateUserHandle;

    private MPL_TERMINATE_CB _SolverTerminateCB = null;

    /// <summary>
    /// Registers the terminate relay with the same replace-and-pin steps as the others.
    /// </summary>
    public bool RegisterSolverTerminateCallback(MPL_TERMINATE_CB SolverTerminateCB, object userParam)
    {
      _SolverTerminateCB = SolverTerminateCB;
      if (_SolverTerminateUserHandle.IsAllocated) _SolverTerminateUserHandle.Free();
      _SolverTerminateUserHandle = GCHandle.Alloc(userParam);
      return Mpllib.ModelRegisterSolverTerminateCallback(_hModel, _keep(new Mpllib.MPL_TERMINATE_CB(_SolverTerminateCallback)), (IntPtr)_SolverTerminateUserHandle);
    }

    #region Make Optimax Model

    private void FillOptiMaxModelSETS(GamsGdx gdx, int i, StringBuilder logText)
    {
      logText.Append("PROCESS: SETS" + "\r\n");
    }

    private void FillVectorDomainSets(GamsGdx gdx, Vector vector, string vectName, StringBuilder logText)
    {
      StringBuilder strBuild = new StringBuilder(100);
      strBuild.Append(vectName);
    }

    private void FillOptiMaxModelPARAMS(GamsGdx gdx, int i, StringBuilder logText)
    {
      logText.Append("PROCESS: PARAMS" + "\r\n");
    }

    private void FillOptiMaxModelVARS(GamsGdx gdx, int i, StringBuilder logText)
    {
      logText.Append("PROCESS: VARS" + "\r\n");
    }

    private void FillOptiMaxModelCONS(GamsGdx gdx, int i, StringBuilder logText)
    {
      logText.Append("PROCESS: CONS" + "\r\n");
    }

    private void FillOptiMaxSolution(GamsGdx gdx, StringBuilder logText)
    {
    }

    /// <summary>
    /// Opens the GDX result file, logs the DLL version, file name and symbol counts, then walks
    /// every symbol. Each set becomes a NameSet index set filled from the file's records and is
    /// registered in Symbols. Returns false only when the file cannot be opened.
    /// </summary>
    private bool FillOptiMaxModel(string modelFilename, StringBuilder logText)
    {
      // GetFileNameWithoutExtension also drops the directory, so "C:\models\trans.gms" gives
      // "trans.gdx", looked up relative to the process's current directory.
      string gdxFilename = Path.GetFileNameWithoutExtension(modelFilename) + ".gdx";
      string dllVersion;
      int symbolsCount, uelsCount;
      string symbolName;
      int symbolDimension, symbolType;
      int symbolElementCount;
      int symbolUserData;
      string symbolDescription;

      // A new reader is created for each import, so nothing carries over between solves.
      GamsGdx gdx = new GamsGdx();

      int retVal;
      // The version call's return code is overwritten by the next call; only the version text is
      // logged.
      retVal = gdx.GdxDllVersion(out dllVersion);
      logText.Append(@"DLL=" + dllVersion + "\r\n");

      retVal = gdx.GdxOpenRead(gdxFilename);
      logText.Append(@"file=" + gdxFilename + "\r\n");
      // A zero from the open call is taken as failure; the file name has already been logged,
      // which helps trace a missing file.
      if (retVal == 0)
        return false;

      // symbolsCount bounds the loop below; the element count is logged only.
      gdx.GdxSystemInfo(out symbolsCount, out uelsCount);
      logText.Append(@"symbols=" + symbolsCount + @" uels=" + uelsCount + "\r\n");

      string[] indices;
      double[] values;

      // These buffers are reused for every record of every symbol, and each read overwrites their
      // contents.
      indices = new string[10];
      values = new double[10];
      int dimFr = 0;
      int dataErr;
      int dataRead;
      int i, j;

      // GDX symbols are read by number starting at 1, so the loop runs from 1 through symbolsCount
      // inclusive.
      for (i = 1; i <= symbolsCount; i++)
      {
        // Both info calls fill the name, dimension, type, element count and description that are
        // logged and used by the switch.
        retVal = gdx.GdxSymbolInfo(i, out symbolName, out symbolDimension, out symbolType);
        retVal = gdx.GdxSymbolInfoX(i, out symbolElementCount, out symbolUserData, out symbolDescription);

        logText.Append(@"nr=" + i + @" name=" + symbolName + @" dim=" + symbolDimension + @" type=" + symbolType +
            @" elem=" + symbolElementCount + @" descr=" + symbolDescription + "\r\n");

        switch (symbolType)
        {
          case 0:	// set
            // Adding the set first gives it an IndexNr, which the Symbols entry below needs.
            IndexSet tmpIndexSet = _indexSets.Add(symbolName, IndexType.NameSet);
            dataErr = gdx.GdxDataReadStrStart(i, out dataRead);

            // Reads records until the reader reports none are left; for a set only the first index
            // of each record is kept as an element.
            while (gdx.GdxDataReadStr(indices, values, ref dimFr))
            {
              tmpIndexSet.Elements.Add(indices[0]);
            }
            // Registered after all elements are added, so the count passed reflects the whole set.
            this.Symbols.Add(SymbolType.IndexSet, symbolName, symbolName, tmpIndexSet.Count, 0, tmpIndexSet.IndexNr);
            break;

          case 1:	// par
            for (j = 0; j < symbolDimension; j++)
            {
            }
            dataErr = gdx.GdxDataReadStrStart(i, out dataRead); // read first line
            while (gdx.GdxDataReadStr(indices, values, ref dimFr))
            {
              for (j = 0; j < symbolDimension; j++)
              {
              }
            }
            break;

          case 2:	// var
            for (j = 0; j < symbolDimension; j++)
            {
            }
            dataErr = gdx.GdxDataReadStrStart(i, out dataRead); // read first line
            while (gdx.GdxDataReadStr(indices, values, ref dimFr))
            {
              for (j = 0; j <symbolDimension; j++)
              {
              }
            }
            break;

          case 3:	// equ
            for (j = 0; j < symbolDimension; j++)
            {
            }
            dataErr = gdx.GdxDataReadStrStart(i, out dataRead); // read first line
            while (gdx.GdxDataReadStr(indices, values, ref dimFr))
            {
              for (j = 0; j < symbolDimension; j++)
              {
              }
            }
            break;
        }
      }
      // The reader is closed before the solution step.
      retVal = gdx.GdxClose();

      // Called with the closed reader, after all symbols have been processed.
      FillOptiMaxSolution(gdx, logText);
      return true;
    }

    #endregion
  }
}
