using System;
using System.Text;
using System.Collections;

namespace Zalrivio.OptiMax
{
	/// <summary>
	/// Data vector of a model.
	/// </summary>
	public class DataVector : Vector, IEnumerable
	{
		private DataType _dataType;

		#region Construction/Destruction

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="vectorNr">The OptiMax internal vector identification number.</param>
		/// <param name="model">The associated model.</param>
		public DataVector(int vectorNr, Model model) 
			: base(vectorNr, model)
		{
			if (_lang == LanguageType.MPL)
			{
				// Only MPL models get a native handle and data type; for any other language the
				// handle stays IntPtr.Zero and the collection properties return null.
				this._hVector = Mpllib.DataVectorGetHandle(_hModel, _vectorNr);
				_dataType = (DataType)Mpllib.DataVectorGetType(_hVector);
			}
			else 
			{
				_hVector = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Constructor for dynamically creating a data vector for a model
		/// </summary>
		/// <param name="vectorNr"></param>
		/// <param name="model"></param>
		/// <param name="name"></param>
		/// <param name="declaration"></param>
		/// <param name="dataType"></param>
		public DataVector(int vectorNr, Model model, string name, string declaration, DataType dataType) 
			: this(vectorNr, model) 
		{
			// Runs after the chained constructor, so these given values replace whatever that
			// constructor set, including the type read from the handle.
			_dataType = dataType;
			_name = name;
			_declaration = declaration;
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~DataVector()
		{
			// Frees the same handle Clear frees; Clear sets it to IntPtr.Zero so this later call
			// receives a zero handle instead of a freed one.
			Mpllib.DataVectorFreeHandle(_hVector);
			_hVector = IntPtr.Zero;
		}

		#endregion // Construction/Destruction

		#region Public Members

		public VectorDataValues Values
		{
			get 
			{
				LanguageType lang = this._lang;
				switch (lang)
				{
					case LanguageType.MPL:
						return _view(new VectorDataValues(this._hVector));
				}
				return null;
			}
		}

		public VectorNonzeroDataValues NonzeroValues
		{
			get 
			{
				LanguageType lang = this._lang;
				switch (lang)
				{
					case LanguageType.MPL:
						return _view(new VectorNonzeroDataValues(this._hVector, this._zeroTol));
				}
				return null;
			}
		}

		/// <summary>
		/// Same result as NonzeroValues: a new collection using this vector's _zeroTol.
		/// </summary>
		public VectorNonzeroDataValues Nonzeros
		{
			get 
			{
				LanguageType lang = this._lang;
				switch (lang)
				{
					case LanguageType.MPL:
						return _view(new VectorNonzeroDataValues(this._hVector, this._zeroTol));
				}
				return null;
			}
		}

		/// <summary>
		/// Get the number of entries in the vector containing elements.
		/// Note that the number of entries might correspond to the number
		/// of elements in the vector (e.g. for a linear vector), but
		/// doesn't have to. E.g. for a matrix the number of different
		/// value properties depends on the number of X and Y indicies. 
		/// Returns the number of entries (1 .. n).
		/// </summary>
		public int Count
		{
			get 
			{
				return Mpllib.VectorGetElementCount(this._hVector);
			}
		}

		public int NonzeroCount
		{
			get 
			{
				// Unlike NonzeroValues.Count, this passes no tolerance, so the two counts may
				// differ.
				return Mpllib.DataVectorGetNonzeroCount(this._hVector);
			}
		}

		/// <summary>
		/// Get the data type of the vector
		/// </summary>
		public DataType Type
		{
			get 
			{
				return this._dataType;
			}
		}

		public string Name
		{
			get 
			{
				return base.Name;
			}
		}

		public string Declaration
		{
			get 
			{
				return base.Declaration;
			}
		}

		/// <summary>
		/// Free the resources associated with the data vector
		/// </summary>
		public void Clear()
		{
			Mpllib.DataVectorFreeHandle(this._hVector);
			_hVector = IntPtr.Zero;
		}

		/// <summary>
		/// Return the value of the variable with the given array index/indices.
		/// </summary>
		public double this[params Object[] args]
		{ 
			get 
			{
				// The base indexer positions the native cursor at the given indices; the value is
				// then read from that cursor position.
				bool valid = base[args];
				// An index that cannot be set yields 0, indistinguishable from a stored zero.
				if (!valid) { return 0; } // error in setting index
				return Mpllib.DataVectorGetValue(_hVector);
			}
		}

		IEnumerator IEnumerable.GetEnumerator() 
		{
			bool valid = Mpllib.VectorMoveFirstPos(this._hVector);
			while (valid)
			{
				yield return Mpllib.DataVectorGetValue(this._hVector);
				valid = Mpllib.VectorMoveNextPos(this._hVector);
			}
		}

		/// <summary>
		/// Conversion of vector to string: returns the declaration followed
		/// by a string of form [d1, d2, ... dn] where di are string
		/// conversions of the element values.
		/// </summary>
		public override string ToString()
		{
			StringBuilder o = new StringBuilder();
			foreach (double d in this) 
			{
				o.Append(d.ToString() + ", ");
			}
			{
				StringBuilder s = new StringBuilder();
				s.Append(this.Declaration + "\r\n");
				s.Append("[");
				// Needs at least the trailing ", " before trimming it; with no values only the
				// declaration line and "[]" are produced.
				if (o.Length >= 2) 
				{
					s.Append(o.ToString(0, o.Length-2));
				}
				s.Append("]");
				return s.ToString();
			}
		}

		#endregion // Public Members
	}
}
