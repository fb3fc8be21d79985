using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace Zalrivio.OptiMax
{
	#region DataVectors collection

	// Data Vectors Collection
	// ***********************
	public class DataVectors : IEnumerable
	{
		#region DataVectors Indexer

		public DataVector this[int dataVectNumber]
		{
			get
			{
				// Numbers are one-based and are checked against Count before either branch runs,
				// so the list access below never goes out of range.
				Utils._validateCollectIndexIntRange(dataVectNumber, "DataVectors", 1, this.Count);

				// extract the data vector entry using the index number
				if (_lang == LanguageType.MPL)
				{
					// In MPL mode, a new wrapper is built on each access, so two reads of the same
					// number give two distinct objects.
					return new DataVector(dataVectNumber, _model);
				}

				// The managed list is zero-based, while the public numbers start at 1.
				return _list[dataVectNumber - 1];
			}
		}

		public DataVector this[string dataVectName]
		{
			get
			{
				// extract the data vector entry using the name string
				int dataVectNr;
				switch (_lang)
				{
					case LanguageType.MPL:
						dataVectNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, dataVectName, ST_DATAVECTOR);
						// The native lookup returns a positive number only for a known data vector
						// name. The validation is given that test as its condition.
						Utils._validateCollectIndexStrName(dataVectName, "DataVectors", "data vector", dataVectNr > 0);
						return new DataVector(dataVectNr, _model);

					default:
						for (int k = 0; k < this.Count; k++)
						{
							// Name lookup in the managed list ignores case by comparing
							// upper-cased forms. The first match in list order wins when two names
							// differ only in case.
							if (_list[k].Name.ToUpper() == dataVectName.ToUpper())
							{
								return _list[k];
							}
						}
						// In the managed list, an unknown name gives null. In MPL mode, an unknown
						// name is handled by the validation call instead.
						return null;
				}
			}
		}

		// Locates the specified Data Vector name in a collection instance and returns its number (starting at 1) if it is found.
		// Returns 0 if the Data Vector is not found.
		public int Locate(string dataVectName)
		{
			int dataVectNr;
			switch (_lang)
			{
				case LanguageType.MPL:
					dataVectNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, dataVectName, ST_DATAVECTOR);
					// A zero or negative result from the native lookup is folded to 0, so callers
					// see a single "not found" value.
					if (dataVectNr <= 0)
					{
						return 0;
					}

					return dataVectNr;

				default:

					// find the data vector entry in the list
					for (int k = 0; k < this.Count; k++)
					{
						if (_list[k].Name.ToUpper() == dataVectName.ToUpper())
						{
							// The position is returned one-based, which matches the indexer.
							return (k + 1);
						}
					}

					return 0;
			}
		}

		#endregion

		#region DataVectors Count and enumerator members

		public int Count
		{
			get
			{
				switch (_lang)
				{
					case LanguageType.MPL:
						// The count is read from the native model on each call, so it reflects
						// vectors added by other means as well.
						return Mpllib.ModelGetSymbolTypeCount(_hModel, ST_DATAVECTOR);
					default:
						return _list.Count;
				}
			}
		}

		// Returns an enumerator object for Data Vectors Collections that supports the 'Iterator' (Enumerable) Pattern,
		// to enable 'foreach' statements to iterate over the collection.
		IEnumerator IEnumerable.GetEnumerator()
		{
			switch (_lang)
			{
				case LanguageType.MPL:
					// Each native step starts from the previous symbol number, and the walk starts
					// from 0. The loop runs Count times, so the count is read again on each pass.
					int symbolNr = 0;
					for (int k = 0; k < this.Count; k++)
					{
						symbolNr = Mpllib.SymbolGetNextSymbol(this._hModel, ST_DATAVECTOR, symbolNr);
						// The symbol number is turned into the type number that the DataVector
						// constructor expects.
						int typeNr = Mpllib.SymbolGetTableTypeNr(this._hModel, symbolNr);
						yield return new DataVector(typeNr, this._model);
					}
					break;

				default:
					for (int k = 0; k < this.Count; k++)
					{
						yield return this._list[k];
					}
					break;
			};
		}

		#endregion

		#region ToString metods

		// Returns a string that represents the collection.
		public override string ToString()
		{
			// An empty collection returns a fixed message rather than an empty string.
			if (this.Count == 0)
			{
				return "No Data Vectors defined";
			}

			StringBuilder sb = new StringBuilder();
			foreach (DataVector dataVect in this)
			{
				// Declarations are padded to 40 characters so the type tags line up in a column.
				sb.Append(dataVect.Declaration.PadRight(40) + "  <" + dataVect.Type.ToString() + ">\r\n");
			}

			// The final line break is removed by cutting the last two characters, which the line
			// append always adds.
			return sb.ToString(0, sb.Length - 2);
		}

		#endregion

		#region Add Data Vector methods

		// Adds a data vector from its declaration, an optional data expression string,
		// optional attributes and an optional data type.

		public DataVector Add(string dataDecl, string dataExpr, string dataAttr, DataType dataType)
		{
			switch (_lang)
			{
				case LanguageType.MPL:

					// add the data vector to MPL
					int dataVectNr = Mpllib.ModelAddDataVectorEx(_hModel, dataDecl, dataExpr, dataAttr, (int)dataType);
					// A zero handle means the native library rejected the declaration. The call is
					// reported with its arguments, and null is returned instead of a vector.
					if (dataVectNr == 0)
					{
						// The expression in the error text is shortened to 40 characters by the
						// helper, so long element lists stay readable.
						string callInfo = string.Format("DataVectors.Add('{0}'{1}{2}{3})", dataDecl, _getDataExprArg(dataExpr), _getDataAttrArg(dataAttr), _getDataTypeArg(dataType));
						_model._handleModelAddError(callInfo);
						return null;
					}

					return new DataVector(dataVectNr, _model);

				default:
					// add the data vector to the .NET collection
					string dataName = _getVectorName(dataDecl);
					// In the managed list, a vector's number is its one-based position at the time
					// it is added, so the first vector gets number 1.
					int dataTypeNr = this.Count + 1;
					DataVector dataVector = new DataVector(dataTypeNr, _model, dataName, dataDecl, dataType);
					this._list.Add(dataVector);
					return dataVector;
			}
		}
		public DataVector Add(string dataDecl, string dataExpr, string dataAttr) { return this.Add(dataDecl, dataExpr, dataAttr, DataType.Unknown); }
		public DataVector Add(string dataDecl, string dataExpr, DataType dataType) { return this.Add(dataDecl, dataExpr, "", dataType); }
		public DataVector Add(string dataDecl, string dataExpr) { return this.Add(dataDecl, dataExpr, "", DataType.Unknown); }
		public DataVector Add(string dataDecl, DataType dataType, string dataAttr) { return this.Add(dataDecl, "", dataAttr, dataType); }
		public DataVector Add(string dataDecl, DataType dataType) { return this.Add(dataDecl, "", "", dataType); }
		public DataVector Add(string dataDecl) { return this.Add(dataDecl, "", "", DataType.Unknown); }

		// Values passed as a 'double[]'
		public DataVector Add(string dataDecl, double[] dataValues, string dataAttr, DataType dataType)
		{
			// Array-based adds work only through the native library; in any other language mode,
			// nothing is added and null is returned.
			if (_lang != LanguageType.MPL)
			{
				return null;
			}

			// add the data vector to MPL
			int dataVectNr;
			// Sparse and Random types are split into parallel subscript and value arrays before
			// the native call. Every other type, including Unknown, sends the array as dense
			// values.
			if (dataType == DataType.Sparse || dataType == DataType.Random)
			{
				// use the two array version of ModelAddDataVectorSparse
				int[] subscripts;
				double[] rawValues;
				// The returned count is the number of subscript/value entries, not the input
				// length, and it is what the native call is told to read.
				int count = Utils._convertToSparseArrays(dataDecl, dataValues, out subscripts, out rawValues);
				dataVectNr = Mpllib.ModelAddDataVectorSparseEx(_hModel, dataDecl, subscripts, rawValues, count, dataAttr, (int)dataType);
			}
			else
			{
				// The dense call receives the full array length, so every element is passed as a
				// value.
				dataVectNr = Mpllib.ModelAddDataVectorDenseEx(_hModel, dataDecl, dataValues, dataValues.Length, dataAttr, (int)dataType);
			}

			if (dataVectNr == 0)
			{
				string callInfo = string.Format("DataVectors.Add('{0}', dataValues{1}{2})", dataDecl, _getDataAttrArg(dataAttr), _getDataTypeArg(dataType));
				_model._handleModelAddError(callInfo);
				return null;
			}

			return new DataVector(dataVectNr, _model);
		}
		public DataVector Add(string dataDecl, double[] dataValues, string dataAttr) { return this.Add(dataDecl, dataValues, dataAttr, DataType.Unknown); }
		public DataVector Add(string dataDecl, double[] dataValues, DataType dataType) { return this.Add(dataDecl, dataValues, "", dataType); }
		public DataVector Add(string dataDecl, double[] dataValues) { return this.Add(dataDecl, dataValues, "", DataType.Unknown); }

		// Values passed as a 'List<double>' need to be first converted to an 'double[] array'
		public DataVector Add(string dataDecl, List<double> dataValues, string dataAttr, DataType dataType) { return this.Add(dataDecl, dataValues.ToArray(), dataAttr, dataType); }
		public DataVector Add(string dataDecl, List<double> dataValues, string dataAttr) { return this.Add(dataDecl, dataValues.ToArray(), dataAttr, DataType.Unknown); }
		public DataVector Add(string dataDecl, List<double> dataValues, DataType dataType) { return this.Add(dataDecl, dataValues.ToArray(), "", dataType); }
		public DataVector Add(string dataDecl, List<double> dataValues) { return this.Add(dataDecl, dataValues.ToArray(), "", DataType.Unknown); }

		// int version of 'Add', specifying the values as an explicit 'int[]' array
		public DataVector Add(string dataDecl, int[] dataValues, string dataAttr, DataType dataType)
		{
			if (_lang != LanguageType.MPL)
			{
				return null;
			}

			// add the data vector to MPL
			int dataVectNr;
			if (dataType == DataType.Sparse || dataType == DataType.Random)
			{
				// use the two array version of ModelAddDataVectorSparse
				int[] subscripts;
				double[] rawValues;
				int count = Utils._convertToSparseArrays(dataDecl, dataValues, out subscripts, out rawValues);
				dataVectNr = Mpllib.ModelAddDataVectorSparseEx(_hModel, dataDecl, subscripts, rawValues, count, dataAttr, (int)dataType);
			}
			else
			{
				// The native dense call takes doubles only, so integers are widened first. The
				// length still comes from the original int array, which holds the same number of
				// elements.
				double[] doubleValues = Utils._convertToDoubleArray(dataValues);
				dataVectNr = Mpllib.ModelAddDataVectorDenseEx(_hModel, dataDecl, doubleValues, dataValues.Length, dataAttr, (int)dataType);
			}

			if (dataVectNr == 0)
			{
				string callInfo = string.Format("DataVectors.Add('{0}', dataValues{1}{2})", dataDecl, _getDataAttrArg(dataAttr), _getDataTypeArg(dataType));
				_model._handleModelAddError(callInfo);
				return null;
			}

			return new DataVector(dataVectNr, _model);
		}
		public DataVector Add(string dataDecl, int[] dataValues, string dataAttr) { return this.Add(dataDecl, dataValues, dataAttr, DataType.Unknown); }
		public DataVector Add(string dataDecl, int[] dataValues, DataType dataType) { return this.Add(dataDecl, dataValues, "", dataType); }
		public DataVector Add(string dataDecl, int[] dataValues) { return this.Add(dataDecl, dataValues, "", DataType.Unknown); }

		// int version of 'Add' with values passed as 'List<int>'
		public DataVector Add(string dataDecl, List<int> dataValues, string dataAttr, DataType dataType) { return this.Add(dataDecl, dataValues.ToArray(), dataAttr, dataType); }
		public DataVector Add(string dataDecl, List<int> dataValues, string dataAttr) { return this.Add(dataDecl, dataValues.ToArray(), dataAttr, DataType.Unknown); }
		public DataVector Add(string dataDecl, List<int> dataValues, DataType dataType) { return this.Add(dataDecl, dataValues.ToArray(), "", dataType); }
		public DataVector Add(string dataDecl, List<int> dataValues) { return this.Add(dataDecl, dataValues.ToArray(), "", DataType.Unknown); }

		// 'subscripts' passed as an int[] array, and 'dataValues' specified as an double[] array
		public DataVector Add(string dataDecl, int[] subscripts, double[] dataValues, string dataAttr, DataType dataType)
		{
			// add the data vector using the two int/float arrays version of ModelAddDataVectorSparse
			if (_lang != LanguageType.MPL)
			{
				return null;
			}

			// add the data vector to MPL
			int dataVectNr = Mpllib.ModelAddDataVectorSparseEx(_hModel, dataDecl, subscripts, dataValues, dataValues.Length, dataAttr, (int)dataType);

			if (dataVectNr == 0)
			{
				string callInfo = string.Format("DataVectors.Add('{0}', subscripts, data=SPARSE{1}{2})", dataDecl, _getDataAttrArg(dataAttr), _getDataTypeArg(dataType));
				_model._handleModelAddError(callInfo);
				return null;
			}

			return new DataVector(dataVectNr, _model);
		}
		/// <summary>
		/// When subscripts are given explicitly, the short overloads default to Sparse rather than
		/// Unknown.
		/// </summary>
		public DataVector Add(string dataDecl, int[] subscripts, double[] dataValues, string dataAttr) { return this.Add(dataDecl, subscripts, dataValues, dataAttr, DataType.Sparse); }
		public DataVector Add(string dataDecl, int[] subscripts, double[] dataValues, DataType dataType) { return this.Add(dataDecl, subscripts, dataValues, "", dataType); }
		public DataVector Add(string dataDecl, int[] subscripts, double[] dataValues) { return this.Add(dataDecl, subscripts, dataValues, "", DataType.Sparse); }

		// 'subscripts' passed as a 'List<int>', and 'dataValues' specified as an double[] array
		public DataVector Add(string dataDecl, List<int> subscripts, double[] dataValues, string dataAttr, DataType dataType)
		{
			return this.Add(dataDecl, subscripts.ToArray(), dataValues, dataAttr, dataType);
		}
		public DataVector Add(string dataDecl, List<int> subscripts, double[] dataValues, string dataAttr) { return this.Add(dataDecl, subscripts.ToArray(), dataValues, dataAttr, DataType.Sparse); }
		public DataVector Add(string dataDecl, List<int> subscripts, double[] dataValues, DataType dataType) { return this.Add(dataDecl, subscripts.ToArray(), dataValues, "", dataType); }
		public DataVector Add(string dataDecl, List<int> subscripts, double[] dataValues) { return this.Add(dataDecl, subscripts.ToArray(), dataValues, "", DataType.Sparse); }

		// 'subscripts' passed as an int[] array, and 'dataValues' specified a 'List<double>' array
		public DataVector Add(string dataDecl, int[] subscripts, List<double> dataValues, string dataAttr, DataType dataType)
		{
			return this.Add(dataDecl, subscripts, dataValues.ToArray(), dataAttr, dataType);
		}
		public DataVector Add(string dataDecl, int[] subscripts, List<double> dataValues, string dataAttr) { return this.Add(dataDecl, subscripts, dataValues.ToArray(), dataAttr, DataType.Sparse); }
		public DataVector Add(string dataDecl, int[] subscripts, List<double> dataValues, DataType dataType) { return this.Add(dataDecl, subscripts, dataValues.ToArray(), "", dataType); }
		public DataVector Add(string dataDecl, int[] subscripts, List<double> dataValues) { return this.Add(dataDecl, subscripts, dataValues.ToArray(), "", DataType.Sparse); }

		// 'subscripts' passed as a 'List<int>', and 'dataValues' specified a 'List<double>' array
		public DataVector Add(string dataDecl, List<int> subscripts, List<double> dataValues, string dataAttr, DataType dataType)
		{
			return this.Add(dataDecl, subscripts.ToArray(), dataValues.ToArray(), dataAttr, dataType);
		}
		public DataVector Add(string dataDecl, List<int> subscripts, List<double> dataValues, string dataAttr) { return this.Add(dataDecl, subscripts.ToArray(), dataValues.ToArray(), dataAttr, DataType.Sparse); }
		public DataVector Add(string dataDecl, List<int> subscripts, List<double> dataValues, DataType dataType) { return this.Add(dataDecl, subscripts.ToArray(), dataValues.ToArray(), "", dataType); }
		public DataVector Add(string dataDecl, List<int> subscripts, List<double> dataValues) { return this.Add(dataDecl, subscripts.ToArray(), dataValues.ToArray(), "", DataType.Sparse); }

		// 'subscripts' passed as an int[] array, and 'dataValues' specified as an int[] array
		public DataVector Add(string dataDecl, int[] subscripts, int[] dataValues, string dataAttr, DataType dataType)
		{
			return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues), dataAttr, dataType);
		}
		public DataVector Add(string dataDecl, int[] subscripts, int[] dataValues, string dataAttr) { return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues), dataAttr, DataType.Sparse); }
		public DataVector Add(string dataDecl, int[] subscripts, int[] dataValues, DataType dataType) { return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues), "", dataType); }
		public DataVector Add(string dataDecl, int[] subscripts, int[] dataValues) { return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues), "", DataType.Sparse); }

		// 'subscripts' passed as a 'List<int>', and 'dataValues' specified as an 'int[]' array
		public DataVector Add(string dataDecl, List<int> subscripts, int[] dataValues, string dataAttr, DataType dataType)
		{
			return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues), dataAttr, dataType);
		}
		public DataVector Add(string dataDecl, List<int> subscripts, int[] dataValues, string dataAttr) { return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues), dataAttr, DataType.Sparse); }
		public DataVector Add(string dataDecl, List<int> subscripts, int[] dataValues, DataType dataType) { return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues), "", dataType); }
		public DataVector Add(string dataDecl, List<int> subscripts, int[] dataValues) { return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues), "", DataType.Sparse); }

		// 'subscripts' passed as an 'int[]' array, and 'dataValues' specified a 'List<int>' array
		public DataVector Add(string dataDecl, int[] subscripts, List<int> dataValues, string dataAttr, DataType dataType)
		{
			return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues.ToArray()), dataAttr, dataType);
		}
		public DataVector Add(string dataDecl, int[] subscripts, List<int> dataValues, string dataAttr) { return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues.ToArray()), dataAttr, DataType.Sparse); }
		public DataVector Add(string dataDecl, int[] subscripts, List<int> dataValues, DataType dataType) { return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues.ToArray()), "", dataType); }
		public DataVector Add(string dataDecl, int[] subscripts, List<int> dataValues) { return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues.ToArray()), "", DataType.Sparse); }

		// 'subscripts' passed as an 'List<int>' array, and 'dataValues' specified as a 'List<int>' array
		public DataVector Add(string dataDecl, List<int> subscripts, List<int> dataValues, string dataAttr, DataType dataType)
		{
			return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues.ToArray()), dataAttr, dataType);
		}
		public DataVector Add(string dataDecl, List<int> subscripts, List<int> dataValues, string dataAttr) { return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues.ToArray()), dataAttr, DataType.Sparse); }
		public DataVector Add(string dataDecl, List<int> subscripts, List<int> dataValues, DataType dataType) { return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues.ToArray()), "", dataType); }
		public DataVector Add(string dataDecl, List<int> subscripts, List<int> dataValues) { return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues.ToArray()), "", DataType.Sparse); }

		// Values passed as an 'ICollection' are concatenated into an element list string,
		// which is passed on to the string variant of 'Add'

		public DataVector Add(string dataDecl, ICollection elementList, string dataAttr, DataType dataType)
		{
			if (_lang != LanguageType.MPL)
			{
				return null;
			}

			// concatenate the string representation of the values in the enumerated list
			int dataCount;
			DataValueType  dataValueType;
			bool          isJagged;

			string elementListStr = Utils._buildElementListString(elementList, _wrapPos, out dataCount, out dataValueType, out isJagged);
			// An empty list goes through the expression overload with an empty expression, so the
			// vector is still declared but holds no values.
			if (dataCount == 0) {
				return this.Add(dataDecl, "", dataAttr, dataType);
			}

			// check if the data declaration is Dense or Sparse in order to determine whether the
			// expression should be started with a left brace '[' or ordinary paren '(' bracket
			DataType dataDeclType = this._getElementListDataType(dataDecl, dataCount);
			// Square brackets mark a sparse element list and parentheses mark a dense one. Any
			// sign of sparseness or non-numeric content selects brackets: an explicit Sparse or
			// Random type, a count that fits the sparse layout, string or other values, or a
			// jagged list. Parentheses are used only when all of these are absent.
			if (dataType == DataType.Sparse || dataType == DataType.Random || dataDeclType == DataType.Sparse || dataValueType == DataValueType.String || dataValueType == DataValueType.Other || isJagged)
			{
				elementListStr = "[" + elementListStr + "]";
			}
			else
			{
				elementListStr = "(" + elementListStr + ")";
			}

			return this.Add(dataDecl, elementListStr, dataAttr, dataType);
		}
		public DataVector Add(string dataDecl, ICollection elementList, string dataAttr) { return this.Add(dataDecl, elementList, dataAttr, DataType.Unknown); }
		public DataVector Add(string dataDecl, ICollection elementList, DataType dataType) { return this.Add(dataDecl, elementList, "", dataType); }
		public DataVector Add(string dataDecl, ICollection elementList) { return this.Add(dataDecl, elementList, "", DataType.Unknown); }

		// IEnumerable version of the basic 'Add' method
		public DataVector Add(string dataDecl, IEnumerable elementList, string dataAttr, DataType dataType)
		{
			if (_lang != LanguageType.MPL)
			{
				return null;
			}

			// concatenate the string representation of the values in the enumerated list
			int dataCount;
			DataValueType  valueType;
			bool          isJagged;

			string elementListStr = Utils._buildElementListString(elementList, _wrapPos, out dataCount, out valueType, out isJagged);
			// An empty enumeration is handled like the ICollection case: the vector is declared
			// with an empty data expression.
			if (dataCount == 0) {
				return this.Add(dataDecl, "", dataAttr, dataType);
			}

			// check if the data declaration is Dense or Sparse in order to determine whether the
			// expression should be started with a left brace '[' or ordinary paren '(' bracket
			DataType dataDeclType = this._getElementListDataType(dataDecl, dataCount);
			// The bracket rule matches the ICollection overload, so both enumerable forms produce
			// the same expression for the same data.
			if (dataType == DataType.Sparse || dataType == DataType.Random || dataDeclType == DataType.Sparse || valueType == DataValueType.String || valueType == DataValueType.Other || isJagged)
			{
				elementListStr = "[" + elementListStr + "]";
			}
			else
			{
				elementListStr = "(" + elementListStr + ")";
			}

			return this.Add(dataDecl, elementListStr, dataAttr, dataType);
		}
		public DataVector Add(string dataDecl, IEnumerable elementList, string dataAttr) { return this.Add(dataDecl, elementList, dataAttr, DataType.Unknown); }
		public DataVector Add(string dataDecl, IEnumerable elementList, DataType dataType) { return this.Add(dataDecl, elementList, "", dataType); }
		public DataVector Add(string dataDecl, IEnumerable elementList) { return this.Add(dataDecl, elementList, "", DataType.Unknown); }

		#endregion

		#region AddDense Data Vector methods

		// Dense variants of the regular Add methods, pass the request on to the regular Add(), but specifying
		// a Dense value for the DataType argument. If an explicit DataType argument is supplied, it is ignored

		public DataVector AddDense(string dataDecl, double[] dataValues, string dataAttr, DataType dataType) { return this.Add(dataDecl, dataValues, dataAttr, DataType.Dense); }
		public DataVector AddDense(string dataDecl, double[] dataValues, string dataAttr) { return this.Add(dataDecl, dataValues, dataAttr, DataType.Dense); }
		public DataVector AddDense(string dataDecl, double[] dataValues, DataType dataType) { return this.Add(dataDecl, dataValues, "", DataType.Dense); }
		public DataVector AddDense(string dataDecl, double[] dataValues) { return this.Add(dataDecl, dataValues, "", DataType.Dense); }

		// Dense List<double> variants of the regular Add methods, pass the request on to the regular Add()
		// but specifying a Dense value for the DataType argument. If an explicit DataType argument is supplied, it is ignored
		public DataVector AddDense(string dataDecl, List<double> dataValues, string dataAttr, DataType dataType) { return this.Add(dataDecl, dataValues.ToArray(), dataAttr, DataType.Dense); }
		public DataVector AddDense(string dataDecl, List<double> dataValues, string dataAttr) { return this.Add(dataDecl, dataValues.ToArray(), dataAttr, DataType.Dense); }
		public DataVector AddDense(string dataDecl, List<double> dataValues, DataType dataType) { return this.Add(dataDecl, dataValues.ToArray(), "", DataType.Dense); }
		public DataVector AddDense(string dataDecl, List<double> dataValues) { return this.Add(dataDecl, dataValues.ToArray(), "", DataType.Dense); }

		// Int versions of the dense methods: here an explicit DataType argument is passed on as supplied
		public DataVector AddDense(string dataDecl, int[] dataValues, string dataAttr, DataType dataType) { return this.Add(dataDecl, Utils._convertToDoubleArray(dataValues), dataAttr, dataType); }
		public DataVector AddDense(string dataDecl, int[] dataValues, string dataAttr) { return this.Add(dataDecl, Utils._convertToDoubleArray(dataValues), dataAttr, DataType.Dense); }
		public DataVector AddDense(string dataDecl, int[] dataValues, DataType dataType) { return this.Add(dataDecl, Utils._convertToDoubleArray(dataValues), "", dataType); }
		public DataVector AddDense(string dataDecl, int[] dataValues) { return this.Add(dataDecl, Utils._convertToDoubleArray(dataValues), "", DataType.Dense); }

		// Int versions of the List<int> and the List<double> vector methods
		public DataVector AddDense(string dataDecl, List<int> dataValues, string dataAttr, DataType dataType) { return this.Add(dataDecl, Utils._convertToDoubleArray(dataValues.ToArray()), dataAttr, dataType); }
		public DataVector AddDense(string dataDecl, List<int> dataValues, string dataAttr) { return this.Add(dataDecl, Utils._convertToDoubleArray(dataValues.ToArray()), dataAttr, DataType.Dense); }
		public DataVector AddDense(string dataDecl, List<int> dataValues, DataType dataType) { return this.Add(dataDecl, Utils._convertToDoubleArray(dataValues.ToArray()), "", dataType); }
		public DataVector AddDense(string dataDecl, List<int> dataValues) { return this.Add(dataDecl, Utils._convertToDoubleArray(dataValues.ToArray()), "", DataType.Dense); }

		// Dense Adds are the same as the regular IEnumerable adds
		public DataVector AddDense(string dataDecl, IEnumerable elementList, string dataAttr, DataType dataType) { return this.Add(dataDecl, elementList, dataAttr, dataType); }
		public DataVector AddDense(string dataDecl, IEnumerable elementList, string dataAttr) { return this.Add(dataDecl, elementList, dataAttr, DataType.Dense); }
		public DataVector AddDense(string dataDecl, IEnumerable elementList, DataType dataType) { return this.Add(dataDecl, elementList, "", dataType); }
		public DataVector AddDense(string dataDecl, IEnumerable elementList) { return this.Add(dataDecl, elementList, "", DataType.Dense); }

		#endregion

		#region AddSparse Data Vector methods

		// AddSparse specifying vector as a double[]

		public DataVector AddSparse(string dataDecl, double[] dataValues, string dataAttr, DataType dataType)
		{
			if (_lang != LanguageType.MPL)
			{
				return null;
			}

			// add the data vector to MPL
			int dataVectNr;

			// use the two array version of ModelAddDataVectorSparse
			int[] subscripts;
			double[] rawValues;
			int count = Utils._convertToSparseArrays(dataDecl, dataValues, out subscripts, out rawValues);
			dataVectNr = Mpllib.ModelAddDataVectorSparseEx(_hModel, dataDecl, subscripts, rawValues, count, dataAttr, (int)dataType);

			if (dataVectNr == 0)
			{
				string callInfo = string.Format("DataVectors.AddSparse('{0}', dataValues{1}{2})", dataDecl, _getDataAttrArg(dataAttr), _getDataTypeArg(dataType));
				_model._handleModelAddError(callInfo);
				return null;
			}

			return new DataVector(dataVectNr, _model);
		}
		public DataVector AddSparse(string dataDecl, double[] dataValues, string dataAttr) { return this.AddSparse(dataDecl, dataValues, dataAttr, DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, double[] dataValues, DataType dataType) { return this.AddSparse(dataDecl, dataValues, "", dataType); }
		public DataVector AddSparse(string dataDecl, double[] dataValues) { return this.AddSparse(dataDecl, dataValues, "", DataType.Sparse); }

		// AddSparse specifying vector as a List<double>
		public DataVector AddSparse(string dataDecl, List<double> dataValues, string dataAttr, DataType dataType) { return this.AddSparse(dataDecl, dataValues.ToArray(), dataAttr, dataType); }
		public DataVector AddSparse(string dataDecl, List<double> dataValues, string dataAttr) { return this.AddSparse(dataDecl, dataValues.ToArray(), dataAttr, DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, List<double> dataValues, DataType dataType) { return this.AddSparse(dataDecl, dataValues.ToArray(), "", dataType); }
		public DataVector AddSparse(string dataDecl, List<double> dataValues) { return this.AddSparse(dataDecl, dataValues.ToArray(), "", DataType.Sparse); }

		// AddSparse specifying vector as an int[]
		public DataVector AddSparse(string dataDecl, int[] dataValues, string dataAttr, DataType dataType)
		{
			if (_lang != LanguageType.MPL)
			{
				return null;
			}

			// add the data vector to MPL
			int dataVectNr;

			// use the two array version of ModelAddDataVectorSparse
			int[] subscripts;
			double[] rawValues;
			int count = Utils._convertToSparseArrays(dataDecl, dataValues, out subscripts, out rawValues);
			dataVectNr = Mpllib.ModelAddDataVectorSparseEx(_hModel, dataDecl, subscripts, rawValues, count, dataAttr, (int)dataType);
			if (dataVectNr == 0)
			{
				string callInfo = string.Format("DataVectors.AddSparse('{0}', dataValues{1}{2})", dataDecl, _getDataAttrArg(dataAttr), _getDataTypeArg(dataType));
				_model._handleModelAddError(callInfo);
				return null;
			}

			return new DataVector(dataVectNr, _model);
		}
		public DataVector AddSparse(string dataDecl, int[] dataValues, string dataAttr) { return this.AddSparse(dataDecl, dataValues, dataAttr, DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, int[] dataValues, DataType dataType) { return this.AddSparse(dataDecl, dataValues, "", dataType); }
		public DataVector AddSparse(string dataDecl, int[] dataValues) { return this.AddSparse(dataDecl, dataValues, "", DataType.Sparse); }

		// AddSparse specifying vector as a List<int>
		public DataVector AddSparse(string dataDecl, List<int> dataValues, string dataAttr, DataType dataType) { return this.AddSparse(dataDecl, dataValues.ToArray(), dataAttr, dataType); }
		public DataVector AddSparse(string dataDecl, List<int> dataValues, string dataAttr) { return this.AddSparse(dataDecl, dataValues.ToArray(), dataAttr, DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, List<int> dataValues, DataType dataType) { return this.AddSparse(dataDecl, dataValues.ToArray(), "", dataType); }
		public DataVector AddSparse(string dataDecl, List<int> dataValues) { return this.AddSparse(dataDecl, dataValues.ToArray(), "", DataType.Sparse); }

		// AddSparse specifying vector as an IEnumerable. If the values are not all numeric,
		// they are passed on to the regular IEnumerable 'Add' method
		public DataVector AddSparse(string dataDecl, IEnumerable dataValues, string dataAttr, DataType dataType)
		{
			// The language check comes before the sparse conversion, so a non-MPL model returns
			// null and nothing is converted.
			if (_lang != LanguageType.MPL)
			{
				return null;
			}

			// build the call info for error reporting
			string callInfo = string.Format("DataVectors.AddSparse('{0}', dataValues{1}{2})", dataDecl, _getDataAttrArg(dataAttr), _getDataTypeArg(dataType));

			// convert the enumerated dataValues into a pair of subscripts and values 'int[]' and 'double[]' array
			int[] subscripts;
			double[] rawValues;
			int count = Utils._convertToSparseArrays(dataDecl, dataValues, out subscripts, out rawValues);
			// A negative count signals that the values cannot be turned into numeric sparse
			// arrays. The enumeration is then passed to the general IEnumerable Add as an element
			// list, so the data type given here still applies.
			if (count < 0) // 'count == -1' - contains non-numeric data values, add the enumerated 'dataValues' as a regular set
			{
				return this.Add(dataDecl, dataValues, dataAttr, dataType);
			}
			int dataVectNr;
			dataVectNr = Mpllib.ModelAddDataVectorSparseEx(_hModel, dataDecl, subscripts, rawValues, count, dataAttr, (int)dataType);

			if (dataVectNr == 0)
			{
				_model._handleModelAddError(callInfo);
				return null;
			}
			return new DataVector(dataVectNr, _model);
		}
		public DataVector AddSparse(string dataDecl, IEnumerable dataValues, string dataAttr) { return this.AddSparse(dataDecl, dataValues, dataAttr, DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, IEnumerable dataValues, DataType dataType) { return this.AddSparse(dataDecl, dataValues, "", dataType); }
		public DataVector AddSparse(string dataDecl, IEnumerable dataValues) { return this.AddSparse(dataDecl, dataValues, "", DataType.Sparse); }

		// AddSparse explicitly specifying subscript indices and value pairs, for example a (1, 2, 3) and (10.5, 20.4, 30.6))
		public DataVector AddSparse(string dataDecl, int[] subscripts, double[] dataValues, string dataAttr, DataType dataType) { return this.Add(dataDecl, subscripts, dataValues, dataAttr, dataType); }
		public DataVector AddSparse(string dataDecl, int[] subscripts, double[] dataValues, string dataAttr) { return this.Add(dataDecl, subscripts, dataValues, dataAttr, DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, int[] subscripts, double[] dataValues, DataType dataType) { return this.Add(dataDecl, subscripts, dataValues, "", dataType); }
		public DataVector AddSparse(string dataDecl, int[] subscripts, double[] dataValues) { return this.Add(dataDecl, subscripts, dataValues, "", DataType.Sparse); }

		// AddSparse explicitly specifying subscript indices and value pairs, by combining a List<int> (1, 2, 3) and an double[] array (10.5, 20.4, 30.6))
		public DataVector AddSparse(string dataDecl, List<int> subscripts, double[] dataValues, string dataAttr, DataType dataType) { return this.Add(dataDecl, subscripts.ToArray(), dataValues, dataAttr, dataType); }
		public DataVector AddSparse(string dataDecl, List<int> subscripts, double[] dataValues, string dataAttr) { return this.Add(dataDecl, subscripts.ToArray(), dataValues, dataAttr, DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, List<int> subscripts, double[] dataValues, DataType dataType) { return this.Add(dataDecl, subscripts.ToArray(), dataValues, "", dataType); }
		public DataVector AddSparse(string dataDecl, List<int> subscripts, double[] dataValues) { return this.Add(dataDecl, subscripts.ToArray(), dataValues, "", DataType.Sparse); }

		// AddSparse explicitly specifying subscript indices and value pairs, by combining an int (1, 2, 3) and an (List<double>) (10.5, 20.4, 30.6))
		public DataVector AddSparse(string dataDecl, int[] subscripts, List<double> dataValues, string dataAttr, DataType dataType) { return this.Add(dataDecl, subscripts, dataValues.ToArray(), dataAttr, dataType); }
		public DataVector AddSparse(string dataDecl, int[] subscripts, List<double> dataValues, string dataAttr) { return this.Add(dataDecl, subscripts, dataValues.ToArray(), dataAttr, DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, int[] subscripts, List<double> dataValues, DataType dataType) { return this.Add(dataDecl, subscripts, dataValues.ToArray(), "", dataType); }
		public DataVector AddSparse(string dataDecl, int[] subscripts, List<double> dataValues) { return this.Add(dataDecl, subscripts, dataValues.ToArray(), "", DataType.Sparse); }

		// AddSparse explicitly specifying subscript indices and value pairs, by combining a List<int> (1, 2, 3) and an List<double> (10.5, 20.4, 30.6))
		public DataVector AddSparse(string dataDecl, List<int> subscripts, List<double> dataValues, string dataAttr, DataType dataType) { return this.Add(dataDecl, subscripts.ToArray(), dataValues.ToArray(), dataAttr, dataType); }
		public DataVector AddSparse(string dataDecl, List<int> subscripts, List<double> dataValues, string dataAttr) { return this.Add(dataDecl, subscripts.ToArray(), dataValues.ToArray(), dataAttr, DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, List<int> subscripts, List<double> dataValues, DataType dataType) { return this.Add(dataDecl, subscripts.ToArray(), dataValues.ToArray(), "", dataType); }
		public DataVector AddSparse(string dataDecl, List<int> subscripts, List<double> dataValues) { return this.Add(dataDecl, subscripts.ToArray(), dataValues.ToArray(), "", DataType.Sparse); }

		// AddSparse specifying all vector values using an integer array (1, 2, 3) in place of a floating-point array (10.5, 20.4, 30.6))

		public DataVector AddSparse(string dataDecl, int[] subscripts, int[] dataValues, string dataAttr, DataType dataType) { return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues), dataAttr, dataType); }
		public DataVector AddSparse(string dataDecl, int[] subscripts, int[] dataValues, string dataAttr) { return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues), dataAttr, DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, int[] subscripts, int[] dataValues, DataType dataType) { return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues), "", dataType); }
		public DataVector AddSparse(string dataDecl, int[] subscripts, int[] dataValues) { return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues), "", DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, List<int> subscripts, int[] dataValues, string dataAttr, DataType dataType) { return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues), dataAttr, dataType); }
		public DataVector AddSparse(string dataDecl, List<int> subscripts, int[] dataValues, string dataAttr) { return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues), dataAttr, DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, List<int> subscripts, int[] dataValues, DataType dataType) { return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues), "", dataType); }
		public DataVector AddSparse(string dataDecl, List<int> subscripts, int[] dataValues) { return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues), "", DataType.Sparse); }

		// AddSparse specifying all vector values using integer Lists/array (vs floating-point List/arrays)
		public DataVector AddSparse(string dataDecl, int[] subscripts, List<int> dataValues, string dataAttr, DataType dataType) { return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues.ToArray()), dataAttr, dataType); }
		public DataVector AddSparse(string dataDecl, int[] subscripts, List<int> dataValues, string dataAttr) { return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues.ToArray()), dataAttr, DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, int[] subscripts, List<int> dataValues, DataType dataType) { return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues.ToArray()), "", dataType); }
		public DataVector AddSparse(string dataDecl, int[] subscripts, List<int> dataValues) { return this.Add(dataDecl, subscripts, Utils._convertToDoubleArray(dataValues.ToArray()), "", DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, List<int> subscripts, List<int> dataValues, string dataAttr, DataType dataType) { return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues.ToArray()), dataAttr, dataType); }
		public DataVector AddSparse(string dataDecl, List<int> subscripts, List<int> dataValues, string dataAttr) { return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues.ToArray()), dataAttr, DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, List<int> subscripts, List<int> dataValues, DataType dataType) { return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues.ToArray()), "", dataType); }
		public DataVector AddSparse(string dataDecl, List<int> subscripts, List<int> dataValues) { return this.Add(dataDecl, subscripts.ToArray(), Utils._convertToDoubleArray(dataValues.ToArray()), "", DataType.Sparse); }

		// AddSparse specifying all vector values in two parallel IEnumerables (subscripts and values),
		// which are merged into a sparse data expression string

		public DataVector AddSparse(string dataDecl, IEnumerable subscripts, IEnumerable dataValues, string dataAttr, DataType dataType)
		{
			// Outside MPL the vector goes to the managed list through the expression Add.
			if (_lang != LanguageType.MPL)
			{
				return this.Add(dataDecl, "", dataAttr, dataType);
			}

			// build the call info for error reporting
			string callInfo = string.Format("DataVectors.AddSparse('{0}', subscripts, dataValues{1}{2})", dataDecl, _getDataAttrArg(dataAttr), _getDataTypeArg(dataType));

			// count the data values and determine their value type
			DataValueType valueElementType;
			bool elementsListIsJagged;
			int elementsCount = Utils._getElementListCountValueType(dataValues, out valueElementType, out elementsListIsJagged);
			int indexDeclCount = Utils._getDeclarationIndexCount(dataDecl);

			int dataVectNr = 0;
			// add the data assuming the value type determined from the list depicts the list
			if (elementsCount == 0)
			{
				dataVectNr = Mpllib.ModelAddDataVectorEx(this._hModel, dataDecl, "", dataAttr, (int)dataType);
			}
			else if ((valueElementType == DataValueType.Integer) || (valueElementType == DataValueType.Float))
			{
				// Subscripts and values are merged into one sparse text expression. The index
				// count from the declaration tells the merge how many subscripts belong to each
				// value.
				string dataExpr = "[" + Utils._mergeSubscriptsToDataString(subscripts, dataValues, indexDeclCount) + "]";
				dataVectNr = Mpllib.ModelAddDataVectorEx(this._hModel, dataDecl, dataExpr, dataAttr, (int)dataType);
			}
			else
			{
				// Only integer and float values are accepted here. Any other value type is
				// reported through the model's error handler and nothing is added.
				string reason = "The sparse dataValues list contains some values other than integer or double";
				this._model._handleModelAddError(callInfo, reason);
				return null;
			}

			if (dataVectNr == 0)
			{
				this._model._handleModelAddError(callInfo);
				return null;
			}

			return new DataVector(dataVectNr, this._model);
		}
		public DataVector AddSparse(string dataDecl, IEnumerable subscripts, IEnumerable dataValues, string dataAttr) { return this.AddSparse(dataDecl, subscripts, dataValues, dataAttr, DataType.Sparse); }
		public DataVector AddSparse(string dataDecl, IEnumerable subscripts, IEnumerable dataValues, DataType dataType) { return this.AddSparse(dataDecl, subscripts, dataValues, "", dataType); }
		public DataVector AddSparse(string dataDecl, IEnumerable subscripts, IEnumerable dataValues) { return this.AddSparse(dataDecl, subscripts, dataValues, "", DataType.Sparse); }

		#endregion

		// Gets the vector name as the part of the declaration before the first '[' bracket,
		// or the whole declaration if there is none
		private string _getVectorName(string declaration)
		{
			// Only the text before the first '[' is kept as the name. A declaration without
			// brackets is used whole as the name.
			int bracketIndex = declaration.IndexOf("[");
			return (bracketIndex < 0 ?  declaration : declaration.Substring(0, bracketIndex));
		}

		#region Add method helpers

		// Format for data type argument: ', dataType=Dense'
		private string _getDataTypeArg(DataType dataType)
		{
			// Unknown is left out of the error text, so only an explicit data type appears there.
			if (dataType == DataType.Unknown) return "";
			return string.Format(", dataType={0}", dataType.ToString());
		}

		private string _getDataAttrArg(string dataAttr)
		{
			// An empty attribute string is left out of the error text.
			if (dataAttr.Length <= 0) return "";
			return string.Format(", dataAttr='{0}'", dataAttr);
		}

		// Format for data expression argument: ', dataExpr='100, 200, 300, 400, ..'
		private string _getDataExprArg(string dataExpr)
		{
			return string.Format(", dataExpr='{0}'", dataExpr.Length <= 40 ? dataExpr : dataExpr.Substring(0, 40) + "...");
		}

		// Gets the index sets named between the '[' and ']' brackets of the declaration, for the purpose
		// of inferring whether an element list is sparse or dense. Returns null if there are no index sets
		// or if one of them is not defined in the model.
		private IndexSet[] _getDeclarationIndexList(string dataDecl)
		{
			// check if the declaration has a [] argument
			int firstIndex = dataDecl.IndexOf('[') + 1;
			if (firstIndex <= 0)
			{
				return null;
			}
			// This is the length between the brackets, not a position. A value of zero or less
			// means ']' is missing, comes before '[', or directly follows it.
			int lastIndex = dataDecl.IndexOf(']') - firstIndex;
			if (lastIndex <= 0) // complete definition of a DataVector (or Set) should have ']' somewhere after '[', but not directly after '['
			{
				return null;
			}
			string noCommentsDecl = dataDecl.Substring(firstIndex, lastIndex);

			// List the trimmed index sets as a text using a comma as a separator
			string[] indexSplit = noCommentsDecl.Split(new char[] { ',' });
			if (indexSplit.Length == 0)
			{
				return null;
			}

			IndexSet[] declIndexList = new IndexSet[indexSplit.Length];
			// Each index entry is cut at the first of these characters, so only the leading set
			// name is looked up.
			char[] endOfSetName = { ' ', '<', '=', '>', ':', '+', '-' };

			int indexListNr = 0;
			foreach (string declIndex in indexSplit)
			{
				// remove any non-set elements in the declaration
				string[] commaParts = declIndex.Trim().Split(endOfSetName);

				// check that the IndexSet index name is defined
				int setNr = this._model.IndexSets.Locate(commaParts[0]);
				// One unknown set name discards the whole list, because a partial product would
				// give a wrong dense length.
				if (setNr <= 0)
				{
					return null;
				}

				declIndexList[indexListNr] = this._model.IndexSets[setNr];
				indexListNr += 1;
			}

			return declIndexList;
		}

		private int _calcIndexListTotalDenseCount(IndexSet[] indexList)
		{
			// The product starts at 1, and each set size multiplies it; sizes of 2, 3 and 4 give
			// 24. An empty set makes the product 0.
			int count = 1;
			foreach (IndexSet indexSet in indexList)
			{
				count *= indexSet.Count;
			}
			return count;
		}

		// Infers whether an element list with the given value count is dense or sparse for the declaration:
		// dense if the count equals the product of the index set sizes, sparse if the count is a multiple
		// of the number of index sets plus one.
		private DataType _getElementListDataType(string dataDecl, int dataCount)
		{
			// A null list means the declaration has no bracketed index part, or names a set the
			// model does not define. The caller then falls back to the explicit data type and the
			// value type when choosing brackets.
			IndexSet[] indexSetList = _getDeclarationIndexList(dataDecl);
			if (indexSetList == null)
			{
				return DataType.Unknown;
			}

			int denseLength = _calcIndexListTotalDenseCount(indexSetList);
			// The dense check comes before the sparse check, so a count that fits both is treated
			// as dense. With index sets of sizes 2 and 3, the dense length is 6, and a count of 6
			// returns Dense even though 6 is also a multiple of 3.
			if (dataCount == denseLength)
			{
				return DataType.Dense;
			}
			// Sparse element lists carry each entry as its index values followed by one data
			// value, so an entry is one item longer than the index set count. With two index sets,
			// an entry is three items, and a count of 12 passes the modulo test as four sparse
			// entries.
			int offset = indexSetList.Length + 1;
			if (dataCount % offset == 0)
			{
				return DataType.Sparse;
			}
			// A count that is neither the dense length nor a multiple of the entry width is left
			// Unknown when it is short of the dense length. A larger count is still reported as
			// Dense.
			if (dataCount < denseLength)
			{
				return DataType.Unknown;
			}
			return DataType.Dense;
		}
		#endregion 

		#region Private vars

		private Model        _model;
		private IntPtr       _hModel;
		private int          _wrapPos;
		private LanguageType _lang;
		private const int    ST_DATAVECTOR = Mpllib.SYMBOLTYPE_DATAVECT;

		private List<DataVector> _list;

		#endregion

		#region Constructor

		public DataVectors(Model model)
		{
			this._model   = model;
			this._hModel  = model.hModel;
			// This width is passed to the element list builder each time a collection is turned
			// into an expression string.
			this._wrapPos = 50;
			this._lang    = model.lang;

			// The managed list exists only outside MPL mode; in MPL mode, every lookup goes to the
			// native model.
			if (_lang != LanguageType.MPL)
			{
				_list = new List<DataVector>();
			}
		}
		#endregion
	}
	#endregion
}
