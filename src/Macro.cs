/*
 * Wraps a model's macro number and reads the macro's name, element count and value from the native
 * library on every access. Its text form shows the value only when the model's solution is
 * available.
 */
using System;


namespace Zalrivio.OptiMax
{
  /// <summary>Macro class.</summary>
  public class Macro
  {
    private int _macroNr;
    private Model _model;
    private IntPtr _hModel;

    public Macro(int macroNr, Model model)
    {
      _macroNr = macroNr;
      _model = model;
      _hModel = model.hModel;
    }

    public int Count 
    {
      get { return Mpllib.MacroGetElementCount(_hModel, _macroNr); }
    }

    public int MacroNr {  get { return _macroNr; } }

    public string Name 
    {
      get { return Mpllib.MacroGetName(_hModel, _macroNr); }
    }

    public double Value 
    {
      get { return Mpllib.MacroGetValue(_hModel, _macroNr); }
    }

    public override string ToString() 
    {
      if ( _model.Solution.IsAvailable )
        return Name + " = " + Value;
      else 
        return Name;
    }

  }
}
