/*
 * Wraps one model vector for the native library, handing out subscript and domain views and
 * positioning the vector on given subscripts. For MPL models, name, declaration, element count and
 * position are read through the vector handle; for other languages name and declaration come from
 * fields set by the four-argument constructor, and count and position read as 0. Views share the
 * vector's handle, and a weak table ties each view to the vector that made it. The indexer turns
 * each argument into a subscript value and number for its domain, sets them on the vector, then
 * asks the library to move the vector to that position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

namespace Zalrivio.OptiMax
{
    /// <summary>
    /// Its fields are protected, so derived types can set the handle and the cached subscripts that
    /// these members use.
    /// </summary>
    public class Vector
    {
        //   ***     CONSTRUCTOR AND DESTRUCTOR     ***
        //---------------------------------------------

        protected int _vectorNr;
        protected Model _model;
        protected nint _hModel = IntPtr.Zero;
        /// <summary>
        /// Copied from the model when the vector is built, so a later change to either side does
        /// not reach the other.
        /// </summary>
        protected double _zeroTol;

        protected VectorSubscripts _subscripts = null;

        /// <summary>
        /// Starts at zero and is passed to every library call below and to each view, so it must be
        /// set before those views are made.
        /// </summary>
        protected nint _hVector = IntPtr.Zero;

        protected LanguageType _lang;
        protected string _name;
        protected string _declaration;


        public Vector(int vectorNr, Model model)
        {
            _vectorNr = vectorNr;
            _model = model;
            _hModel = model.hModel;

            _zeroTol = model.ZeroTol;

            _lang = model.lang;
            _subscripts = null;

        }

        /// <summary>
        /// Runs the base constructor first, then keeps the name and declaration used for non-MPL
        /// languages.
        /// </summary>
        public Vector(string name, string declaration, int vectorNr, Model model) : this(vectorNr, model)
        {
            _name = name;
            _declaration = declaration;
        }

        ~Vector() { }

        // A view shares this vector's handle, which the finalizer frees, so each view keeps its
        // vector alive for as long as the view itself is in use.
        static readonly ConditionalWeakTable<object, Vector> _viewOwners = new ConditionalWeakTable<object, Vector>();

        /// <summary>
        /// Records the view as a key in the weak table with this vector as its value; while a view
        /// is reachable the table keeps its vector reachable too. Domains creates and registers a
        /// new view on each read.
        /// </summary>
        protected T _view<T>(T view) where T : class
        {
            _viewOwners.AddOrUpdate(view, this);
            return view;
        }

        //    ***        METHODS AND PROPERTIES         ***
        //--------------------------------------------

        public VectorDomains Domains => _view(new VectorDomains(_hVector, _model));

        public nint hVector => _hVector;

        public VectorSubscripts Subscripts
        {
            get
            {
                // The subscripts view is created and registered only on first use, then the same
                // object is returned, bound to the handle held at that time.
                if (_subscripts == null)
                    _subscripts = _view(new VectorSubscripts(_hVector, _model));

                return _subscripts;
            }
        }


        // Abbreviation of Subscripts
        public VectorSubscripts Subscr => Subscripts;

        public int Count
        {
            get
            {
                switch (_lang)
                {
                    // Only MPL vectors have an element count; every other language returns 0.
                    case LanguageType.MPL: return Mpllib.VectorGetElementCount(_hVector);
                }

                return 0;
            }
        }

        public int Position
        {
            get
            {
                if (_lang == LanguageType.MPL)
                    return Mpllib.VectorGetPosition(_hVector);

                return 0;
            }
            set
            {
                // Writing the position has no effect outside MPL.
                if (_lang == LanguageType.MPL)
                    Mpllib.VectorSetPosition(_hVector, value);
            }
        }

        public double ZeroTol
        {
            get => _zeroTol;
            set => _zeroTol = value;
        }

        public string Declaration
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL: return Mpllib.VectorGetDeclaration(_hVector);
                }
                    
                // Non-MPL languages return the declaration stored in the field.
                return _declaration;
            }
            set
            {
                switch (_lang)
                {
                    case LanguageType.MPL: /* NOTE: NO WAY TO SET VALUE FOR MPL */ break;
                    default: _declaration = value; break;
                }
            }
        }

        public string Name
        {
            get
            {
                switch (_lang)
                {
                    case LanguageType.MPL: return Mpllib.VectorGetName(_hVector);
                    default: return _name;
                }
            }

            set
            {
                switch (_lang)
                {
                    // For MPL the name comes from the library, so a written name is ignored.
                    case LanguageType.MPL: break;
                    default: _name = value; break;
                }
            }
        }


        public int VectorNr => _vectorNr;


        private LanguageType lang => _lang;
        private Model Model => _model;

        public override string ToString()
        {
            // The declaration text is used as the string form.
            return Declaration;
        }

        // Positions the vector by subscript values given as int, long or string
        public bool this[params object[] args]
        {
            get
            {
                var cnt = args.Length;
                // The number of arguments must match the vector's subscript count exactly,
                // otherwise nothing is changed and false is returned.
                var total = Mpllib.VectorGetSubscriptCount(_hVector);

                if (cnt != total) return false;

                int nSubscrNr,nSubscrVal,domIndex;
                for (int i = 0; i < cnt; i++)
                {
                    // Library subscript slots and domains are numbered from 1, hence i + 1.
                    domIndex = Mpllib.VectorDomainGetIndexNr(_hVector, i + 1);

                    // Both int and long go through Convert.ToInt32, so a long outside the int
                    // range throws OverflowException instead of returning false.
                    if (args[i] is int || args[i] is long)
                    {
                        nSubscrVal = Mpllib.IndexGetSubscrValByIntValue(_hModel, domIndex, Convert.ToInt32(args[i]));
                        // Any library result below -99999900 is taken as a failed lookup.
                        if (nSubscrVal < -99999900) return false;
                    }
                    else if (args[i] is string)
                    {
                        nSubscrVal = Mpllib.IndexGetSubscrValByNameValue(_hModel, domIndex, (string)args[i]);
                        if (nSubscrVal < -99999900) return false;

                    }else
                    {
                        // Arguments that are not int, long or string make the lookup fail.
                        return false;
                    }

                    // The subscript number is found from the value looked up just above, and the
                    // same failure threshold applies.
                    nSubscrNr = Mpllib.IndexGetSubscrNrBySubscrVal(_hModel, domIndex, nSubscrVal);//slice number by subscr value
                    
                    if (nSubscrNr < -99999900) return false;

                    // Value and number are written for each slot as it is handled, so if a later
                    // argument fails, the earlier slots stay set.
                    Mpllib.VectorSetSubscrVal(_hVector, i + 1, nSubscrVal);
                    Mpllib.VectorSetSubscrNr(_hVector, i + 1, nSubscrNr);

                }

                // The move runs only after every slot is set, and its result becomes the indexer's
                // value; for a two-subscript vector, v[3, "north"] sets slot 1 from the integer 3
                // and slot 2 from the name "north" before moving.
                var b = Mpllib.VectorMoveSubscrPos(_hVector);

                return b;
            }
        }
    }
}
