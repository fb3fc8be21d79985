/*
 * Manages a model's index sets and reads the subscripts of index elements, mostly by passing
 * numbers and strings to the native Mpllib library through the model handle. IndexSets picks one
 * of two modes when it is constructed. For MPL models, counts, lookups and enumeration ask the
 * native model, and each IndexSet is a new wrapper around a 1-based index number. For other
 * languages, sets added through the string-values Add are kept in a local list, and a set's
 * position in that list is its number. The many Add, AddNumSet, AddNameSet and AddAlias overloads
 * fill in defaults and pass control to a few core methods. When the native result is zero, those
 * methods build a readable call description, report it through the model and return null.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;


namespace Zalrivio.OptiMax
{
  public class IndexSets : IEnumerable
  {
    private Model _model;
    /// <summary>
    /// Native model handle, copied from the model at construction and passed to every library call.
    /// </summary>
    private IntPtr _hModel;
    /// <summary>
    /// Line length in characters after which built value lists get a line break; it is fixed at 50
    /// and also passed to Utils for collection lists.
    /// </summary>
    private int _wrapPos;
    private LanguageType _lang;
    /// <summary>
    /// Holds the sets only for non-MPL languages and stays null under MPL, so every access to it
    /// sits in a non-MPL branch.
    /// </summary>
    private List<IndexSet> _list;

    public IndexSets(Model model)
    {
      _model   = model;
      _hModel  = model.hModel;
      _wrapPos = 50;
      _lang    = model.lang;
      if (_lang != LanguageType.MPL )
      {
        _list = new List<IndexSet>();
      }
    }

    public int Count 
    {  
      get 
      { 
        // Under MPL, the native count of IndexSet symbols is fetched on every read; otherwise the
        // local list length is used.
        switch (_lang) {
        case LanguageType.MPL:
          return Mpllib.ModelGetSymbolTypeCount(_hModel, (int)SymbolType.IndexSet); 
        default:
          return _list.Count; 
        }
      } 
    }

    /// <summary>
    /// Takes the text before the first '[' as the name, so "city[c]" gives "city", and returns a
    /// declaration with no bracket whole.
    /// </summary>
    private string _getIndexName(string indexDecl) 
    {
      int i = indexDecl.IndexOf("["); 
      if (i < 0)  
        return indexDecl;
      else  
        return indexDecl.Substring(0, i);
    }

    /// <summary>
    /// Builds the optional ", indexType=..." part of error messages; Unknown, the default of many
    /// shorter overloads, is left out.
    /// </summary>
    private string _getIndexTypeArg(IndexType indexType) 
    {
      if (indexType != IndexType.Unknown)
        return string.Format(", indexType={0}", indexType.ToString()); 
      else  
        return "";
    }

    /// <summary>
    /// Adds the attribute to error messages only when it is non-empty; a null attribute throws on
    /// the Length check.
    /// </summary>
    private string _getIndexAttrArg(string indexAttr) 
    {
      if (indexAttr.Length > 0)
        return string.Format(", indexAttr='{0}'", indexAttr); 
      else  
        return "";
    }

    /// <summary>
    /// Caps the quoted values in error messages at 40 characters: a 55-character string shows its
    /// first 40 characters plus "...", while 40 or fewer appear whole, and an empty string still
    /// shows as indexValues=''.
    /// </summary>
    private string _getIndexValuesArg(string indexValues) 
    {
      if (indexValues.Length <= 40 )
        return string.Format(", indexValues='{0}'", indexValues); 
      else  
        return string.Format(", indexValues='{0}'", indexValues.Substring(0, 40) + "..."); 
    }

    /// <summary>
    /// Core string-values add. Under MPL, the native call returns the new index number, and zero
    /// means failure. Other languages skip the native library, take the name from the declaration
    /// and append a new IndexSet locally. Duplicate names are not checked in either branch shown.
    /// </summary>
    public IndexSet Add(string indexDecl, string indexValues, string indexAttr, IndexType indexType) 
    {
      switch (_lang) {
      case LanguageType.MPL:
        int indexNr = Mpllib.ModelAddIndexSetEx(_hModel, indexDecl, indexValues, indexAttr, (int)indexType);
        if (indexNr == 0) 
        {
          // The message mirrors the call, for example IndexSets.Add('city', indexValues='...'), so
          // the model's handler can report which add failed; null follows once the handler
          // returns.
          string msg = string.Format("IndexSets.Add('{0}'{1}{2}{3})", indexDecl, 
            _getIndexValuesArg(indexValues), _getIndexAttrArg(indexAttr), _getIndexTypeArg(indexType));
          _model._handleModelAddError(msg);
          return null;
        }
        return new IndexSet(indexNr, _model);

      default:
        string indexName = _getIndexName(indexDecl);
        // Count is read before the append, so local numbers stay 1-based and contiguous: the first
        // set gets 1, the second 2, matching the indexer and Locate.
        int row = this.Count + 1;
        IndexSet item = new IndexSet(indexType, indexName, indexDecl, row, _model);
        _list.Add(item);
        return item;
      }
    }

    public IndexSet Add(string indexDecl, string indexValues, string indexAttr)
    {
      // The shorter string-values overloads only fill in defaults: empty values, an empty
      // attribute and IndexType.Unknown.
      return Add(indexDecl, indexValues, indexAttr, IndexType.Unknown);
    }

    public IndexSet Add(string indexDecl, string indexValues, IndexType indexType)
    {
      return Add(indexDecl,  indexValues,  "", indexType);
    }

    public IndexSet Add(string indexDecl, string indexValues)
    {
      return Add(indexDecl, indexValues, "", IndexType.Unknown);
    }

    public IndexSet Add(string indexDecl, IndexType indexType)
    {
      return Add(indexDecl,  "",  "", indexType);
    }
  
    public IndexSet Add(string indexDecl)
    {
        return Add(indexDecl, "", "", IndexType.Unknown);
    }
  
    /// <summary>
    /// The numeric range goes straight to the native library with the bounds as given, with no
    /// language branch; a zero result is handled as in the string-values Add.
    /// </summary>
    public IndexSet Add(string indexDecl, int loRange, int hiRange, string indexAttr, IndexType indexType) 
    {
      int indexNr = Mpllib.ModelAddIndexNumRangeEx(_hModel, indexDecl, loRange, hiRange, indexAttr, (int)indexType);
      if (indexNr == 0) 
      {
        string msg = string.Format("IndexSet.Add('{0}', lo={1}, hi={2}{3}{4})", indexDecl, loRange, hiRange,
          _getIndexAttrArg(indexAttr), _getIndexTypeArg(indexType));
        _model._handleModelAddError(msg);
        return null;
      }
      return new IndexSet(indexNr, _model);
    }

    public IndexSet Add(string indexDecl, int loRange, int hiRange, string indexAttr)
    {
      // Without an explicit type, the range overloads pass NumRange rather than Unknown.
      return Add(indexDecl, loRange, hiRange, indexAttr, IndexType.NumRange);
    }

    public IndexSet Add(string indexDecl, int loRange, int hiRange, IndexType indexType)
    {
      return Add(indexDecl, loRange, hiRange, "", indexType);
    }

    public IndexSet Add(string indexDecl, int loRange, int hiRange)
    {
      return Add(indexDecl, loRange, hiRange, "", IndexType.NumRange);
    }

    public IndexSet Add(string indexDecl, string prefixStr, int loRange, int hiRange, string indexAttr, IndexType indexType) 
    {
      // The prefix and both bounds go to the native library in a single call; failure is reported
      // with all of them in the message.
      int indexNr = Mpllib.ModelAddIndexNameRangeEx(_hModel, indexDecl, prefixStr, loRange, hiRange, indexAttr, (int)indexType);
      if (indexNr == 0) 
      {
        string msg = string.Format("IndexSet.Add('{0}', prefix={1}, lo={2}, hi={3}{4}{5})", indexDecl,
          prefixStr, loRange, hiRange, _getIndexAttrArg(indexAttr), _getIndexTypeArg(indexType));
        _model._handleModelAddError(msg);
        return null;
      }
      return new IndexSet(indexNr, _model);
    }

    public IndexSet Add(string indexDecl, string prefixName, int loRange, int hiRange, string indexAttr)
    {
      // Named-range overloads default to IndexType.NameRange.
      return Add(indexDecl, prefixName, loRange, hiRange, indexAttr, IndexType.NameRange);
    }

    public IndexSet Add(string indexDecl, string prefixName, int loRange, int hiRange, IndexType indexType)
    {
      return Add(indexDecl, prefixName, loRange, hiRange, "", indexType);
    }

    public IndexSet Add(string indexDecl, string prefixName, int loRange, int hiRange)
    {
      return Add(indexDecl, prefixName, loRange, hiRange, "", IndexType.NameRange);
    }

    /// <summary>
    /// The array length is passed as the element count, so an empty array sends zero values and a
    /// null array throws before the native call.
    /// </summary>
    public IndexSet Add(string indexDecl, int[] numValues, string indexAttr, IndexType indexType) 
    {
      // Variable type equivalent:   int[] = { value1, value2, value3, ..., valueN }.
      int indexNr = Mpllib.ModelAddIndexNumSetEx(_hModel, indexDecl, numValues, numValues.Length, indexAttr, (int)indexType);
      if (indexNr == 0) 
      {
        string msg = string.Format("IndexSet.Add('{0}', numValues{1}{2})", indexDecl, _getIndexAttrArg(indexAttr), _getIndexTypeArg(indexType));
        _model._handleModelAddError(msg);
        return null;
      }
      return new IndexSet(indexNr, _model);
    }

    public IndexSet Add(string indexDecl, int[] numValues, string indexAttr)
    {
        // Numeric array overloads default to IndexType.NumSet.
        return Add(indexDecl, numValues, indexAttr, IndexType.NumSet);
    }

    public IndexSet Add(string indexDecl, int[] numValues, IndexType indexType)
    {
      return Add(indexDecl,  numValues,  "", indexType);
    }

    public IndexSet Add(string indexDecl, int[] numValues)
    {
      return Add(indexDecl,  numValues,  "", IndexType.NumSet);
    }

    /// <summary>
    /// The names are joined into one comma-separated string for a single native call, and the array
    /// length goes along as the element count.
    /// </summary>
    public IndexSet Add(string indexDecl, string[] nameValues, string indexAttr,  IndexType indexType) 
    {
      // Variable type equivalent:   string[] = { value1, value2, value3, ..., valueN }.

      // Build nameValues string...
      StringBuilder sb = new StringBuilder(1000);
      // Marks where the current output line starts, so sb.Length - pos is that line's length so
      // far.
      int pos = 0;
      foreach(string v in nameValues)
      {
        // Names for which Utils reports a delimiter are wrapped in double quotes so they stay one
        // element; other names are appended bare, and each name is followed by a comma.
        if (Utils._containsDelimiter(v))
          sb.Append("\"" + v + "\",");
        else
          sb.Append(v + ",");

        // When the current line passes 50 characters, a newline is added and a new line starts.
        // For example, with six-character names each line grows by 7, reaching 56 after the eighth
        // name, so the break falls there.
        if ( (sb.Length - pos) > _wrapPos )
        {
          sb.Append("\n"); // Break line for indexValues...
          pos = sb.Length;
        }
      }

      // Remove last ',' plus any preceeding return char...
      string sbVal = Utils._removeLastReturnComma(sb);
      {
        // nameValues.Length, not the number of text lines, is sent as the element count; zero back
        // means failure.
        int indexNr = Mpllib.ModelAddIndexNameSetStrEx(_hModel, indexDecl, sbVal, nameValues.Length, indexAttr, (int)indexType);
        if (indexNr == 0) 
        {
          string msg = string.Format("IndexSet.Add('{0}', nameValues{1}{2})", indexDecl, _getIndexAttrArg(indexAttr), _getIndexTypeArg(indexType));
          _model._handleModelAddError(msg);
          return null;
        }
        return new IndexSet(indexNr, _model);
      }
    }

    public IndexSet Add(string indexDecl, string[] nameValues, string indexAttr)
    {
        // Name array overloads default to IndexType.NameSet.
        return Add(indexDecl, nameValues, indexAttr, IndexType.NameSet);
    }

    public IndexSet Add(string indexDecl, string[] nameValues, IndexType indexType)
    {
      return Add(indexDecl,  nameValues,  "", indexType);
    }

    public IndexSet Add(string indexDecl, string[] nameValues)
    {
      return Add(indexDecl,  nameValues,  "", IndexType.NameSet);
    }

    public IndexSet Add(string indexDecl, IEnumerable elementList, string indexAttr, IndexType indexType) 
    {
      // Utils renders the collection as a wrapped list, which is enclosed in parentheses and sent
      // as the values string, so it follows the string-values Add and its language branch.
      return Add(indexDecl, "(" + Utils._buildIndexElementListString(elementList, _wrapPos) + ")", indexAttr, indexType);
    }

    public IndexSet Add(string indexDecl, IEnumerable elementList, string indexAttr)
    {
      // Collection overloads of Add default to IndexType.Unknown.
      return Add(indexDecl, elementList, indexAttr, IndexType.Unknown);
    }

    public IndexSet Add(string indexDecl, IEnumerable elementList, IndexType indexType)
    {
      return Add(indexDecl,  elementList,  "", indexType);
    }

    public IndexSet Add(string indexDecl, IEnumerable elementList)
    {
      return Add(indexDecl, elementList, "", IndexType.Unknown);
    }

    public IndexSet Add(string indexName, int aliasNr) 
    {
      // Registers indexName as an alias of the index numbered aliasNr; the nonzero return is used
      // as the new set's index number.
      int alias = Mpllib.ModelAddIndexAlias(_hModel, indexName, aliasNr);
      if (alias == 0) 
      {
        string msg = string.Format("IndexSet.Add('{0}', aliasNr={1})", indexName, aliasNr);
        _model._handleModelAddError(msg);
        return null;
      }
      return new IndexSet(alias, _model);
    }

    // Sets alias for existing index
    public IndexSet Add(string indexName, IndexSet aliasIndex) 
    {
      // Only the existing set's number goes to the library; its Name is read again just for the
      // error message.
      int aliasNr = aliasIndex.IndexNr;
      int alias = Mpllib.ModelAddIndexAlias(_hModel, indexName, aliasNr);
      if (alias == 0) 
      {
        string msg = string.Format("IndexSet.Add('{0}', aliasIndex='{1}')", indexName, aliasIndex.Name);
        _model._handleModelAddError(msg);
        return null;
      }
      return new IndexSet(alias, _model);
    }

    public IndexSet AddAlias(string indexName, int aliasNr)
    {
      return this.Add(indexName, aliasNr); 
    }

    /// <summary>
    /// The aliased index is looked up by name and passed on by its number.
    /// </summary>
    public IndexSet AddAlias(string indexName, string aliasName)
    {
      // Locate yields 0 for an unknown aliasName, and that 0 is passed on as the alias number.
      return this.Add(indexName, this.Locate(aliasName)); 
    }

    public IndexSet AddAlias(string indexName, IndexSet aliasIndex)
    {
      return this.Add(indexName, aliasIndex);
    }

    public IndexSet AddNumRange(string indexDecl, int loRange, int hiRange, string indexAttr,  IndexType indexType)
    {
      // The AddNumRange variants forward their arguments unchanged to the range Add, defaulting to
      // NumRange.
      return Add(indexDecl, loRange, hiRange, indexAttr, indexType);
    }

    public IndexSet AddNumRange(string indexDecl, int loRange, int hiRange, string indexAttr)
    {
      return Add(indexDecl, loRange, hiRange, indexAttr, IndexType.NumRange);
    }

    public IndexSet AddNumRange(string indexDecl, int loRange, int hiRange, IndexType indexType)
    {
      return Add(indexDecl, loRange, hiRange, "", indexType);
    }

    public IndexSet AddNumRange(string indexDecl, int loRange, int hiRange)
    {
        return Add(indexDecl, loRange, hiRange, "", IndexType.NumRange);
    }

    public IndexSet AddNameRange(string indexDecl, string prefixStr, int loRange, int hiRange, string indexAttr,  IndexType indexType)
    {
      // The AddNameRange variants forward to the prefix-range Add, defaulting to NameRange.
      return Add(indexDecl, prefixStr, loRange, hiRange, indexAttr, indexType);
    }

    public IndexSet AddNameRange(string indexDecl, string prefixStr, int loRange, int hiRange, string indexAttr)
    {
      return Add(indexDecl, prefixStr, loRange, hiRange, indexAttr, IndexType.NameRange);
    }

    public IndexSet AddNameRange(string indexDecl, string prefixStr, int loRange, int hiRange, IndexType indexType)
    {
      return Add(indexDecl,  prefixStr, loRange, hiRange, "", indexType);
    }

    public IndexSet AddNameRange(string indexDecl, string prefixStr, int loRange, int hiRange)
    {
      return Add(indexDecl,  prefixStr, loRange, hiRange, "", IndexType.NameRange);
    }

    public IndexSet AddNumSet(string indexDecl, int[] numValues,  string indexAttr, IndexType indexType) 
    {
      // Numeric array variants forward to the int[] Add, defaulting to NumSet.
      return Add(indexDecl, numValues, indexAttr,  indexType);
    }

    public IndexSet AddNumSet(string indexDecl, int[] numValues,  string indexAttr) 
    {
      return Add(indexDecl, numValues, indexAttr,  IndexType.NumSet);
    }

    public IndexSet AddNumSet(string indexDecl, int[] numValues, IndexType indexType)
    {
      return Add(indexDecl,  numValues, "", indexType);
    }

    public IndexSet AddNumSet(string indexDecl, int[] numValues)
    {
      return Add(indexDecl,  numValues, "", IndexType.NumSet);
    }

    public IndexSet AddNumSet(string indexDecl, string numString, string indexAttr,  IndexType indexType) 
    {
      // A string of numbers goes through the string-values Add, with the same language branch as
      // any values string.
      return Add(indexDecl, numString, indexAttr, indexType);
    }

    public IndexSet AddNumSet(string indexDecl, string numString, string indexAttr) 
    {
      return Add(indexDecl, numString, indexAttr, IndexType.NumSet);
    }

    public IndexSet AddNumSet(string indexDecl, string numString, IndexType indexType)
    {
      return Add(indexDecl,  numString, "", indexType);
    }

    public IndexSet AddNumSet(string indexDecl, string numString)
    {
      return Add(indexDecl,  numString,  "", IndexType.NumSet);
    }

    /// <summary>
    /// Unlike the other AddNumSet overloads, the collection variants default to IndexType.Unknown
    /// instead of NumSet.
    /// </summary>
    public IndexSet AddNumSet(string indexDecl, IEnumerable elementList,  string indexAttr, IndexType indexType)
    {
      return Add(indexDecl, "(" + Utils._buildIndexElementListString(elementList, _wrapPos) + ")", indexAttr, indexType);
    }

    public IndexSet AddNumSet(string indexDecl, IEnumerable elementList, string indexAttr)
    {
        return AddNumSet(indexDecl, elementList, indexAttr, IndexType.Unknown);
    }

    public IndexSet AddNumSet(string indexDecl, IEnumerable elementList, IndexType indexType)
    {
        return AddNumSet(indexDecl,  elementList,  "", indexType);
    }

    public IndexSet AddNumSet(string indexDecl, IEnumerable elementList)     
    {
        return AddNumSet(indexDecl, elementList, "", IndexType.Unknown);
    }

    public IndexSet AddNameSet(string indexDecl, string[] nameValues, string indexAttr, IndexType indexType) 
    {
      // Name array variants forward to the string[] Add, which does the quoting and line wrapping.
      return Add(indexDecl, nameValues, indexAttr, indexType);
    }

    public IndexSet AddNameSet(string indexDecl, string[] nameValues, string indexAttr)
    {
        return Add(indexDecl, nameValues, indexAttr, IndexType.NameSet);
    }

    public IndexSet AddNameSet(string indexDecl, string[] nameValues, IndexType indexType) 
    {
      return Add(indexDecl, nameValues, "", indexType);
    }

    public IndexSet AddNameSet(string indexDecl, string[] nameValues)  
    {
      return Add(indexDecl, nameValues, "", IndexType.NameSet);
    }

    public IndexSet AddNameSet(string indexDecl, string nameString, string indexAttr,  IndexType indexType)
    {
      // A ready-made names string goes through the string-values Add, defaulting to NameSet.
      return Add(indexDecl, nameString, indexAttr, indexType);
    }

    public IndexSet AddNameSet(string indexDecl, string nameString, string indexAttr) 
    {
      return Add(indexDecl, nameString, indexAttr, IndexType.NameSet);
    }

    public IndexSet AddNameSet(string indexDecl, string nameString, IndexType indexType)
    {
      return Add(indexDecl,  nameString, "", indexType);
    }

    public IndexSet AddNameSet(string indexDecl, string nameString)
    {
      return Add(indexDecl,  nameString,  "", IndexType.NameSet);
    }

    public IndexSet AddNameSet(string indexDecl, IEnumerable nameList,  string indexAttr,  IndexType indexType) 
    {
      // Name collections are wrapped in parentheses like numeric ones, but here the default type
      // is NameSet.
      return Add(indexDecl, "(" + Utils._buildIndexElementListString(nameList, _wrapPos) + ")", indexAttr, indexType);
    }

    public IndexSet AddNameSet(string indexDecl, IEnumerable nameList,  string indexAttr)
    {
        return this.AddNameSet(indexDecl, nameList, indexAttr, IndexType.NameSet);
    }

    public IndexSet AddNameSet(string indexDecl, IEnumerable nameList,  IndexType indexType)
    {
        return this.AddNameSet(indexDecl,  nameList,  "", indexType);
    }

    public IndexSet AddNameSet(string indexDecl, IEnumerable nameList)
    {
        return this.AddNameSet(indexDecl,  nameList,  "", IndexType.NameSet);
    }

    /// <summary>
    /// Returns a 1-based number, or 0 when the name is absent. Under MPL, any non-positive native
    /// result becomes 0. Otherwise the list is scanned comparing upper-cased names, so "City" finds
    /// "CITY" and the first of duplicate names wins.
    /// </summary>
    public int Locate(string indexName) 
    {
      int indexNr;
      switch (_lang)
      {
      case LanguageType.MPL: 
        indexNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, indexName, (int)SymbolType.IndexSet);
        if (indexNr <= 0)
          return 0;
        return indexNr;
      default:
        for (int i = 0; i < this.Count; i++) 
        {
          if ( _list[i].Name.ToUpper() == indexName.ToUpper() )
            return (i + 1);
        }
        return 0;
      }
    }

    public IndexSet this[int indexNumber] 
    {
      get 
      {
        // The 1..Count check runs before either branch, so an MPL wrapper is only built for an
        // existing number; under MPL each call returns a new IndexSet object, not a stored one.
        Utils._validateCollectIndexIntRange(indexNumber, "IndexSets", 1, this.Count);
        switch (_lang){
        case LanguageType.MPL: 
          return new IndexSet(indexNumber, _model);
        default: 
          return _list[indexNumber-1];
        }
      }
    }

    public IndexSet this[string indexName] 
    {
      get 
      {
        switch (_lang){
        case LanguageType.MPL: 
          // Under MPL, an unknown name gives a non-positive number and the validator is told the
          // lookup failed; other languages return null for an unknown name without calling it.
          int indexNr = Mpllib.ModelGetTypeNrBySymbolNameType(_hModel, indexName, (int)SymbolType.IndexSet); 
          Utils._validateCollectIndexStrName(indexName,  "IndexSets", "index",  (indexNr > 0));
          return new IndexSet(indexNr, _model);
        default: 
          for (int i = 0; i < this.Count; i++) 
          {
            if ( _list[i].Name.ToUpper() == indexName.ToUpper() )
              return _list[i];
          }
          return null;
        }
      }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      switch (_lang) {
      case LanguageType.MPL:
        // Count is re-read at each loop test, which under MPL is a native call, and each item is a
        // new wrapper numbered from 1 to Count.
        for (int i = 0; i < this.Count; i++) {
          yield return new IndexSet(i+1, _model); 
        }
        break;
      default:
        for (int i = 0; i < this.Count; i++) {
          yield return _list[i]; 
        }
        break;
      }
    }

    public override string ToString() 
    {
      if (Count == 0)
        return "No Index Sets defined";

      StringBuilder buf = new StringBuilder();
      foreach (IndexSet item in this)
      {
        // Each line pads the declaration to 40 characters and then adds two spaces and the type in
        // angle brackets, for example "city", 36 spaces, "  <NameSet>"; longer declarations are
        // not cut.
        buf.Append(item.Declaration.PadRight(40) + "  <" + item.Type.ToString() + ">\r\n");
      }
      // Every line ends with \r\n, so dropping the final two characters removes only the last line
      // break.
      return buf.ToString(0, buf.Length - 2);
    }
  }

  /// <summary>IndexSubscript class. Get the index subscript name and value info.</summary>
  public class IndexSubscript
  {
    private int _dimNr;
    private int _elementNr;
    private int _parentNr;
    private Model _model;
    private IntPtr _hModel;
    private int _indexNr;

    /// <summary>
    /// A subscript is identified by its 1-based dimension, the element within the parent index, and
    /// the parent index number.
    /// </summary>
    public IndexSubscript(int dimNr, int elementNr, int parentNr, Model model) 
    {
      _dimNr   = dimNr;
      _elementNr = elementNr;
      _parentNr = parentNr;
      _model = model;
      _hModel = model.hModel;
      // The index behind this dimension is looked up once and cached; every other property queries
      // the native library on each read.
      _indexNr   = Mpllib.IndexDomainGetIndexNr(_hModel, _parentNr, _dimNr);
    }

    /// <summary>Gets the element count for the Index.</summary>
    public int Count {  get { return Mpllib.IndexGetElementCount(_hModel, _indexNr); }  }

    /// <summary>Gets the Index declaration.</summary>
    public string Declaration { get { return Mpllib.IndexGetDeclaration(_hModel, _indexNr); } }

    /// <summary>Gets the dimension number of the subscript.</summary>
    public int DimNr {  get { return _dimNr; } }

    /// <summary>Gets the Index subscript count.</summary>
    public int DomainCount {  get { return Mpllib.IndexDomainGetCount(_hModel, _indexNr); } }

    /// <summary>Gets the element number.</summary>
    public int ElementNr {  get { return _elementNr; } }

    /// <summary>Gets the Index number.</summary>
    public int IndexNr {  get { return _indexNr; } }

    /// <summary>Gets the IndexSet associated with this subscript.</summary>
    public IndexSet IndexSet {  get { return new IndexSet(_indexNr, _model); } }

    /// <summary>Gets the Index name.</summary>
    public string Name {  get { return Mpllib.IndexGetName(_hModel, _indexNr); } }

    /// <summary>Gets the parent index number.</summary>
    public int ParentNr {  get { return _parentNr; } }

    /// <summary>Gets the Index type.</summary>
    public IndexType Type {  get { return (IndexType)Mpllib.IndexGetType(_hModel, _indexNr); } }

    /// <summary>Gets the Index subscript integer value.</summary>
    public int Value {  get { return Mpllib.IndexSubscrNrGetValue(_hModel, _parentNr, _elementNr, _dimNr); } }

    /// <summary>Gets the Index subscript symbol name value.</summary>
    public string ValueStr 
    {  
      get 
      { 
        // A 1000-character buffer is handed to the native library along with its capacity, and the
        // text written into it is returned.
        StringBuilder buf = new StringBuilder(1000);
        Mpllib.IndexSubscrNrGetValueStrBuf(_hModel, _parentNr, _elementNr, _dimNr, buf, buf.Capacity);
        return buf.ToString(); 
      } 
    }

    public override string ToString()
    {
      // The name comes from a freshly built IndexSet for this dimension's index, giving text such
      // as "city = c1".
      return this.IndexSet.Name + " = " + this.ValueStr;
    }
  }

  /// <summary>IndexSubscripts Collection.</summary>
  public class IndexSubscripts : IEnumerable
  {
    private int _elementNr;
    private int _indexNr;
    private Model _model;
    private IntPtr _hModel;
    private string _indexName;
    private string _collectName;

    /// <summary>IndexSubscripts Constructor.</summary>
    public IndexSubscripts(int elementNr, int indexNr, Model model)
    {
      _elementNr = elementNr;
      _indexNr    = indexNr;
      _model = model;
      _hModel = model.hModel;
      // The index name is fetched once to build the collection label, so index "route" gives
      // "'route' indexset Element.Subscripts", which is used in range and name errors.
      _indexName = Mpllib.IndexGetName(_hModel, _indexNr);
      _collectName = string.Format("'{0}' indexset Element.Subscripts", _indexName);
    }

    /// <summary>Get IndexSubscript Count.</summary>
    public int Count { get { return Mpllib.IndexDomainGetCount(_hModel, _indexNr); }  }

    /// <summary>Locates the subscript number of an Index subscript by name.</summary>
    /// <param name="subscrName">Index subscript name.</param>
    /// <returns>Index subscript number.</returns>
    public int Locate(string subscrName) 
    {
     int subscrNr = Mpllib.IndexDomainLocateName(_hModel, _indexNr, subscrName);
      // Non-positive native results become 0, so 0 means not found and found subscripts are
      // 1-based dimension numbers.
      if (subscrNr <= 0)
        return 0;
      return subscrNr;
    }

    /// <summary>Get IndexSubscript by number.</summary>
    /// <param name="subscrNumber">IndexSubscript number.</param>
    /// <returns>IndexSubscript object.</returns>
    public IndexSubscript this[int subscrNumber]
    {
       get 
       {
          Utils._validateCollectIndexIntRange(subscrNumber,  _collectName, 1, this.Count);
          // The subscript number becomes the dimension number, and this collection's index becomes
          // the parent of the new IndexSubscript.
          return new IndexSubscript(subscrNumber, _elementNr, _indexNr, _model);
       }
    }

    /// <summary>Get IndexSubscript by name.</summary>
    /// <param name="subscrName">IndexSubscript name.</param>
    /// <returns>IndexSubscript object.</returns>
    public IndexSubscript this[string subscrName]
    {
       get 
       {
         int subscrNr = Mpllib.IndexDomainLocateName(_hModel, _indexNr, subscrName); 
         // Unlike Locate, an unknown name is reported to the validator rather than turned into 0.
         Utils._validateCollectIndexStrName(subscrName, _collectName, "subscript name", (subscrNr > 0));
         return new IndexSubscript(subscrNr, _elementNr, _indexNr, _model);
       }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      for (int i = 0; i < this.Count; i++) 
      {
        // Dimensions run from 1 to Count, matching the numbers the int indexer accepts.
        int dimNr = i + 1;
        yield return new IndexSubscript(dimNr, _elementNr, _indexNr, _model);
      }
    }

    /// <summary>Returns the IndexSubscript name = value assignments, one per line.</summary>
    public override string ToString() 
    {
      if (Count == 0)
        return "No Index Subscripts defined";

      StringBuilder buf = new StringBuilder();
      foreach (IndexSubscript item in this)
      {
        buf.Append(item.ToString() + "\r\n");
      }
      // Each line ends with \r\n, so the final two characters are trimmed to drop only the last
      // break.
      return buf.ToString(0, buf.Length - 2);
    }
  }
}
