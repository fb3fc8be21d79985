/*
 * Calls the native GDX library through P/Invoke, keeping one handle that the constructor fills and
 * every method passes on unchanged. Most methods forward their arguments and return the native
 * result code. Those that return text give the library a 256-character StringBuilder and copy it
 * into an out string. GdxDataReadStr manages its own unmanaged key buffers for each record,
 * converts their contents to managed strings, and frees them before it returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Zalrivio.OptiMax
{
  /// <summary>
  /// Thin wrapper over the C functions of the GDX library (gdxdclib), which reads the .gdx
  /// result files that GAMS writes. One object holds one GDX handle.
  /// </summary>
  public class GamsGdx
  {
    /// <summary>
    /// GMS_SSSIZE sets the capacity of every string buffer given to the library, and
    /// GMS_MAX_INDEX_DIM sets how many key buffers each record read supplies.
    /// </summary>
    private const int GMS_SSSIZE = 256;
    private const int GMS_MAX_INDEX_DIM = 20;

    /// <summary>
    /// gdxCreate fills this handle, and every wrapper method passes it to the library.
    /// </summary>
    private IntPtr _hGdx;

    [DllImport("gdxdclib.dll")]
    private static extern int gdxCreate(out IntPtr pgdx, StringBuilder errMsg, int bufSize);
    [DllImport("gdxdclib.dll")]
    private static extern int gdxGetDLLVersion(IntPtr pgdx, StringBuilder version);
    [DllImport("gdxdclib.dll")]
    private static extern int gdxOpenRead(IntPtr pgdx, string filename, out int errNr);
    [DllImport("gdxdclib.dll")]
    private static extern int gdxSystemInfo(IntPtr pgdx, out int symbolCount, out int uelCount);
    [DllImport("gdxdclib.dll")]
    private static extern int gdxSymbolInfo(IntPtr pgdx, int symbolNr, StringBuilder name, out int dimension, out int type);
    [DllImport("gdxdclib.dll")]
    private static extern int gdxSymbolInfoX(IntPtr pgdx, int symbolNr, out int recordCount, out int userInfo, StringBuilder explText);
    [DllImport("gdxdclib.dll")]
    private static extern int gdxDataReadStrStart(IntPtr pgdx, int symbolNr, out int recordCount);
    [DllImport("gdxdclib.dll")]
    private static extern int gdxDataReadStr(IntPtr pgdx, IntPtr[] keyStr, double[] values, ref int dimFirst);
    [DllImport("gdxdclib.dll")]
    private static extern int gdxClose(IntPtr pgdx);

    public GamsGdx()
    {
      StringBuilder errMsg = new StringBuilder(GMS_SSSIZE);
      gdxCreate(out _hGdx, errMsg, errMsg.Capacity);
    }

    public int GdxDllVersion(out string version)
    {
      StringBuilder sb = new StringBuilder(GMS_SSSIZE);
      int result = gdxGetDLLVersion(_hGdx, sb);
      // The native side fills the StringBuilder, and its text is copied into the out string before
      // the result code is returned.
      version = sb.ToString();
      return result;
    }

    public int GdxOpenRead(string filename)
    {
      int errNr;
      // errNr is not passed back; only the function result reaches the caller.
      return gdxOpenRead(_hGdx, filename, out errNr);
    }

    public int GdxSystemInfo(out int symbolCount, out int uelCount)
    {
      return gdxSystemInfo(_hGdx, out symbolCount, out uelCount);
    }

    public int GdxSymbolInfo(int symbolNr, out string symbolName, out int dimension, out int type)
    {
      StringBuilder sb = new StringBuilder(GMS_SSSIZE);
      int result = gdxSymbolInfo(_hGdx, symbolNr, sb, out dimension, out type);
      symbolName = sb.ToString();
      return result;
    }

    public int GdxSymbolInfoX(int symbolNr, out int recordCount, out int userInfo, out string description)
    {
      StringBuilder sb = new StringBuilder(GMS_SSSIZE);
      int result = gdxSymbolInfoX(_hGdx, symbolNr, out recordCount, out userInfo, sb);
      description = sb.ToString();
      return result;
    }

    public int GdxDataReadStrStart(int symbolNr, out int recordCount)
    {
      return gdxDataReadStrStart(_hGdx, symbolNr, out recordCount);
    }

    /// <summary>
    /// Reads the next record: its index texts into keys and its values into values. False when
    /// there are no more records.
    /// </summary>
    public bool GdxDataReadStr(string[] keys, double[] values, ref int dimFirst)
    {
      // Allocates one unmanaged buffer for each possible index position, 20 buffers of 256 bytes
      // each, because the native function writes each key text into memory the caller owns.
      IntPtr[] buffers = new IntPtr[GMS_MAX_INDEX_DIM];
      for (int i = 0; i < buffers.Length; i++)
      {
        buffers[i] = Marshal.AllocHGlobal(GMS_SSSIZE);
        // A zero first byte makes each buffer an empty string, so positions the library does not
        // fill read as empty.
        Marshal.WriteByte(buffers[i], 0);
      }
      try
      {
        // A native result of 0 ends the read, and keys is then left unchanged.
        if (gdxDataReadStr(_hGdx, buffers, values, ref dimFirst) == 0)
          return false;
        // Copies only as many keys as the caller's array holds, up to 20; a keys array of length 3
        // receives the first 3 buffers.
        for (int i = 0; i < keys.Length && i < buffers.Length; i++)
          keys[i] = Marshal.PtrToStringAnsi(buffers[i]);
        return true;
      }
      finally
      {
        // Frees all 20 buffers, whether the read succeeds, returns false or throws.
        foreach (IntPtr buffer in buffers)
          Marshal.FreeHGlobal(buffer);
      }
    }

    public int GdxClose()
    {
      return gdxClose(_hGdx);
    }
  }
}
