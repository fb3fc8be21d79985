/*
 * Static helpers that classify runtime values by type, throw collection-index exceptions, and turn
 * flat or nested enumerables into comma-separated text or typed arrays. All text builders share
 * one quoting rule: a string item containing a delimiter character gets double quotes. They also
 * share one cleanup step, _removeLastReturnComma, which strips the trailing ",\n" or "," left by
 * their append loops. The nested-list builders recurse through any non-string IEnumerable and pass
 * a running item count and a DataValueType by ref, so a whole tree yields one total and one
 * promoted type. The sparse converters read a declaration such as "d[i,j]" to learn how many
 * subscripts come before each value.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;

namespace Zalrivio.OptiMax {
  public static class Utils {

    #region Basic Datavalue types

    /// <summary>
    /// Compares the exact runtime type, so byte, sbyte, char and enum values are not integers here;
    /// a null item throws NullReferenceException from GetType.
    /// </summary>
    public static bool _isIntegerType(object item) {
      Type valType = item.GetType();
      return valType == typeof(Int16) || valType == typeof(Int32) || valType == typeof(Int64)
        || valType == typeof(UInt16) || valType == typeof(UInt32) || valType == typeof(UInt64);
    }

    /// <summary>
    /// Decimal counts as floating, so it promotes a list to Float in _updateDataValueType just as
    /// double and float do.
    /// </summary>
    public static bool _isFloatingType(object item) {
      Type valType = item.GetType();
      return valType == typeof(Double)
        || valType == typeof(Single) || valType == typeof(Decimal);
    }

    /// <summary>
    /// Union of the integer and floating sets above, with the same exact-type matching.
    /// </summary>
    public static bool _isNumericType(object item) {
      Type valType = item.GetType();
      return valType == typeof(Int16) || valType == typeof(Int32) || valType == typeof(Int64)
        || valType == typeof(UInt16) || valType == typeof(UInt32) || valType == typeof(UInt64)
        || valType == typeof(Double) || valType == typeof(Single) || valType == typeof(Decimal);
    }

    public static bool _isStringType(object item) {
      Type valType = item.GetType();
      return valType == typeof(string);
    }
    #endregion

    #region Datavalue enumerations

    /// <summary>
    /// Strings implement IEnumerable over their characters, so they are excluded; otherwise the
    /// recursive counters and builders would split "abc" into three items.
    /// </summary>
    public static bool _isEnumerableType(object item) {
      return item is IEnumerable && !_isStringType(item);
    }

    public static bool _isArrayType(object item) {
      Type valType = item.GetType();
      return valType.IsArray;
    }

    /// <summary>
    /// Checks only the element type, so a rectangular int[,] also passes while a jagged int[][]
    /// does not, because its element type is int[].
    /// </summary>
    public static bool _isIntArrayType(object item) {
      Type valType = item.GetType();
      if (!valType.IsArray) {
        return false;
      }
      Type elementType = valType.GetElementType();
      return elementType == typeof(int);
    }

    public static bool _isFloatArrayType(object item) {
      Type valType = item.GetType();
      if (!valType.IsArray) {
        return false;
      }
      Type elementType = valType.GetElementType();
      return elementType == typeof(double);
    }

    public static bool _isStringArrayType(object item) {
      Type valType = item.GetType();
      if (!valType.IsArray) {
        return false;
      }
      Type elementType = valType.GetElementType();
      return elementType == typeof(string);
    }
    #endregion

    #region Special Check Procedures

    public static bool _containsReturn(string str) {
      char[] separators = new char[] { '\n', '\r' };
      if (str.IndexOfAny(separators) >= 0) {
        return true;
      }
      return false;
    }

    public static bool _containsWhitespace(string str) {
      char[] separators = new char[] { ' ', '\t', '\n', '\r' };
      if (str.IndexOfAny(separators) >= 0) {
        return true;
      }
      return false;
    }

    public static bool _containsDelimiter(string str) {
      // Any of these characters makes the caller wrap the text in double quotes; for example
      // "a,b", "x y" and ",ab" are quoted.
      char[] separators = new char[] { '.', ',', ';', '-', ' ', '\t', '\n', '\r' };
      // Because '.' and '-' are delimiters, string values such as "1.5" or "-2" are quoted as
      // well.
      if (str.IndexOfAny(separators) >= 0) {
        return true;
      }
      return false;
    }
    #endregion

    #region Collection Indexing Utilities

    /// <summary>
    /// The range is inclusive at both ends: with loValue 1 and hiValue 5, index 5 passes and index
    /// 6 throws.
    /// </summary>
    public static void _validateCollectIndexIntRange(int index, string collectName,
      int loValue, int hiValue) {
      if (index < loValue || index > hiValue) {
        throw new CollectionValidRangeIndexException(index, collectName, loValue, hiValue);
      }
    }

    /// <summary>
    /// The _invalid* variants throw without any test, for callers that have already decided the
    /// index is bad; the _validate* variants throw only when their check fails.
    /// </summary>
    public static void _invalidCollectIndexIntRange(int index, string collectName,
      int loValue, int hiValue) {
      throw new CollectionValidRangeIndexException(index, collectName, loValue, hiValue);
    }

    public static void _validateCollectIndexStrName(string indexName, string collectName,
      string namePrefix, bool isValid) {
      if (!isValid) {
        throw new CollectionValidNameIndexException(indexName, collectName, namePrefix);

      }
    }

    public static void _invalidCollectIndexStrName(string indexName, string collectName,
      string namePrefix) {
      throw new CollectionValidNameIndexException(indexName, collectName, namePrefix);
    }

    public static void _validateCollectIndexStrChanged(string indexName, string collectName,
      string namePrefix, bool isChanged) {
      if (!isChanged) {
        throw new CollectionNotChangedIndexException(indexName, collectName, namePrefix);
      }
    }

    public static void _invalidCollectIndexStrChanged(string indexName, string collectName,
      string namePrefix) {
      throw new CollectionNotChangedIndexException(indexName, collectName, namePrefix);
    }

    public static void _validateCollectOptionIndexNotValid(int index, string collectName, bool isValid) {
      if (!isValid) {
        throw new CollectionIndexNotValidException(index, collectName);
      }
    }

    public static void _invalidCollectOptionIndexNotValid(int index, string collectName) {
      throw new CollectionIndexNotValidException(index, collectName);
    }

    /// <summary>
    /// Only a non-positive number throws, and the message carries "name=value", for example
    /// "count=0".
    /// </summary>
    public static void _validateCollectIndexValueNotValid(int indexValue, string collectName,
      string numberName, int number) {
      if (number <= 0) {
        string valStr = string.Format("{0}={1}", numberName, number);
        throw new CollectionIndexNotValidException(indexValue, collectName, valStr);
      }
    }

    public static void _invalidCollectIndexValueNotValid(int indexValue, string collectName,
      string numberName, int number) {
      string valStr = string.Format("{0}={1}", numberName, number);
      throw new CollectionIndexNotValidException(indexValue, collectName, valStr);
    }

    /// <summary>
    /// Throws when either number is zero or negative, passing them on as "indexNr,dimNr", for
    /// example "0,2".
    /// </summary>
    public static void _validateCollectIndexNameNotValid(string indexName, string collectName,
      int indexNr, int dimNr) {
      if ((indexNr <= 0) || (dimNr <= 0)) {
        string valStr = string.Format("{0},{1}", indexNr, dimNr);
        throw new CollectionIndexNotValidException(indexName, collectName, valStr);
      }
    }

    public static void _invalidCollectIndexNameNotValid(string indexName, string collectName,
      int indexNr, int dimNr) {
      string valStr = string.Format("{0},{1}", indexNr, dimNr);
      throw new CollectionIndexNotValidException(indexName, collectName, valStr);
    }

    #endregion

    #region Strings Buffer Utilities

    /// <summary>
    /// Counts the comma-separated entries between the first '[' and the first ']': "x[i,j]" gives
    /// bpos 2, epos 5, inner text "i,j", so 2.
    /// </summary>
    public static int _getDeclarationIndexCount(string decl) {
      int bpos = decl.IndexOf('[') + 1;
      // IndexOf returns -1 when there is no '[', which the +1 turns into 0, so a plain name such
      // as "x" counts 0 subscripts.
      if (bpos <= 0) {
        return 0;
      }
      int epos = decl.IndexOf(']');
      if (epos < 0) {
        return 0;
      }
      int len = epos - bpos;
      // Empty brackets "x[]", or a ']' that comes before the first '[', give a length of zero or
      // less and count as 0.
      if (len <= 0) {
        return 0;
      }
      string indexString = decl.Substring(bpos, len);
      // Split keeps empty pieces, so "x[,]" still counts 2.
      string[] indexStrings = indexString.Split(',');
      return indexStrings.Length;
    }

    /// <summary>
    /// Removes at most one trailing newline and then at most one trailing comma, in that order,
    /// because wrapped lines end in ",\n". The buffer itself is shortened, not only the returned
    /// string.
    /// </summary>
    public static string _removeLastReturnComma(StringBuilder strbuf) {
      if (strbuf.Length > 0) {
        if (strbuf[strbuf.Length - 1] == '\n') {
          strbuf.Remove(strbuf.Length - 1, 1);
        }
      }
      if (strbuf.Length > 0) {
        if (strbuf[strbuf.Length - 1] == ',') {
          strbuf.Remove(strbuf.Length - 1, 1);
        }
      }
      return strbuf.ToString();
    }

    /// <summary>
    /// Joins the items with commas. When wrapPos is positive, a newline is added once the current
    /// line exceeds wrapPos characters: with wrapPos 5, "abc," is 4 characters and gets no break,
    /// then "de," brings the line to 7 and a newline follows.
    /// </summary>
    public static string _convertToStrBuffer(string[] strArray, int wrapPos) {
      int startpos = 0;
      StringBuilder strbuf = new StringBuilder();
      string str;
      foreach (string item in strArray) {
        str = item;
        // This test is always true for a non-null element of a string array, so any element with a
        // delimiter gets quoted.
        if (_isStringType(item)) {
          if (_containsDelimiter(str)) {
            str = '"' + str + '"';
          }
        }
        strbuf.Append(str + ",");
        if (wrapPos > 0) {
          if (strbuf.Length - startpos > wrapPos) {
            strbuf.Append("\n");
            startpos = strbuf.Length;
          }
        }
      }
      return _removeLastReturnComma(strbuf);
    }

    /// <summary>
    /// Only items whose runtime type is string are quoted; numbers are formatted by ToString under
    /// the current culture, so a double may print with a comma decimal separator yet is not quoted.
    /// </summary>
    public static string _convertToStrBuffer(IEnumerable elementList, int wrapPos) {
      int startpos = 0;
      StringBuilder strbuf = new StringBuilder();
      string str;
      foreach (object item in elementList) {
        str = item.ToString();
        if (_isStringType(item)) {
          if (_containsDelimiter(str)) {
            str = '"' + str + '"';
          }
        }
        strbuf.Append(str + ",");
        if (wrapPos > 0) {
          if (strbuf.Length - startpos > wrapPos) {
            strbuf.Append("\n");
            startpos = strbuf.Length;
          }
        }
      }
      return _removeLastReturnComma(strbuf);
    }

    #endregion

    #region Data Conversion Array Utilities

    /// <summary>
    /// Uses each item's ToString, so nested lists are not flattened and a null item throws.
    /// </summary>
    public static string[] _convertToStrArray(IEnumerable elementList) {
      List<string> elements = new List<string>();
      foreach (object item in elementList) {
        elements.Add(item.ToString());
      }
      return elements.ToArray();
    }

    /// <summary>
    /// An item that Convert.ToInt32 rejects becomes 0 instead of failing, so the result always has
    /// one entry per item; a double such as 2.5 is rounded to even, giving 2.
    /// </summary>
    public static int[] _convertToIntArray(IEnumerable elementList) {
      List<int> elements = new List<int>();
      foreach (object item in elementList) {
        try {
          elements.Add(Convert.ToInt32(item));
        } catch {
          elements.Add(0);
        }
      }
      return elements.ToArray();
    }

    /// <summary>
    /// Same fallback as the int version: unconvertible items become 0.0.
    /// </summary>
    public static double[] _convertToDoubleArray(IEnumerable elementList) {
      List<double> elements = new List<double>();
      foreach (object item in elementList) {
        try {
          elements.Add(Convert.ToDouble(item));
        } catch {
          elements.Add(0.0);
        }
      }
      return elements.ToArray();
    }

    public static double[] _convertToDoubleArray(int[] intValues) {
      int valCount = intValues.Length;
      double[] values = new double[valCount];
      for (int i = 0; i < valCount; i++) {
        values[i] = Convert.ToDouble(intValues[i]);
      }
      return values;
    }

    #endregion

    #region Sparse Data Array Utilities

    /// <summary>
    /// The flat data holds rows of indexCount subscripts followed by one value. For "d[i,j]" and
    /// {1,2,7.5, 3,1,4.0} this gives 2 rows, subscripts {1,2,3,1} and values {7.5,4.0}. Integer
    /// division drops an incomplete trailing row, and a declaration without brackets makes every
    /// entry a value.
    /// </summary>
    public static int _convertToSparseArrays(string dataDecl, double[] dataValues,
      out int[] subscripts, out double[] sparseValues) {
      int indexCount = _getDeclarationIndexCount(dataDecl);
      int dataCount = dataValues.Length / (indexCount + 1);
      subscripts = new int[indexCount * dataCount];
      sparseValues = new double[dataCount];
      int di = 0;
      for (int i = 0; i < dataCount; i++) {
        for (int j = 0; j < indexCount; j++)
          subscripts[i * indexCount + j] = Convert.ToInt32(dataValues[di++]);
        sparseValues[i] = dataValues[di++];
      }
      return dataCount;
    }

    public static int _convertToSparseArrays(string dataDecl, int[] dataValues,
      out int[] subscripts, out double[] sparseValues) {
      int indexCount = _getDeclarationIndexCount(dataDecl);
      int dataCount = dataValues.Length / (indexCount + 1);
      subscripts = new int[indexCount * dataCount];
      sparseValues = new double[dataCount];
      int di = 0;
      for (int i = 0; i < dataCount; i++) {
        for (int j = 0; j < indexCount; j++)
          subscripts[i * indexCount + j] = dataValues[di++];
        sparseValues[i] = Convert.ToDouble(dataValues[di++]);
      }
      return dataCount;
    }

    /// <summary>
    /// Counts first and then enumerates again, so the sequence must yield the same items twice.
    /// Items past the last complete row are skipped through actCount.
    /// </summary>
    public static int _convertToSparseArrays(string dataDecl, IEnumerable dataValues,
      out int[] subscripts, out double[] sparseValues) {
      int indexCount = _getDeclarationIndexCount(dataDecl);
      int dataCount = _getElementListCount(dataValues);
      int numSparses = dataCount / (indexCount + 1);
      int actCount = (indexCount + 1) * numSparses;
      subscripts = new int[indexCount * numSparses];
      sparseValues = new double[numSparses];
      int indexPos = 0;
      int numIndexes = 0;
      int valCount = 0;
      foreach (object item in dataValues) {
        if (valCount >= actCount) {
          break;
        }
        // The first indexCount items of a row go to subscripts; the next item is the value, which
        // resets numIndexes and moves on to the next row.
        if (numIndexes < indexCount) {
          try {
            subscripts[indexPos * indexCount + numIndexes] = Convert.ToInt32(item);
          } catch {
            // On a conversion failure it returns the negative 1-based position of the bad item
            // (the third item failing gives -3), leaving the out arrays partly filled.
            return -(valCount + 1);
          }
          numIndexes++;
        } else {
          try {
            sparseValues[indexPos] = Convert.ToDouble(item);
          } catch {
            return -(valCount + 1);
          }
          numIndexes = 0;
          indexPos++;
        }
        valCount++;
      }
      return numSparses;
    }
    #endregion

    #region IEnumerable Reference Utilities

    /// <summary>
    /// Null gives 0, and an ICollection reports Count without being enumerated. Nested lists count
    /// as one item each here, unlike _getElementListTotalCount.
    /// </summary>
    public static int _getElementListCount(IEnumerable elementList) {
      if (elementList == null) {
        return 0;
      }
      if (elementList is ICollection) {
        return (elementList as ICollection).Count;
      }
      int elements = 0;
      foreach (object item in elementList) {
        elements++;
      }
      return elements;
    }
    #endregion

    #region IEnumerable Dimension Utilities

    /// <summary>
    /// Counts leaves recursively, with strings as single leaves: {1, {2,3}, "ab"} gives 4.
    /// </summary>
    public static int _getElementListTotalCount(IEnumerable elementList) {
      if (elementList == null) {
        return 0;
      }
      int elements = 0;
      foreach (var item in elementList) {
        if (_isEnumerableType(item)) {
          elements += _getElementListTotalCount(item as IEnumerable);
        } else {
          elements++;
        }
      }
      return elements;
    }
    #endregion

    #region IEnumerable Element List Utilities

    /// <summary>
    /// Promotion rules: Unknown becomes Integer on an integer; Unknown or Integer becomes Float on
    /// a float; a string sets String and any other type sets Other whatever came before. {1, 2.5,
    /// 3} ends as Float, {1, "a", 2.0} as String, and {1, true} as Other because bool is not
    /// numeric.
    /// </summary>
    private static void _updateDataValueType(object item, ref DataValueType valueType) {
      if (_isIntegerType(item)) {
        if (valueType == DataValueType.Unknown) {
          valueType = DataValueType.Integer;
        }
      } else if (_isFloatingType(item)) {
        if (valueType == DataValueType.Integer || valueType == DataValueType.Unknown) {
          valueType = DataValueType.Float;
        }
      } else if (_isStringType(item)) {
        valueType = DataValueType.String;
      } else {
        valueType = DataValueType.Other;
      }
    }

    private static int _getElementItemCountValueType(IEnumerable elementList,
        ref DataValueType valueType) {
      int elements = 0;
      foreach (var item in elementList) {
        if (_isEnumerableType(item)) {
          elements += _getElementItemCountValueType(item as IEnumerable, ref valueType);
        } else {
          elements++;
          _updateDataValueType(item, ref valueType);
        }
      }
      return elements;
    }

    /// <summary>
    /// multiDim turns true when any top-level item is a non-string enumerable; deeper nesting is
    /// still counted as leaves. {{1,2},{3,4}} gives 4, Integer and multiDim true.
    /// </summary>
    public static int _getElementListCountValueType(IEnumerable elementList,
        out DataValueType valueType, out bool multiDim) {
      valueType = DataValueType.Unknown;
      multiDim = false;
      int elements = 0;
      foreach (var item in elementList) {
        if (_isEnumerableType(item)) {
          elements += _getElementItemCountValueType(item as IEnumerable, ref valueType);
          multiDim = true;
        } else {
          elements++;
          _updateDataValueType(item, ref valueType);
        }
      }
      return elements;
    }

    private static string _buildItemElementString(object item,
        ref int dataCount, ref DataValueType valueType) {
      dataCount++;
      _updateDataValueType(item, ref valueType);
      string valStr = item.ToString();
      if (_isStringType(item) && _containsDelimiter(valStr)) {
        valStr = '"' + valStr + '"';
      }
      return valStr;
    }

    /// <summary>
    /// Flattens a nested list into one comma-joined run without line breaks, adding to the shared
    /// count and type through the ref parameters.
    /// </summary>
    private static string _buildEnumerableItemString(IEnumerable elementList,
        ref int dataCount, ref DataValueType valueType) {
      string valStr;
      var strbuf = new StringBuilder();
      foreach (var item in elementList) {
        if (_isEnumerableType(item)) {
          valStr = _buildEnumerableItemString(item as IEnumerable, ref dataCount, ref valueType);
        } else {
          valStr = _buildItemElementString(item, ref dataCount, ref valueType);
        }
        strbuf.Append(valStr + ",");
      }
      return _removeLastReturnComma(strbuf);
    }

    /// <summary>
    /// Each top-level item, or each flattened nested row, is followed by a comma. When wrapPos is
    /// positive, a newline also follows every nested row or any line longer than wrapPos.
    /// {{1,2},{3,4}} with wrapPos 80 gives "1,2,\n3,4"; with wrapPos 0 it gives "1,2,3,4".
    /// </summary>
    public static string _buildElementListString(IEnumerable elementList, int wrapPos,
      out int dataCount, out DataValueType valueType, out bool multiDim) {
      dataCount = 0;
      valueType = DataValueType.Unknown;
      multiDim = false;
      int startpos = 0;
      string valStr;
      var strbuf = new StringBuilder();
      foreach (var item in elementList) {
        if (_isEnumerableType(item)) {
          multiDim = true;
          valStr = _buildEnumerableItemString(item as IEnumerable,
            ref dataCount, ref valueType);
        } else {
          valStr = _buildItemElementString(item, ref dataCount, ref valueType);
        }
        strbuf.Append(valStr + ",");
        if (wrapPos > 0) {
          if (_isEnumerableType(item) || strbuf.Length - startpos > wrapPos) {
            strbuf.Append('\n');
            startpos = strbuf.Length;
          }
        }
      }
      valStr = _removeLastReturnComma(strbuf).ToString();
      return valStr;
    }

    public static string _buildIndexElementListString(IEnumerable elementList, int wrapPos,
        out int dataCount, out DataValueType valueType) {
      bool multiDim;
      return _buildElementListString(elementList, wrapPos, out dataCount, out valueType, out multiDim);
    }

    public static string _buildIndexElementListString(IEnumerable elementList, int wrapPos,
        out int dataCount) {
      bool multiDim;
      DataValueType valueType;
      return _buildElementListString(elementList, wrapPos, out dataCount, out valueType, out multiDim);
    }

    public static string _buildIndexElementListString(IEnumerable elementList, int wrapPos) {
      int dataCount;
      DataValueType valueType;
      bool multiDim;
      return _buildElementListString(elementList, wrapPos, out dataCount, out valueType, out multiDim);
    }

    /// <summary>
    /// A wrapPos of 0 disables all line breaks, nested rows included.
    /// </summary>
    public static string _buildIndexElementListString(IEnumerable elementList) {
      int wrapPos = 0;
      int dataCount;
      DataValueType valueType;
      bool multiDim;
      return _buildElementListString(elementList, wrapPos, out dataCount, out valueType, out multiDim);
    }
    #endregion

    #region Indexing Subscript Utilities

    /// <summary>
    /// Writes one line per data value: its subscripts, then the value. The current subscript item
    /// chooses the layout: an enumerable item is taken whole as that value's tuple; otherwise
    /// indexCount scalars are consumed from a flat stream. Both {1,2,3,4} and {{1,2},{3,4}} with
    /// data {10,20} and indexCount 2 give "1,2,10,\n3,4,20".
    /// </summary>
    public static string _mergeSubscriptsToDataString(IEnumerable subscripts, IEnumerable dataValues,
        int indexCount) {
      string valStr;
      StringBuilder strbuf = new StringBuilder();
      var subEnum = subscripts.GetEnumerator();
      bool hasSubscripts = subEnum.MoveNext();
      object dataValue;
      foreach (object dataObj in dataValues) {
        dataValue = dataObj;
        if (hasSubscripts && _isEnumerableType(subEnum.Current)) {
          foreach (object item in (IEnumerable)subEnum.Current) {
            valStr = item.ToString();
            // valStr is always a string, so any subscript whose text contains a delimiter is
            // quoted, numbers such as 1.5 included; data values are never quoted.
            if (_isStringType(item) || _isStringType(valStr)) {
              if (_containsDelimiter(valStr)) {
                valStr = '"' + valStr + '"';
              }
            }
            strbuf.Append(valStr + ",");
          }
          hasSubscripts = subEnum.MoveNext();
        } else {
          for (int i = 0; i < indexCount; i++) {
            if (!hasSubscripts) {
              // Running out of subscripts returns this message as the result instead of throwing,
              // so the caller gets text either way.
              return "Not enough elements in the subscripts argument list";
            }
            valStr = subEnum.Current.ToString();
            if (_isStringType(subEnum) || _isStringType(valStr)) {
              if (_containsDelimiter(valStr)) {
                valStr = '"' + valStr + '"';
              }
            }
            strbuf.Append(valStr + ",");
            hasSubscripts = subEnum.MoveNext();
          }
        }
        valStr = dataValue.ToString();
        strbuf.Append(valStr + ",\n");
      }
      // With no data values the buffer is empty and "" is returned; otherwise the final ",\n" is
      // cut off.
      if (strbuf.Length < 2) {
        return "";
      }
      int len = strbuf.Length - 2;
      return strbuf.ToString(0, len);
    }
    #endregion
  }

}
