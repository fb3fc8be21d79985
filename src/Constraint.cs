using System;
using System.Text;

namespace Zalrivio.OptiMax
{
    /// <summary>
    /// The <b>Constraint</b> class contains the attributes of a Constraint.
    /// </summary>
    public class Constraint
    {
        //OptiMax:public
        public Constraint(int conNr, Model model)
        {
            // conNr is 1-based, as the collections pass i + 1 when enumerating.
            _conNr = conNr;
            _model = model;
            // The model handle and language are copied once here, so a later change to the model's
            // language does not affect this instance.
            _hModel = model.hModel;
            _lang = model.lang;
        }

        //OptiMax:private
        private int _conNr;
        private Model _model;
        private IntPtr _hModel;
        /// <summary>
        /// For MPL, values live in the native model; for any other language, the private fields
        /// below hold them.
        /// </summary>
        private LanguageType _lang;
        private ConstraintType _type;
        private string _name;
        private double _activity;
        private double _slackValue;
        private double _shadowPrice;
        private double _rhsValue;
        private double _rangeValue;
        private double _rhsLowerRange;
        private double _rhsUpperRange;
        private bool _isUsed;
        private int _solRowNr;

        /// <summary>
        /// Activity of the Constraint
        /// </summary>
        public double Activity
        {
            get
            {
                // With MPL the value is read from the native model each time; any other language
                // returns the locally set field.
                switch (_lang)
                {
                    case LanguageType.MPL:
                        return Mpllib.ConstraintGetActivity(_hModel, _conNr);
                    default:
                        return _activity;
                }
            }
            //OptiMax:public
            set
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        Mpllib.ConstraintSetActivity(_hModel, _conNr, value);
                        break;
                    default:
                        _activity = value;
                        break;
                }
            }
        }

        /// <summary>
        /// The constraint number (1,2...) of the Constraint
        /// </summary>
        public int ConNr { get { return _conNr; } }

        /// <summary>
        /// Is true if the Constraint value is according to the corresponding logical operator and the right hand value
        /// </summary>
        //OptiMax:public
        public bool IsFeasible
        {
            get
            {
                // Always calls the native model, whatever the language, so this is meaningful only
                // when the model handle is valid.
                return Mpllib.ConstraintIsFeasible(_hModel, _conNr);
            }
        }

        /// <summary>
        /// Specifies whether the Constraint is a non-linear expression
        /// Default value: false
        /// </summary>
        public bool IsNonlinear
        {
            get
            {
                // Nonlinearity is always stored natively and does not depend on the language
                // switch.
                return Mpllib.ConstraintIsNonlinear(_hModel, _conNr);
            }
            //OptiMax:public
            set
            {
                Mpllib.ConstraintSetNonlinear(_hModel, _conNr, value);
            }
        }

        /// <summary>
        /// Specifies if the Constraint is used
        /// Default value: false
        /// </summary>
        public bool IsUsed
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        return Mpllib.ConstraintIsUsed(_hModel, _conNr);
                    default:
                        return _isUsed;
                }
            }
            //OptiMax:public
            set
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        Mpllib.ConstraintSetUsed(_hModel, _conNr, value);
                        break;
                    default:
                        _isUsed = value;
                        break;
                }
            }
        }

        /// <summary>
        /// The lower bound is the smallest value the Constraint may have without violating the constraint
        /// Default value: 0
        /// </summary>
        public double LowerBound
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        return Mpllib.ConstraintGetLowerBound(_hModel, _conNr);
                    default:
                        // Outside MPL the lower bound comes from the type: "less than" gives
                        // -1E+32 as minus infinity, and every other type gives the RHS. For
                        // example, GreaterThan with RHS 5 gives 5.
                        switch (_type)
                        {
                            case ConstraintType.LessThan:
                                return -1E+32;
                            case ConstraintType.GreaterThan:
                                return _rhsValue;
                            case ConstraintType.Equal:
                                return _rhsValue;
                            default:
                                return _rhsValue;
                        }
                }
            }
            //OptiMax:public
            set
            {
                // Outside MPL the setter does nothing, because the getter derives the bound from
                // _type and _rhsValue.
                switch (_lang)
                {
                    case LanguageType.MPL:
                        Mpllib.ConstraintSetLowerBound(_hModel, _conNr, value);
                        break;
                }
            }
        }

        /// <summary>
        /// Name of the Constraint excluding index
        /// </summary>
        public string Name
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        // The name is read into a fixed 1000-character buffer, so a longer native
                        // name comes back cut to the buffer size.
                        var s = new StringBuilder(1000);
                        Mpllib.ConstraintGetNameBuf(_hModel, _conNr, s, s.Capacity);
                        return s.ToString();
                    default:
                        return _name;
                }
            }
            //OptiMax:public
            set
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        Mpllib.ConstraintSetName(_hModel, _conNr, value);
                        break;
                    default:
                        _name = value;
                        break;
                }
            }
        }

        /// <summary>
        /// If the Constraint is a range constraint, then the RangeValue specifies the distnce from the lower bound to the uper bound.
        /// </summary>
        /// <remarks>
        /// If you want to change the lower and upper value of a range constraint when OptiMax is solving the MathematicalProgram, then 
        /// you should use the RHSRange property rathen tha the RangeValue property. If you want to change the RangeValue property
        /// you have to solver the MathematicalProgram again ot let the RangeType.RangeValue parameter be true.
        /// </remarks>
        public double RangeValue
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        return Mpllib.ConstraintGetRangeValue(_hModel, _conNr);
                    default:
                        return _rangeValue;
                }
            }
            //OptiMax:public
            set
            {
                // Outside MPL the value is only stored here and is not checked against the bounds.
                switch (_lang)
                {
                    case LanguageType.MPL:
                        Mpllib.ConstraintSetRangeValue(_hModel, _conNr, value);
                        break;
                    default:
                        _rangeValue = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Right-hand-side value of the Constraint
        /// </summary>
        public double RHSValue
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        return Mpllib.ConstraintGetRHSValue(_hModel, _conNr);
                    default:
                        return _rhsValue;
                }
            }
            //OptiMax:public
            set
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        Mpllib.ConstraintSetRHSValue(_hModel, _conNr, value);
                        break;
                    default:
                        _rhsValue = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Lower bound of right-hand-side Range
        /// </summary>
        /// <example>@LowerBound &lt;=f(x)&lt; RHS.Range(..RHSUpperRange)</example>
        public double RHSLowerRange
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        return Mpllib.ConstraintGetRHSLowerRange(_hModel, _conNr);
                    default:
                        return _rhsLowerRange;
                }
            }
            //OptiMax:public
            set
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        Mpllib.ConstraintSetRHSLowerRange(_hModel, _conNr, value);
                        break;
                    default:
                        _rhsLowerRange = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Upper bound of right-hand-side Range
        /// </summary>
        /// <example>f(x)&gt;= RHS.Range(RHSLowerRange..) &gt;@UpperBound</example>
        public double RHSUpperRange
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        return Mpllib.ConstraintGetRHSUpperRange(_hModel, _conNr);
                    default:
                        return _rhsUpperRange;
                }
            }
            //OptiMax:public
            set
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        Mpllib.ConstraintSetRHSUpperRange(_hModel, _conNr, value);
                        break;
                    default:
                        _rhsUpperRange = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Slack value is the activity value minimized to the closest statisfied limit value
        /// </summary>
        public double SlackValue
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        return Mpllib.ConstraintGetSlackValue(_hModel, _conNr);
                    default:
                        return _slackValue;
                }
            }
            //OptiMax:public
            set
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        Mpllib.ConstraintSetSlackValue(_hModel, _conNr, value);
                        break;
                    default:
                        _slackValue = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Shadow price is the value in the cost function by increasing the RHS
        /// value with one step
        /// </summary>
        public double ShadowPrice
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        return Mpllib.ConstraintGetShadowPrice(_hModel, _conNr);
                    default:
                        return _shadowPrice;
                }
            }
            //OptiMax:public
            set
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        Mpllib.ConstraintSetShadowPrice(_hModel, _conNr, value);
                        break;
                    default:
                        _shadowPrice = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Specifies the row nr in the matrix solver id no used constraint are to be constrained.
        /// </summary>
        //OptiMax:public
        public int SolverRowNr
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        return Mpllib.ConstraintGetSolverRowNr(_hModel, _conNr);
                    default:
                        return _solRowNr;
                }
            }
            //OptiMax:public
            set
            {
                // For MPL the assignment is ignored, because the solver row number is managed
                // natively.
                switch (_lang)
                {
                    case LanguageType.MPL:
                        break;
                    default:
                        _solRowNr = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Stage nr
        /// Not used for standard LP and MIP
        /// </summary>
        //OptiMax:public
        public int StageNr
        {
            get
            {
                // The stage number is always native, as IsNonlinear is.
                return Mpllib.ConstraintGetStageNr(_hModel, _conNr);
            }
            set
            {
                Mpllib.ConstraintSetStageNr(_hModel, _conNr, value);
            }
        }

        /// <summary>
        /// Type of Constraint
        /// </summary>
        //OptiMax:public
        public ConstraintType Type
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        // The native integer is cast directly, so native codes must match
                        // ConstraintType values.
                        return (ConstraintType)Mpllib.ConstraintGetType(_hModel, _conNr);
                    default:
                        return _type;
                }
            }
            set
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        // The enum is passed as its integer value, the reverse of the cast in the
                        // getter.
                        Mpllib.ConstraintSetType(_hModel, _conNr, (int)value);
                        break;
                    default:
                        _type = value;
                        break;
                }
            }
        }

        /// <summary>
        /// The upper bound is the biggest value the Constraint may have without violating the constraint
        /// Default value: Inf=10^32
        /// </summary>
        //OptiMax:public
        public double UpperBound
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL:
                        return Mpllib.ConstraintGetUpperBound(_hModel, _conNr);
                    default:
                        // Outside MPL: "less than" and "equal" give the RHS, and "greater than"
                        // gives 1E+32 as infinity. For example, GreaterThan with RHS 5 gives the
                        // range 5 to 1E+32.
                        switch (_type)
                        {
                            case ConstraintType.LessThan:
                                return _rhsValue;
                            case ConstraintType.GreaterThan:
                                return 1E+32;
                            case ConstraintType.Equal:
                                return _rhsValue;
                            default:
                                return _rhsValue;
                        }
                }
            }
            //OptiMax:public
            set
            {
                // Outside MPL this setter does nothing, as in LowerBound.
                switch (_lang)
                {
                    case LanguageType.MPL:
                        Mpllib.ConstraintSetUpperBound(_hModel, _conNr, value);
                        break;
                }
            }
        }

        //OptiMax:public
        public override string ToString()
        {
            var sb = new StringBuilder();
            // Both branches return Name, so solution availability does not change the output.
            if (_model.Solution.IsAvailable)
            {
                return Name;
            }
            return Name;
        }
    }
}
