/*
 * Exposes one model variable, identified by its number, through properties. Under MPL each
 * property calls an Mpllib function with the model handle and that number; for any other language
 * it reads and writes a private backing field. The handle and language are read from the model
 * once, in the constructor, and every property uses those copies. Type combines the binary,
 * integer and free flags into one enumeration value, and ToString reads the solution state through
 * the kept model.
 */
using System;
using System.Text;

namespace Zalrivio.OptiMax {
  public class Variable {

    /// <summary>
    /// Passed to every Mpllib call to select this variable; changing it through VarNr makes every
    /// property refer to the new number.
    /// </summary>
    private int _varNr;
    private Model _model;
    /// <summary>
    /// Copied from model.hModel once at construction, so a later change to that property on the
    /// model is not seen here.
    /// </summary>
    private IntPtr _hModel;
    /// <summary>
    /// Decides on each access between library calls (MPL) and the local backing fields (any other
    /// value).
    /// </summary>
    private LanguageType _lang;

    public Variable(int varNr, Model model) {
      _varNr = varNr;
      _model = model;
      _hModel = model.hModel;
      _lang = model.lang;
    }

    /// <summary>
    /// Under MPL both get and set go straight to the library, so nothing is cached here; the
    /// backing field below is used only for other languages.
    /// </summary>
    public double Activity {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableGetActivity(_hModel, _varNr);
        default:
          return _activity;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetActivity(_hModel, _varNr, value);
          break;
        default:
          _activity = value;
          break;
        }
      }
    }
    private double _activity;

    public double InitValue {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableGetInitValue(_hModel, _varNr);
        default:
          return _initValue;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetInitValue(_hModel, _varNr, value);
          break;
        default:
          _initValue = value;
          break;
        }
      }
    }
    private double _initValue;

    /// <summary>
    /// Under MPL this flag is the one Type reads first, so setting it true makes Type report Binary
    /// whatever the integer and free flags say.
    /// </summary>
    public bool IsBinary {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableIsBinary(_hModel, _varNr);
        default:
          return _isBinary;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetBinary(_hModel, _varNr, value);
          break;
        default:
          _isBinary = value;
          break;
        }
      }
    }
    private bool _isBinary;

    public bool IsFeasible {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableIsFeasible(_hModel, _varNr);
        default:
          return _isFeasible;
        }
      }
    }
    /// <summary>
    /// Starts true and has no setter, so outside MPL the variable always reports feasible.
    /// </summary>
    private bool _isFeasible = true;

    /// <summary>
    /// Type checks this flag last, so under MPL a variable that is both integer and free reports
    /// Integer.
    /// </summary>
    public bool IsFree {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableIsFree(_hModel, _varNr);
        default:
          return _isFree;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetFree(_hModel, _varNr, value);
          break;
        default:
          _isFree = value;
          break;
        }
      }
    }
    private bool _isFree;

    public bool IsInteger {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableIsInteger(_hModel, _varNr);
        default:
          return _isInteger;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetInteger(_hModel, _varNr, value);
          break;
        default:
          _isInteger = value;
          break;
        }
      }
    }
    private bool _isInteger;

    public bool IsNonlinear {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableIsNonlinear(_hModel, _varNr);
        default:
          return _isNonlinear;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetNonlinear(_hModel, _varNr, value);
          break;
        default:
          _isNonlinear = value;
          break;
        }
      }
    }
    private bool _isNonlinear;

    public bool IsSemiCont {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableIsSemiCont(_hModel, _varNr);
        default:
          return _isSemiCont;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetSemiCont(_hModel, _varNr, value);
          break;
        default:
          _isSemiCont = value;
          break;
        }
      }
    }
    private bool _isSemiCont;

    public bool IsSOS {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableIsSOS(_hModel, _varNr);
        default:
          return _isSOS;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetSOS(_hModel, _varNr, value);
          break;
        default:
          _isSOS = value;
          break;
        }
      }
    }
    private bool _isSOS;

    public bool IsUsed {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableIsUsed(_hModel, _varNr);
        default:
          return _isUsed;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetUsed(_hModel, _varNr, value);
          break;
        default:
          _isUsed = value;
          break;
        }
      }
    }
    private bool _isUsed;

    public double LowerBound {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableGetLowerBound(_hModel, _varNr);
        default:
          return _lowerBound;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetLowerBound(_hModel, _varNr, value);
          break;
        default:
          _lowerBound = value;
          break;
        }
      }
    }
    private double _lowerBound;

    // Obtain the Linear Programming model's variable name; 
    // Affects only that occurance of the Mathematical model in Memory.
    public string Name {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          // The buffer's capacity of 1000 is passed with it as the size argument, and the result
          // is whatever text the call leaves in the buffer.
          StringBuilder namebuf = new StringBuilder(1000);

          Mpllib.VariableGetNameBuf(_hModel, _varNr, namebuf, namebuf.Capacity);
          return namebuf.ToString();
        default:
          return _name;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetName(_hModel, _varNr, value);
          break;
        default:
          _name = value;
          break;
        }
      }
    }
    private string _name;

    public double ObjectCoeff {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableGetObjectCoeff(_hModel, _varNr);
        default:
          return _objectCoeff;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetObjectCoeff(_hModel, _varNr, value);
          break;
        default:
          _objectCoeff = value;
          break;
        }
      }
    }
    private double _objectCoeff;

    public double ObjLowerRange {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableGetObjLoRange(_hModel, _varNr);
        default:
          return _objectLowerRange;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetObjLoRange(_hModel, _varNr, value);
          break;
        default:
          _objectLowerRange = value;
          break;
        }
      }
    }
    private double _objectLowerRange;

    public double ObjUpperRange {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableGetObjUpRange(_hModel, _varNr);
        default:
          return _objectUpperRange;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetObjUpRange(_hModel, _varNr, value);
          break;
        default:
          _objectUpperRange = value;
          break;
        }
      }
    }
    private double _objectUpperRange;

    /// <summary>
    /// Unlike most properties here this is an int; the library getter and setter exchange it as an
    /// int as well.
    /// </summary>
    public int PriorityValue {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableGetPriorityValue(_hModel, _varNr);
        default:
          return _priorityValue;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetPriorityValue(_hModel, _varNr, value);
          break;
        default:
          _priorityValue = value;
          break;
        }
      }
    }
    private int _priorityValue;

    public double ReducedCost {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableGetReducedCost(_hModel, _varNr);
        default:
          return _reducedCost;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetReducedCost(_hModel, _varNr, value);
          break;
        default:
          _reducedCost = value;
          break;
        }
      }
    }
    private double _reducedCost;

    /// <summary>
    /// Under MPL the setter makes no call, so an assigned value is dropped and the getter goes on
    /// returning the library's column number; only other languages store it.
    /// </summary>
    public int SolverColNr {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableGetSolverColNr(_hModel, _varNr);
        default:
          return _solColNr;
        }
      }
      set {
        switch (_lang) {
        case LanguageType.MPL:
          break;
        default:
          _solColNr = value;
          break;
        }
      }
    }
    private int _solColNr;

    /// <summary>
    /// Same dispatch as the other properties; outside MPL the stage number is held locally and
    /// starts at 0.
    /// </summary>
    public int StageNr {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableGetStageNr(_hModel, _varNr);
        default:
          return _stageNr;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetStageNr(_hModel, _varNr, value);
          break;
        default:
          _stageNr = value;
          break;
        }
      }
    }
    private int _stageNr;

    /// <summary>
    /// The flags are tested in a fixed order, binary, then integer, then free, and the first one
    /// set wins; with none set the result is Continuous.
    /// </summary>
    public VariableType Type {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          if (Mpllib.VariableIsBinary(_hModel, _varNr)) {
            return VariableType.Binary;
          }
          if (Mpllib.VariableIsInteger(_hModel, _varNr)) {
            return VariableType.Integer;
          }
          if (Mpllib.VariableIsFree(_hModel, _varNr)) {
            return VariableType.Free;
          }
          return VariableType.Continuous;
        default:
          return _type;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          // All three flags are cleared first so that at most one is set afterwards; assigning
          // Continuous leaves them all false, which the getter maps back to Continuous.
          Mpllib.VariableSetBinary(_hModel, _varNr, false);
          Mpllib.VariableSetInteger(_hModel, _varNr, false);
          Mpllib.VariableSetFree(_hModel, _varNr, false);
          if (value == VariableType.Binary) {
            Mpllib.VariableSetBinary(_hModel, _varNr, true);
          } else
            if (value == VariableType.Integer) {
            Mpllib.VariableSetInteger(_hModel, _varNr, true);
          } else
            if (value == VariableType.Free) {
            Mpllib.VariableSetFree(_hModel, _varNr, true);
          }
          break;
        default:
          // Outside MPL the type is stored apart from _isBinary, _isInteger and _isFree, so
          // setting Type does not change IsBinary, IsInteger or IsFree, nor the reverse.
          _type = value;
          break;
        }
      }
    }
    private VariableType _type;

    public double UpperBound {
      get {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          return Mpllib.VariableGetUpperBound(_hModel, _varNr);
        default:
          return _upperBound;
        }
      }
      set {
        switch (_lang) {
        // Call OptiMax MPL Library
        case LanguageType.MPL:
          Mpllib.VariableSetUpperBound(_hModel, _varNr, value);
          break;
        default:
          _upperBound = value;
          break;
        }
      }
    }
    private double _upperBound;

    /// <summary>
    /// Changes only which variable later library calls address; the local backing fields keep their
    /// values.
    /// </summary>
    public int VarNr {
      get {
        return _varNr;
      }
      set {
        _varNr = value;
      }
    }

    /// <summary>
    /// Appends " = " and the activity only when the model's Solution reports IsAvailable; otherwise
    /// it returns just the name. Under MPL both parts come from the library.
    /// </summary>
    public override string ToString() {
      if (_model.Solution.IsAvailable) {
        return Name + " = " + Activity.ToString();
      } else {
        return Name;
      }
    }

  }

}
