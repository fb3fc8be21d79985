/*
 * Maps modeling-language names and file extensions to LanguageType values and back, and keeps a
 * simple list of Language objects. The static lookups are exact, case-sensitive string matches
 * that give Unknown or an empty string for anything unrecognized. Languages adds items in order
 * and finds them by 1-based position or by case-insensitive name.
 */
using System;


namespace Zalrivio.OptiMax
{
  /// <summary>Language class.</summary>
  public class Language
  {
    private LanguageType _type;

    public static LanguageType GetType(string name) 
    {
      // Upper-case names and lower-case extensions are both accepted, so "MPL" and "mpl" map to
      // MPL, but "Mpl" falls through to Unknown.
      switch (name)
      {
      case "MPL":     
      case "mpl":     
        return LanguageType.MPL;
      case "AMPL":    
      case "mod":     
        return LanguageType.AMPL;
      case "GAMS":    
      case "gms":     
        return LanguageType.GAMS;
      }
      return LanguageType.Unknown;
    }

    public static string GetName(LanguageType type) 
    {
      switch (type)
      {
      case LanguageType.MPL:   return "MPL";
      case LanguageType.AMPL:  return "AMPL";
      case LanguageType.GAMS:  return "GAMS";
      }
      return "";
    }

    /// <summary>
    /// Translates an extension to a language name, so "mod" gives "AMPL", and an unknown extension
    /// gives an empty string.
    /// </summary>
    public static string GetName(string ext) 
    {
      switch (ext)
      {
      case "mpl":   return "MPL";
      case "mod":   return "AMPL";
      case "gms":   return "GAMS";
      }
      return "";
    }

    public static string GetExtension(LanguageType type) 
    {
      switch (type)
      {
      case LanguageType.MPL:   return "mpl";
      case LanguageType.AMPL:  return "mod";
      case LanguageType.GAMS:  return "gms";
      }
      return "";
    }

    public static string GetExtension(string name) 
    {
      switch (name)
      {
      case "MPL":   return "mpl";
      case "AMPL":  return "mod";
      case "GAMS":  return "gms";
      }
      return "";
    }

    private string _name = "";
    private string _filename = "";
    private string _pathname = "";

    public Language(string name)
    {
      // The name is kept exactly as given even when it maps to Unknown, whereas the type
      // constructor stores the canonical name, which is empty for Unknown.
      _name = name;
      _type = Language.GetType(name);
    }

    public Language(LanguageType type)
    {
      _type = type;
      _name = Language.GetName(type);
    }

    public string Name {  get { return _name; }  }
    public LanguageType Type {  get { return _type; }  }
    public string Filename {  get { return _filename; }  }
    public string Pathname {  get { return _pathname; }  }
  }

  /// <summary>Language collection.</summary>
  public class Languages : System.Collections.IEnumerable   
  {
    private OptiMax _optimax;
    private System.Collections.Generic.List<Language> _list = new System.Collections.Generic.List<Language>();

    public Languages(OptiMax optimax)
    {
      _optimax = optimax;
    }

    /// <summary>Get Language Count.</summary>
    public int Count { get { return _list.Count; }  }

    /// <summary>Add new Language name to the collection.</summary>
    public Language Add(string name) 
    {
      // Each call appends a new Language, and duplicates are allowed.
      Language item = new Language(name);
      _list.Add(item);
      return item;
    }

    /// <summary>Add new Language type to the collection.</summary>
    public Language Add(LanguageType type) 
    {
      Language item = new Language(type);
      _list.Add(item);
      return item;
    }

    /// <summary>Get Language by number.</summary>
    /// <param name="index">Language number 1..n.</param>
    /// <returns>Language object.</returns>
    public Language this[int index]
    {
       get 
       {
          // Positions are 1-based, so index n reads _list[n-1].
          Utils._validateCollectIndexIntRange(index, "Languages", 1, Count);
          return _list[index-1];
       }
    }

    /// <summary>Get Language by name.</summary>
    /// <param name="name">Language Name.</param>
    /// <returns>Language object.</returns>
    public Language this[string name]
    {
       get 
       {
            // Names are compared upper-cased, so "gams" finds "GAMS"; when no item matches, the
            // validator is called with a failure flag before null is returned.
            for (int i = 0; i < this.Count; i++) 
            {
              if ( _list[i].Name.ToUpper() == name.ToUpper() )
                return _list[i];
            }
            Utils._validateCollectIndexStrName(name, "Languages", "language", false);
            return null;
       }
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      for (int i = 0; i < this.Count; i++) 
      {
        yield return _list[i]; 
      }
    }
  }
}
