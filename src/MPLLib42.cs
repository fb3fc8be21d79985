/*
 * Exposes the exports of mpllib42.dll as static P/Invoke declarations, with a managed wrapper
 * wherever an export returns a C string pointer. Each extern forwards its arguments to the export
 * named by the method or by its EntryPoint, and each wrapper makes one such call and copies the
 * result with Marshal.PtrToStringAnsi. All state sits in the library behind IntPtr handles,
 * starting with the one MPLInitLibrary returns, and a handle must exist before any method that
 * takes it is called. Text comes back as a raw pointer, a wrapped string, a caller-sized
 * StringBuilder, or, for a few names, a marshaled string return.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Zalrivio.OptiMax
	{
	/// <summary>
	/// Every member is static and the class declares no fields, so it is used by name and an
	/// instance would carry nothing. No DllImport here sets CharSet, so every string parameter uses
	/// the default Ansi marshaling: for the length of the call the managed string is converted to a
	/// zero-terminated byte string in the system code page. Passing null sends a null pointer, and
	/// [In] means nothing is copied back.
	/// </summary>
	public class MPLLib
	{
		#region DLL import methods
		/// <summary>
		/// Takes no handle, only the double itself. A bool result is marshaled by default as a
		/// four-byte Win32 BOOL, so any nonzero native value arrives as true and only zero arrives
		/// as false; the same holds for every bool return below.
		/// </summary>
		[DllImport("Mpllib42.dll")]
		public static extern bool MPLValueIsNonzero(double value);

		/// <summary>
		/// Has the same shape as the previous declaration plus a caller-chosen zeroTol. Both
		/// doubles are blittable and go by value in eight bytes each, so no conversion happens on
		/// the way in.
		/// </summary>
		[DllImport("Mpllib42.dll")]
		public static extern bool MPLValueIsNonzeroTol(double value, double zeroTol);

		/// <summary>
		/// Returns the handle that the library-level methods below take as hMpl. This class keeps
		/// no copy of it, so the caller must store the IntPtr, pass it on each call and finally
		/// hand it to MPLFreeLibrary. LicenseStr is copied into a temporary ANSI buffer that lives
		/// only for the duration of this call.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLInitLibrary(IntPtr hInstance, [In] string LicenseStr);

		/// <summary>
		/// The handle goes by value, so the caller's IntPtr variable still holds the old value when
		/// this returns. Clearing that variable, so that no later hMpl call receives it, is left to
		/// the caller.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLFreeLibrary(IntPtr hMpl);

		/// <summary>
		/// Gives the number as a plain Int32; the text forms of the same information come from the
		/// MPLGetVersionStr and MPLGetFullVersionStr groups that follow.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLGetVersionNumber(IntPtr hMpl);

		#region MPLGetVersionStr

		/// <summary>
		/// EntryPoint binds this managed name to the export MPLGetVersionStr, which leaves that
		/// name free for the string wrapper below. Without the split the two would clash, since C#
		/// rejects two methods that differ only in return type. Declared as IntPtr, the result
		/// passes the marshaler untouched: nothing is copied and nothing is freed.
		/// </summary>
		[DllImport("mpllib42.dll", EntryPoint = "MPLGetVersionStr")]
		public static extern IntPtr MPLGetVersionStrIntPtr(IntPtr hMpl);

		/// <summary>
		/// Every ...Str wrapper in this class follows this pattern: one native call, one copy, no
		/// caching. Each call therefore reads whatever text the library holds at that moment, and
		/// two calls can return different strings.
		/// </summary>
		public static String MPLGetVersionStr(IntPtr hMpl)
		{
			// PtrToStringAnsi reads bytes up to the first zero and builds a new managed string
			// from them. A zero pointer comes back as null rather than throwing, so callers of any
			// wrapper here must allow for a null result. The native memory is only read here,
			// never released.
			return Marshal.PtrToStringAnsi(MPLGetVersionStrIntPtr(hMpl));
		}

		/// <summary>
		/// The [Out] StringBuilder makes the marshaler allocate a native buffer of the builder's
		/// current capacity, let the library write into it, then copy the text back up to the first
		/// zero byte. BufLen travels separately and nothing here checks it against that capacity,
		/// so the two must agree: for new StringBuilder(256), pass 256.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLGetVersionStrBuf(IntPtr hMpl, [Out] StringBuilder VersionStr, Int32 BufLen);

		#endregion

		#region MPLGetFullVersionStr

		/// <summary>
		/// Uses the same EntryPoint split as the version group: the raw pointer form carries the
		/// IntPtr suffix, and the export's own name is taken by the wrapper.
		/// </summary>
		[DllImport("mpllib42.dll", EntryPoint = "MPLGetFullVersionStr")]
		public static extern IntPtr MPLGetFullVersionStrIntPtr(IntPtr hMpl);

		public static String MPLGetFullVersionStr(IntPtr hMpl)
		{
			// The pointer is consumed at once and then dropped. Holding the IntPtr from the raw
			// form and reading it later would rely on the library leaving that memory unchanged in
			// between; copying immediately, as this line does, avoids depending on that.
			return Marshal.PtrToStringAnsi(MPLGetFullVersionStrIntPtr(hMpl));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLGetFullVersionStrBuf(IntPtr hMpl, [Out] StringBuilder VersionStr, Int32 BufLen);

		#endregion

		#region MPLGetPlatformStr

		[DllImport("mpllib42.dll", EntryPoint = "MPLGetPlatformStr")]
		public static extern IntPtr MPLGetPlatformStrIntPtr(IntPtr hMpl);

		public static String MPLGetPlatformStr(IntPtr hMpl)
		{
			// On Windows PtrToStringAnsi decodes with the system ANSI code page, and on other
			// platforms as UTF-8, so characters outside that code page cannot pass intact through
			// this or any other text call in the class.
			return Marshal.PtrToStringAnsi(MPLGetPlatformStrIntPtr(hMpl));
		}

		/// <summary>
		/// A null StringBuilder is marshaled as a null pointer, so the builder must be created
		/// before the call. After the call its Length reflects the copied text, not BufLen.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLGetPlatformStrBuf(IntPtr hMpl, [Out] StringBuilder PlatformStr, Int32 BufLen);

		#endregion

		#region MPLGetHomeDir

		/// <summary>
		/// HomeDir, ModelDir and BinDir each repeat the triple of raw pointer, wrapper and buffer
		/// form, and all three are keyed on hMpl alone. A per-model directory comes instead from
		/// MPLModelGetWorkingDir, which takes a model handle.
		/// </summary>
		[DllImport("mpllib42.dll", EntryPoint = "MPLGetHomeDir")]
		public static extern IntPtr MPLGetHomeDirIntPtr(IntPtr hMpl);

		public static String MPLGetHomeDir(IntPtr hMpl)
		{
			return Marshal.PtrToStringAnsi(MPLGetHomeDirIntPtr(hMpl));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLGetHomeDirBuf(IntPtr hMpl, [Out] StringBuilder HomeDir, Int32 BufLen);

		#endregion

		#region MPLGetModelDir

		[DllImport("mpllib42.dll", EntryPoint = "MPLGetModelDir")]
		public static extern IntPtr MPLGetModelDirIntPtr(IntPtr hMpl);

		public static String MPLGetModelDir(IntPtr hMpl)
		{
			return Marshal.PtrToStringAnsi(MPLGetModelDirIntPtr(hMpl));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLGetModelDirBuf(IntPtr hMpl, [Out] StringBuilder ModelDir, Int32 BufLen);

		#endregion

		#region MPLGetBinDir

		[DllImport("mpllib42.dll", EntryPoint = "MPLGetBinDir")]
		public static extern IntPtr MPLGetBinDirIntPtr(IntPtr hMpl);

		public static String MPLGetBinDir(IntPtr hMpl)
		{
			return Marshal.PtrToStringAnsi(MPLGetBinDirIntPtr(hMpl));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLGetBinDirBuf(IntPtr hMpl, [Out] StringBuilder BinDir, Int32 BufLen);

		#endregion

		/// <summary>
		/// ModelName goes in as an ANSI copy. The returned IntPtr is the kind of value the hModel
		/// parameters below take, and nothing in the type tells a model handle from a solver,
		/// option, vector or library handle, so passing the wrong one is not caught before the
		/// native call.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLAddModel(IntPtr hMpl, [In] string ModelName);

		/// <summary>
		/// Count and positional lookup belong together: a loop over model numbers calls
		/// MPLGetModelCount once and MPLGetModel for each number, with the numbering range set by
		/// the library.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLGetModelCount(IntPtr hMpl);

		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLGetModel(IntPtr hMpl, Int32 ModelNr);

		/// <summary>
		/// The by-name alternative to MPLGetModel, with ModelName passed as a temporary ANSI copy;
		/// it returns the same IntPtr kind of model handle.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLGetModelByName(IntPtr hMpl, [In] string ModelName);

		/// <summary>
		/// The solver calls mirror the model calls above: add by name, count, fetch by number or by
		/// name. Each is keyed on hMpl and hands back an IntPtr used as hSolver further down.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLAddSolver(IntPtr hMpl, [In] string SolverName);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLGetSolverCount(IntPtr hMpl);

		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLGetSolver(IntPtr hMpl, Int32 SolverNr);

		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLGetSolverByName(IntPtr hMpl, [In] string SolverName);

		/// <summary>
		/// MPLGetCurrentSolver and MPLSetCurrentSolver read and replace a selection kept behind
		/// hMpl. MPLModelSolve further down takes its own hSolver argument, so a caller may pass
		/// this current handle or any other solver handle there.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLGetCurrentSolver(IntPtr hMpl);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLSetCurrentSolver(IntPtr hMpl, IntPtr hSolver);

		/// <summary>
		/// Returns an Int32 and takes nothing but the library handle; any solvers it finds become
		/// reachable through the count and lookup calls just above.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLScanForSolvers(IntPtr hMpl);

		/// <summary>
		/// Project and init files are exchanged by name only. Each Filename is a temporary ANSI
		/// copy, and each of the four calls reports through a bool.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLReadProjectFile(IntPtr hMpl, [In] string Filename);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLWriteProjectFile(IntPtr hMpl, [In] string Filename);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLReadInitFile(IntPtr hMpl, [In] string Filename);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLWriteInitFile(IntPtr hMpl, [In] string Filename);

		/// <summary>
		/// Options are reached three ways: by position OptionNr, by OptionID, or by OptionName. The
		/// IntPtr results are the hMplOpt handles the option methods further down take, while the
		/// two Nr forms return a position number in place of a handle.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLGetOptionCount(IntPtr hMpl);

		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLGetOption(IntPtr hMpl, Int32 OptionNr);

		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLGetOptionByID(IntPtr hMpl, Int32 OptionID);

		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLGetOptionByName(IntPtr hMpl, [In] string OptionName);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLGetOptionNrByID(IntPtr hMpl, Int32 OptionID);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLGetOptionNrByName(IntPtr hMpl, [In] string OptionName);

		/// <summary>
		/// The OptionName forms here and just below work on the library handle directly and skip
		/// fetching an option handle; the value arrives as a plain double.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern double MPLOptionNameGetValue(IntPtr hMpl, [In] string OptionName);

		#region MPLOptionNameGetValueStr

		[DllImport("mpllib42.dll", EntryPoint = "MPLOptionNameGetValueStr")]
		public static extern IntPtr MPLOptionNameGetValueStrIntPtr(IntPtr hMpl, [In] string OptionName);

		public static String MPLOptionNameGetValueStr(IntPtr hMpl, String OptionName)
		{
			return Marshal.PtrToStringAnsi(MPLOptionNameGetValueStrIntPtr(hMpl, OptionName));
		}

		/// <summary>
		/// The option name goes in as an [In] ANSI copy and the result comes back through the [Out]
		/// StringBuilder in the same call; the marshaler builds a separate native buffer for each.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLOptionNameGetValueStrBuf(IntPtr hMpl, [In] string OptionName, [Out] StringBuilder ValueStr, Int32 BufLen);

		#endregion

		/// <summary>
		/// Two setters by name: one takes the value as a double, the other as text. The matching
		/// pair for handles is MPLOptionSetValue and MPLOptionSetValueStr, and MPLOptionGetType
		/// with the three MPLOptionIsType checks report which kind an option is.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLOptionNameSetValue(IntPtr hMpl, [In] string OptionName, double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLOptionNameSetValueStr(IntPtr hMpl, [In] string OptionName, [In] string ValueStr);

		/// <summary>
		/// The methods from here to MPLOptionIsChanged take hMplOpt, an IntPtr from MPLGetOption,
		/// MPLGetOptionByID or MPLGetOptionByName, rather than the library handle.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLOptionGetType(IntPtr hMplOpt);

		/// <summary>
		/// This class declares no constants for the codes MPLOptionGetType returns, so these three
		/// bool checks are the only named way here to test for integer, real or string.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLOptionIsTypeInteger(IntPtr hMplOpt);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLOptionIsTypeReal(IntPtr hMplOpt);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLOptionIsTypeString(IntPtr hMplOpt);

		#region MPLOptionGetName

		[DllImport("mpllib42.dll", EntryPoint = "MPLOptionGetName")]
		public static extern IntPtr MPLOptionGetNameIntPtr(IntPtr hMplOpt);

		public static String MPLOptionGetName(IntPtr hMplOpt)
		{
			return Marshal.PtrToStringAnsi(MPLOptionGetNameIntPtr(hMplOpt));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLOptionGetNameBuf(IntPtr hMplOpt, [Out] StringBuilder OptionName, Int32 BufLen);

		#endregion

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLOptionGetID(IntPtr hMplOpt);

		/// <summary>
		/// Numeric read and write on one option handle; each value crosses the boundary as an
		/// eight-byte double, including for options reported as integer.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern double MPLOptionGetValue(IntPtr hMplOpt);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLOptionSetValue(IntPtr hMplOpt, double Value);

		#region MPLOptionGetValueStr

		[DllImport("mpllib42.dll", EntryPoint = "MPLOptionGetValueStr")]
		public static extern IntPtr MPLOptionGetValueStrIntPtr(IntPtr hMplOpt);

		public static String MPLOptionGetValueStr(IntPtr hMplOpt)
		{
			return Marshal.PtrToStringAnsi(MPLOptionGetValueStrIntPtr(hMplOpt));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLOptionGetValueStrBuf(IntPtr hMplOpt, [Out] StringBuilder ValueStr, Int32 BufLen);

		#endregion

		/// <summary>
		/// Text setter for an option handle; ValueStr is copied to ANSI for the call and nothing is
		/// copied back.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLOptionSetValueStr(IntPtr hMplOpt, [In] string ValueStr);

		/// <summary>
		/// Takes no value argument. The default the option will hold can be read beforehand with
		/// MPLOptionGetDefaultValue or MPLOptionGetDefaultValueStr.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLOptionSetValueToDefault(IntPtr hMplOpt);

		[DllImport("mpllib42.dll")]
		public static extern double MPLOptionGetDefaultValue(IntPtr hMplOpt);

		#region MPLOptionGetDefaultValueStr

		[DllImport("mpllib42.dll", EntryPoint = "MPLOptionGetDefaultValueStr")]
		public static extern IntPtr MPLOptionGetDefaultValueStrIntPtr(IntPtr hMplOpt);

		public static String MPLOptionGetDefaultValueStr(IntPtr hMplOpt)
		{
			return Marshal.PtrToStringAnsi(MPLOptionGetDefaultValueStrIntPtr(hMplOpt));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLOptionGetDefaultValueStrBuf(IntPtr hMplOpt, [Out] StringBuilder ValueStr, Int32 BufLen);

		#endregion

		/// <summary>
		/// Maximum, minimum and the changed flag are read-only here: the class declares no setters
		/// for the bounds, and MPLOptionIsChanged returns a bool per option handle.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern double MPLOptionGetMaxValue(IntPtr hMplOpt);

		[DllImport("mpllib42.dll")]
		public static extern double MPLOptionGetMinValue(IntPtr hMplOpt);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLOptionIsChanged(IntPtr hMplOpt);

		/// <summary>
		/// Returns an Int32 for a solver handle; the solver text queries follow in the same raw
		/// pointer, wrapper and buffer triple as the library text queries above.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolverGetNr(IntPtr hSolver);

		#region MPLSolverGetName

		[DllImport("mpllib42.dll", EntryPoint = "MPLSolverGetName")]
		public static extern IntPtr MPLSolverGetNameIntPtr(IntPtr hSolver);

		public static String MPLSolverGetName(IntPtr hSolver)
		{
			return Marshal.PtrToStringAnsi(MPLSolverGetNameIntPtr(hSolver));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolverGetNameBuf(IntPtr hSolver, [Out] StringBuilder SolverName, Int32 BufLen);

		#endregion

		#region MPLSolverGetFilename

		[DllImport("mpllib42.dll", EntryPoint = "MPLSolverGetFilename")]
		public static extern IntPtr MPLSolverGetFilenameIntPtr(IntPtr hSolver);

		public static String MPLSolverGetFilename(IntPtr hSolver)
		{
			return Marshal.PtrToStringAnsi(MPLSolverGetFilenameIntPtr(hSolver));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolverGetFilenameBuf(IntPtr hSolver, [Out] StringBuilder Filename, Int32 BufLen);

		#endregion

		#region MPLSolverGetPathname

		[DllImport("mpllib42.dll", EntryPoint = "MPLSolverGetPathname")]
		public static extern IntPtr MPLSolverGetPathnameIntPtr(IntPtr hSolver);

		/// <summary>
		/// Like the other path wrappers, the result is built from ANSI bytes, so a path with
		/// characters outside the system code page does not come back intact on Windows.
		/// </summary>
		public static String MPLSolverGetPathname(IntPtr hSolver)
		{
			return Marshal.PtrToStringAnsi(MPLSolverGetPathnameIntPtr(hSolver));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolverGetPathnameBuf(IntPtr hSolver, [Out] StringBuilder Pathname, Int32 BufLen);

		#endregion

		#region MPLSolverGetVersionStr

		[DllImport("mpllib42.dll", EntryPoint = "MPLSolverGetVersionStr")]
		public static extern IntPtr MPLSolverGetVersionStrIntPtr(IntPtr hSolver);

		public static String MPLSolverGetVersionStr(IntPtr hSolver)
		{
			return Marshal.PtrToStringAnsi(MPLSolverGetVersionStrIntPtr(hSolver));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolverGetVersionStrBuf(IntPtr hSolver, [Out] StringBuilder VersionStr, Int32 BufLen);

		#endregion

		/// <summary>
		/// Solver options repeat the library option lookups by position, ID and name, but keyed on
		/// hSolver; their IntPtr results are the hSolvOpt handles taken further down.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolverGetOptionCount(IntPtr hSolver);

		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLSolverGetOption(IntPtr hSolver, Int32 OptionNr);

		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLSolverGetOptionByID(IntPtr hSolver, Int32 OptionID);

		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLSolverGetOptionByName(IntPtr hSolver, [In] string OptionName);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolverGetOptionNrByID(IntPtr hSolver, Int32 OptionID);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolverGetOptionNrByName(IntPtr hSolver, [In] string OptionName);

		/// <summary>
		/// A by-name shortcut on the solver handle that skips the option handle; it pairs with
		/// MPLSolverOptionNameSetValue just below, both using doubles.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern double MPLSolverOptionNameGetValue(IntPtr hSolver, [In] string OptionName);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLSolverOptionNameSetValue(IntPtr hSolver, [In] string OptionName, double Value);

		/// <summary>
		/// Solver option handles have integer and real type checks and numeric getters and setters
		/// only; unlike the library options above, this class declares no text form of their
		/// values.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolverOptionGetType(IntPtr hSolvOpt);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLSolverOptionIsTypeInteger(IntPtr hSolvOpt);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLSolverOptionIsTypeReal(IntPtr hSolvOpt);

		#region MPLSolverOptionGetName

		[DllImport("mpllib42.dll", EntryPoint = "MPLSolverOptionGetName")]
		public static extern IntPtr MPLSolverOptionGetNameIntPtr(IntPtr hSolvOpt);

		public static String MPLSolverOptionGetName(IntPtr hSolvOpt)
		{
			return Marshal.PtrToStringAnsi(MPLSolverOptionGetNameIntPtr(hSolvOpt));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolverOptionGetNameBuf(IntPtr hSolvOpt, [Out] StringBuilder OptionName, Int32 BufLen);

		#endregion

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolverOptionGetID(IntPtr hSolvOpt);

		/// <summary>
		/// Returns a second Int32 beside MPLSolverOptionGetID; both identify the same option handle
		/// and are read separately.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolverOptionGetParamID(IntPtr hSolvOpt);

		[DllImport("mpllib42.dll")]
		public static extern double MPLSolverOptionGetValue(IntPtr hSolvOpt);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLSolverOptionSetValue(IntPtr hSolvOpt, double Value);

		/// <summary>
		/// Resets one solver option without a value argument; MPLSolverOptionGetDefaultValue reads
		/// the value it will take, and MPLSolverOptionIsChanged reports the flag afterwards.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLSolverOptionSetValueToDefault(IntPtr hSolvOpt);

		[DllImport("mpllib42.dll")]
		public static extern double MPLSolverOptionGetDefaultValue(IntPtr hSolvOpt);

		[DllImport("mpllib42.dll")]
		public static extern double MPLSolverOptionGetMinValue(IntPtr hSolvOpt);

		[DllImport("mpllib42.dll")]
		public static extern double MPLSolverOptionGetMaxValue(IntPtr hSolvOpt);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLSolverOptionIsChanged(IntPtr hSolvOpt);

		/// <summary>
		/// Status window settings are all keyed on the library handle, not on a model. Each bool
		/// flag argument is marshaled by default as a four-byte BOOL, 1 for true and 0 for false.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLStatusWindowIsAutomatic(IntPtr hMpl);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLStatusWindowSetAutomatic(IntPtr hMpl, bool AutomaticFlag);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLStatusWindowIsVisible(IntPtr hMpl);

		/// <summary>
		/// Both visibility setters take TitleStr as an ANSI copy beside the flag, and a null title
		/// reaches the library as a null pointer; they differ only in the export they call.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLStatusWindowSetVisible(IntPtr hMpl, bool VisibleFlag, [In] string TitleStr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLStatusWindowSetVisibleAuto(IntPtr hMpl, bool VisibleFlag, [In] string TitleStr);

		#region MPLStatusWindowGetTitle

		[DllImport("mpllib42.dll", EntryPoint = "MPLStatusWindowGetTitle")]
		public static extern IntPtr MPLStatusWindowGetTitleIntPtr(IntPtr hMpl);

		public static String MPLStatusWindowGetTitle(IntPtr hMpl)
		{
			return Marshal.PtrToStringAnsi(MPLStatusWindowGetTitleIntPtr(hMpl));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLStatusWindowGetTitleBuf(IntPtr hMpl, [Out] StringBuilder TitleStr, Int32 BufLen);

		#endregion

		[DllImport("mpllib42.dll")]
		public static extern bool MPLStatusWindowSetTitle(IntPtr hMpl, [In] string TitleStr);

		/// <summary>
		/// The OK button and beep flags each have a getter and a setter on hMpl, with the flag
		/// value carried as a four-byte BOOL in both directions.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLStatusWindowIsOKButton(IntPtr hMpl);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLStatusWindowSetOKButton(IntPtr hMpl, bool OKButtonFlag);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLStatusWindowIsBeep(IntPtr hMpl);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLStatusWindowSetBeep(IntPtr hMpl, bool BeepFlag);

		#region MPLModelGetWorkingDir

		/// <summary>
		/// Working directory, file name and path name are kept per model handle, unlike the
		/// library-wide directories reached through hMpl above.
		/// </summary>
		[DllImport("mpllib42.dll", EntryPoint = "MPLModelGetWorkingDir")]
		public static extern IntPtr MPLModelGetWorkingDirIntPtr(IntPtr hModel);

		public static String MPLModelGetWorkingDir(IntPtr hModel)
		{
			return Marshal.PtrToStringAnsi(MPLModelGetWorkingDirIntPtr(hModel));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetWorkingDirBuf(IntPtr hModel, [Out] StringBuilder WorkDir, Int32 BufLen);

		#endregion

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetWorkingDir(IntPtr hModel, [In] string WorkDir);

		#region MPLModelGetFilename

		[DllImport("mpllib42.dll", EntryPoint = "MPLModelGetFilename")]
		public static extern IntPtr MPLModelGetFilenameIntPtr(IntPtr hModel);

		public static String MPLModelGetFilename(IntPtr hModel)
		{
			return Marshal.PtrToStringAnsi(MPLModelGetFilenameIntPtr(hModel));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetFilenameBuf(IntPtr hModel, [Out] StringBuilder Filename, Int32 BufLen);

		#endregion

		/// <summary>
		/// Unlike most setters in this class, which return bool, this one returns an Int32, so a
		/// caller testing its result must compare numbers rather than read a flag.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelSetFilename(IntPtr hModel, [In] string Filename);

		#region MPLModelGetPathname

		[DllImport("mpllib42.dll", EntryPoint = "MPLModelGetPathname")]
		public static extern IntPtr MPLModelGetPathnameIntPtr(IntPtr hModel);

		public static String MPLModelGetPathname(IntPtr hModel)
		{
			return Marshal.PtrToStringAnsi(MPLModelGetPathnameIntPtr(hModel));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetPathnameBuf(IntPtr hModel, [Out] StringBuilder Pathname, Int32 BufLen);

		#endregion

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetPathname(IntPtr hModel, [In] string Pathname);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetSymbolCount(IntPtr hModel);

		/// <summary>
		/// SymbolType is a raw Int32 code, and this class declares no named constants for it, so
		/// the same codes must be used across these lookups, MPLSymbolTypeLocateName and
		/// MPLSymbolGetNextSymbol.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetSymbolTypeCount(IntPtr hModel, Int32 SymbolType);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetSymbolByName(IntPtr hModel, [In] string SymbolName);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetSymbolByNameType(IntPtr hModel, [In] string SymbolName, Int32 SymbolType);

		/// <summary>
		/// TypeNr comes before SymbolType here, while MPLSymbolGetNextSymbol puts SymbolType first;
		/// both are Int32, so swapped arguments are not caught before they reach the library.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetSymbolByTypeNr(IntPtr hModel, Int32 TypeNr, Int32 SymbolType);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetTableNrBySymbolNameType(IntPtr hModel, [In] string SymbolName, Int32 SymbolType);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelLocateSymbolNameType(IntPtr hModel, [In] string SymbolName, Int32 SymbolType);

		#region MPLModelGetName

		[DllImport("mpllib42.dll", EntryPoint = "MPLModelGetName")]
		public static extern IntPtr MPLModelGetNameIntPtr(IntPtr hModel);

		public static String MPLModelGetName(IntPtr hModel)
		{
			return Marshal.PtrToStringAnsi(MPLModelGetNameIntPtr(hModel));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetNameBuf(IntPtr hModel, [Out] StringBuilder ModelName, Int32 BufLen);

		#endregion

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetName(IntPtr hModel, [In] string ModelNameStr);

		#region MPLModelGetTitle

		[DllImport("mpllib42.dll", EntryPoint = "MPLModelGetTitle")]
		public static extern IntPtr MPLModelGetTitleIntPtr(IntPtr hModel);

		public static String MPLModelGetTitle(IntPtr hModel)
		{
			return Marshal.PtrToStringAnsi(MPLModelGetTitleIntPtr(hModel));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetTitleBuf(IntPtr hModel, [Out] StringBuilder TitleStr, Int32 BufLen);

		#endregion

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetTitle(IntPtr hModel, [In] string TitleStr);

		/// <summary>
		/// Takes only the model handle, so it can be issued with nothing but the IntPtr a running
		/// MPLModelSolve was given.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelCancelAsap(IntPtr hModel);

		/// <summary>
		/// Both take only the model handle and return bool; afterwards the model handle is still an
		/// IntPtr in the caller's hands, since nothing here clears it.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelClearModel(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelReleaseAllMemory(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetDefineStrings(IntPtr hModel, [In] string DefineStr);

		/// <summary>
		/// CheckSyntax, ReadFile, ReadModel and the two Parse calls all return Int32. Failure
		/// detail is read afterwards through the MPLModelGetError methods further down, which take
		/// only the model handle and so report what the model holds after the last call.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelCheckSyntax(IntPtr hModel, [In] string FilenameStr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelReadFile(IntPtr hModel, [In] string FilenameStr);

		/// <summary>
		/// Besides the file name it takes two Int32 line arguments and two ANSI strings; either
		/// string may be null, which reaches the library as a null pointer.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelReadFilePart(IntPtr hModel, [In] string FilenameStr, Int32 StartLineNr, Int32 EndLineCount, [In] string StartLineStr, [In] string EndLineStr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelReadModel(IntPtr hModel, [In] string FilenameStr);

		/// <summary>
		/// SourceStr carries model text itself, not a file name, and is converted to ANSI for the
		/// call, so characters outside the system code page do not survive the conversion.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelParse(IntPtr hModel, [In] string SourceStr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelParseModel(IntPtr hModel, [In] string SourceStr);

		/// <summary>
		/// hModel and hSolver are both IntPtr, so swapping them is not caught by the type system.
		/// The Int32 result can be read again later through MPLModelGetLastResult, and the
		/// MPLSolution methods further down read what the solve left in the model.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelSolve(IntPtr hModel, IntPtr hSolver);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetLastResult(IntPtr hModel);

		/// <summary>
		/// Writes an Int32 that MPLModelGetLastResult then returns, so the two act as a stored
		/// value on the model handle.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetLastResult(IntPtr hModel, Int32 result);

		#region MPLModelGetResultString

		[DllImport("mpllib42.dll", EntryPoint = "MPLModelGetResultString")]
		public static extern IntPtr MPLModelGetResultStringIntPtr(IntPtr hModel);

		public static string MPLModelGetResultString(IntPtr hModel)
		{
			return Marshal.PtrToStringAnsi(MPLModelGetResultStringIntPtr(hModel));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetResultStringBuf(IntPtr hModel, [Out] StringBuilder ResultStr, Int32 BufLen);

		#endregion

		/// <summary>
		/// Sets the text that MPLModelGetResultString reads back; ResultStr is an ANSI copy for the
		/// duration of the call.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetResultString(IntPtr hModel, [In] string ResultStr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelIsBeepAfterSolve(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetBeepAfterSolve(IntPtr hModel, bool BeepFlag);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelWriteMpsFile(IntPtr hModel, [In] string FilenameStr);

		/// <summary>
		/// Each writer takes an output file name as ANSI. This one also takes an Int32 file type
		/// code, for which this class declares no named values.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelWriteInputFile(IntPtr hModel, [In] string FilenameStr, Int32 IntputFileType);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelWriteSolutionFile(IntPtr hModel, [In] string FilenameStr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelWriteMappingFile(IntPtr hModel, [In] string FilenameStr);

		/// <summary>
		/// Index sets can be declared from text, as a numeric range, as a prefixed name range, from
		/// an Int32 array or from a string of names. Each returns an Int32, and the Ex forms add an
		/// attribute string and an Int32 index type.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddIndexSet(IntPtr hModel, [In] string IndexDecl, [In] string IndexExpr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddIndexNumRange(IntPtr hModel, [In] string IndexName, Int32 LoRange, Int32 HiRange);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddIndexNameRange(IntPtr hModel, [In] string IndexName, [In] string PrefixStr, Int32 LoRange, Int32 HiRange);

		/// <summary>
		/// NumValues is a blittable Int32 array, so the marshaler pins it and passes a pointer to
		/// its first element without copying. The library learns the length only from Count, so
		/// Count must not exceed NumValues.Length: for new int[] { 2, 4, 6 } pass 3.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddIndexNumSet(IntPtr hModel, [In] string IndexName, [In] Int32[] NumValues, Int32 Count);

		/// <summary>
		/// All names travel in the single NameValues string beside an Int32 Count; how the names
		/// are separated inside that string is read by the library, not checked here.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddIndexNameSetStr(IntPtr hModel, [In] string IndexName, [In] string NameValues, Int32 Count);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddIndexAlias(IntPtr hModel, [In] string IndexName, Int32 AliasNr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddIndexSetEx(IntPtr hModel, [In] string IndexDecl, [In] string IndexExpr, [In] string IndexAttr, Int32 IndexType);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddIndexNumRangeEx(IntPtr hModel, [In] string IndexName, Int32 LoRange, Int32 HiRange, [In] string IndexAttr, Int32 IndexType);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddIndexNameRangeEx(IntPtr hModel, [In] string IndexName, [In] string PrefixStr, Int32 LoRange, Int32 HiRange, [In] string IndexAttr, Int32 IndexType);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddIndexNumSetEx(IntPtr hModel, [In] string IndexName, [In] Int32[] NumValues, Int32 Count, [In] string IndexAttr, Int32 IndexType);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddIndexNameSetStrEx(IntPtr hModel, [In] string IndexName, [In] string NameValues, Int32 Count, [In] string IndexAttr, Int32 IndexType);

		/// <summary>
		/// The Set forms change an index already declared, found by IndexNr instead of by name, and
		/// return bool where the Add forms return Int32.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetIndexNumRange(IntPtr hModel, Int32 IndexNr, Int32 LoRange, Int32 HiRange);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetIndexNameRange(IntPtr hModel, Int32 IndexNr, [In] string PrefixStr, Int32 LoRange, Int32 HiRange);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetIndexNumSet(IntPtr hModel, Int32 IndexNr, [In] Int32[] NumValues, Int32 Count);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetIndexNameSetStr(IntPtr hModel, Int32 IndexNr, [In] string NameValues, Int32 Count);

		/// <summary>
		/// A named constant can be added from a double or, in the Ex form, from an expression
		/// string with attributes; MPLModelSetDataConstantValue later replaces the value by number.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddDataConstant(IntPtr hModel, [In] string DataConstName, double ConstValue);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddDataConstantEx(IntPtr hModel, [In] string DataConstName, [In] string DataExpr, [In] string DataAttr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetDataConstantValue(IntPtr hModel, Int32 DataConstNr, double ConstValue);

		/// <summary>
		/// Data strings follow the same add, add-with-expression and set-by-number trio as the data
		/// constants just above, with the value carried as ANSI text.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddDataString(IntPtr hModel, [In] string DataStringName, [In] string StringValue);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddDataStringEx(IntPtr hModel, [In] string DataStringName, [In] string DataExpr, [In] string DataAttr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetDataStringValue(IntPtr hModel, Int32 DataStringNr, [In] string StringValue);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddDataVector(IntPtr hModel, [In] string DataDecl, [In] string DataExpr);

		/// <summary>
		/// DataValues is pinned like the index arrays above and passed as a bare pointer, so
		/// DataCount must not exceed DataValues.Length.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddDataVectorDense(IntPtr hModel, [In] string DataDecl, [In] double[] DataValues, Int32 DataCount);

		/// <summary>
		/// Subscripts and DataValues share one DataCount and are pinned and passed separately as
		/// bare pointers. Each array must be as long as the library reads for that count; how
		/// Subscripts entries line up with values is decided by the library, not checked here.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddDataVectorSparse(IntPtr hModel, [In] string DataDecl, [In] Int32[] Subscripts, [In] double[] DataValues, Int32 DataCount);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddDataVectorEx(IntPtr hModel, [In] string DataDecl, [In] string DataExpr, [In] string DataAttr, Int32 DataType);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddDataVectorDenseEx(IntPtr hModel, [In] string DataDecl, [In] double[] DataValues, Int32 DataCount, [In] string DataAttr, Int32 DataType);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddDataVectorSparseEx(IntPtr hModel, [In] string DataDecl, [In] Int32[] Subscripts, [In] double[] DataValues, Int32 DataCount, [In] string DataAttr, Int32 DataType);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetDataVectorValuesDense(IntPtr hModel, Int32 VectorNr, [In] double[] DataValues, Int32 DataCount);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetDataVectorValuesSparse(IntPtr hModel, Int32 VectorNr, [In] Int32[] Subscripts, [In] double[] DataValues, Int32 DataCount);

		/// <summary>
		/// Subscripts has no count argument, so only the pointer to its first element reaches the
		/// library; the single value goes by value as a double.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLModelSetDataVectorSingleValue(IntPtr hModel, Int32 VectorNr, [In] Int32[] Subscripts, double DataValue);

		/// <summary>
		/// Variables can be plain or vectors, each with an Ex form that adds an attribute string
		/// and an Int32 type code; all four return Int32.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddPlainVariable(IntPtr hModel, [In] string VarName);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddVariableVector(IntPtr hModel, [In] string VarDecl);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddPlainVariableEx(IntPtr hModel, [In] string VarName, [In] string VarAttr, Int32 VarType);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddVariableVectorEx(IntPtr hModel, [In] string VarDecl, [In] string VarAttr, Int32 VarType);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddMacro(IntPtr hModel, [In] string MacroName, [In] string MacroExpr);

		/// <summary>
		/// ObjectSense is a raw Int32 code; this class declares no named values for it.
		/// MPLMatrixIsObjectMaximize and MPLMatrixSetObjectMaximize further down read and set the
		/// direction as a bool instead.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddObjective(IntPtr hModel, [In] string ObjectName, Int32 ObjectSense, [In] string ObjectExpr);

		/// <summary>
		/// Constraints follow the same plain, vector and Ex split as the variables above, with the
		/// expression and optional attributes passed as ANSI text.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddPlainConstraint(IntPtr hModel, [In] string ConName, [In] string ConExpr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddConstraintVector(IntPtr hModel, [In] string ConDecl, [In] string ConExpr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddPlainConstraintEx(IntPtr hModel, [In] string ConName, [In] string ConExpr, [In] string ConAttr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelAddConstraintVectorEx(IntPtr hModel, [In] string ConDecl, [In] string ConExpr, [In] string ConAttr);

		/// <summary>
		/// Error number, line and token column come back as plain Int32 values; the text detail of
		/// the same error comes from the string groups that follow.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetErrorNumber(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetErrorLineNr(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetErrorTokenColumn(IntPtr hModel);

		#region MPLModelGetErrorMessage

		/// <summary>
		/// The error text groups all key on the model handle alone, so they can only describe the
		/// one error the model holds; reading them after a later successful call may show different
		/// text.
		/// </summary>
		[DllImport("mpllib42.dll", EntryPoint = "MPLModelGetErrorMessage")]
		public static extern IntPtr MPLModelGetErrorMessageIntPtr(IntPtr hModel);

		public static String MPLModelGetErrorMessage(IntPtr hModel)
		{
			return Marshal.PtrToStringAnsi(MPLModelGetErrorMessageIntPtr(hModel));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetErrorMessageBuf(IntPtr hModel, [Out] StringBuilder MessageStr, Int32 BufLen);

		#endregion

		#region MPLModelGetErrorHeader

		[DllImport("mpllib42.dll", EntryPoint = "MPLModelGetErrorHeader")]
		public static extern IntPtr MPLModelGetErrorHeaderIntPtr(IntPtr hModel);

		public static String MPLModelGetErrorHeader(IntPtr hModel)
		{
			return Marshal.PtrToStringAnsi(MPLModelGetErrorHeaderIntPtr(hModel));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetErrorHeaderBuf(IntPtr hModel, [Out] StringBuilder HeaderStr, Int32 BufLen);

		#endregion

		#region MPLModelGetErrorLineStr

		[DllImport("mpllib42.dll", EntryPoint = "MPLModelGetErrorLineStr")]
		public static extern IntPtr MPLModelGetErrorLineStrIntPtr(IntPtr hModel);

		public static String MPLModelGetErrorLineStr(IntPtr hModel)
		{
			return Marshal.PtrToStringAnsi(MPLModelGetErrorLineStrIntPtr(hModel));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetErrorLineStrBuf(IntPtr hModel, [Out] StringBuilder LineStr, Int32 BufLen);

		#endregion

		#region MPLModelGetErrorTokenStr

		[DllImport("mpllib42.dll", EntryPoint = "MPLModelGetErrorTokenStr")]
		public static extern IntPtr MPLModelGetErrorTokenStrIntPtr(IntPtr hModel);

		public static String MPLModelGetErrorTokenStr(IntPtr hModel)
		{
			return Marshal.PtrToStringAnsi(MPLModelGetErrorTokenStrIntPtr(hModel));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetErrorTokenStrBuf(IntPtr hModel, [Out] StringBuilder TokenStr, Int32 BufLen);

		#endregion

		#region MPLModelGetErrorFilename

		[DllImport("mpllib42.dll", EntryPoint = "MPLModelGetErrorFilename")]
		public static extern IntPtr MPLModelGetErrorFilenameIntPtr(IntPtr hModel);

		public static String MPLModelGetErrorFilename(IntPtr hModel)
		{
			return Marshal.PtrToStringAnsi(MPLModelGetErrorFilenameIntPtr(hModel));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetErrorFilenameBuf(IntPtr hModel, [Out] StringBuilder Filename, Int32 BufLen);

		#endregion

		#region MPLModelGetErrorPathname
		[DllImport("mpllib42.dll", EntryPoint = "MPLModelGetErrorPathname")]
		public static extern IntPtr MPLModelGetErrorPathnameIntPtr(IntPtr hModel);

		public static String MPLModelGetErrorPathname(IntPtr hModel)
		{
			return Marshal.PtrToStringAnsi(MPLModelGetErrorPathnameIntPtr(hModel));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLModelGetErrorPathnameBuf(IntPtr hModel, [Out] StringBuilder Pathname, Int32 BufLen);
		#endregion

		#region MPLMatrixGetTitle

		/// <summary>
		/// Matrix title, object name and object direction are read and set on the model handle; the
		/// title follows the same three text forms as the other getters.
		/// </summary>
		[DllImport("mpllib42.dll", EntryPoint = "MPLMatrixGetTitle")]
		public static extern IntPtr MPLMatrixGetTitleIntPtr(IntPtr hModel);

		public static String MPLMatrixGetTitle(IntPtr hModel)
		{
			return Marshal.PtrToStringAnsi(MPLMatrixGetTitleIntPtr(hModel));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetTitleBuf(IntPtr hModel, [Out] StringBuilder TitleStr, Int32 BufLen);

		#endregion

		[DllImport("mpllib42.dll")]
		public static extern bool MPLMatrixSetTitle(IntPtr hModel, [In] string TitleStr);

		/// <summary>
		/// A bool flag stored per model, read and written as a four-byte BOOL in both directions.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLMatrixIsSynchronized(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLMatrixSetSynchronized(IntPtr hModel, bool SyncFlag);

		[DllImport("mpllib42.dll")]
		public static extern double MPLMatrixGetDensity(IntPtr hModel);

		#region MPLMatrixGetObjectName

		[DllImport("mpllib42.dll", EntryPoint = "MPLMatrixGetObjectName")]
		public static extern IntPtr MPLMatrixGetObjectNameIntPtr(IntPtr hModel);

		public static String MPLMatrixGetObjectName(IntPtr hModel)
		{
			return Marshal.PtrToStringAnsi(MPLMatrixGetObjectNameIntPtr(hModel));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetObjectNameBuf(IntPtr hModel, [Out] StringBuilder ObjectName, Int32 BufLen);

		#endregion

		[DllImport("mpllib42.dll")]
		public static extern bool MPLMatrixSetObjectName(IntPtr hModel, [In] string ObjectName);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLMatrixIsObjectMaximize(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLMatrixSetObjectMaximize(IntPtr hModel, bool MaximizeFlag);

		[DllImport("mpllib42.dll")]
		public static extern double MPLMatrixGetObjectConst(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLMatrixSetObjectConst(IntPtr hModel, double objectConst);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetObjectQuadCount(IntPtr hModel);

		/// <summary>
		/// Both take an Int32 Count of rows or columns to add and return an Int32.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixAddConstraints(IntPtr hModel, Int32 Count);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixAddVariables(IntPtr hModel, Int32 Count);

		/// <summary>
		/// The constraint number comes first and the variable number second in both this setter and
		/// the getter below; both are Int32, so swapped arguments reach the library unnoticed.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLMatrixSetNonzeroValue(IntPtr hModel, Int32 ConNr, Int32 VarNr, double Value);

		[DllImport("mpllib42.dll")]
		public static extern double MPLMatrixGetNonzeroValue(IntPtr hModel, Int32 ConNr, Int32 VarNr);

		/// <summary>
		/// Each count below is a separate native call returning a single Int32, so gathering a full
		/// set of matrix statistics takes one call per figure.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetNonzeroCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetConstraintCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetConUsedCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetConRHSCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetConRangeCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetConLessThanCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetConGreaterThanCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetConEqualCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetConStageCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetConNonlinearCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetVariableCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetVarUsedCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetVarObjectCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetVarLowerCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetVarUpperCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetVarInitCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetVarPriorityCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetVarIntegerCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetVarBinaryCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetVarFreeCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetVarSemiContCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetVarSosCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetVarStageCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMatrixGetVarNonlinearCount(IntPtr hModel);

		/// <summary>
		/// Solution status checks each return a BOOL; the scenario number setter and getter below
		/// apply to stochastic results.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLSolutionIsAvailable(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLSolutionIsRangesAvailable(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLSolutionIsFeasible(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLSolutionIsStochastic(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolutionConNotFeasible(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolutionVarNotFeasible(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolutionGetStochScenNr(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolutionSetStochScenNr(IntPtr hModel, Int32 ScenNr);

		/// <summary>
		/// Returns the code as an Int32, while MPLSolutionGetResultString gives text for the same
		/// model through the usual three forms.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolutionGetResultCode(IntPtr hModel);

		#region MPLSolutionGetResultString

		[DllImport("mpllib42.dll", EntryPoint = "MPLSolutionGetResultString")]
		public static extern IntPtr MPLSolutionGetResultStringIntPtr(IntPtr hModel);

		public static String MPLSolutionGetResultString(IntPtr hModel)
		{
			return Marshal.PtrToStringAnsi(MPLSolutionGetResultStringIntPtr(hModel));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolutionGetResultStringBuf(IntPtr hModel, [Out] StringBuilder ResultStr, Int32 BufLen);

		#endregion

		/// <summary>
		/// Objective value, MIP bound and the timing figures come back as doubles; row, column,
		/// iteration and node counts come back as Int32.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern double MPLSolutionGetObjectValue(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern double MPLSolutionGetMipBestBound(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolutionGetRowCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolutionGetColumnCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolutionGetIterationCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolutionGetMipNodeCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSolutionGetMipImproveCount(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern double MPLSolutionGetParserTime(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern double MPLSolutionGetDataImportTime(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern double MPLSolutionGetSolverTime(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern double MPLSolutionGetMipImproveTime(IntPtr hModel);

		[DllImport("mpllib42.dll")]
		public static extern double MPLSolutionGetExportSolTime(IntPtr hModel);

		#region MPLVariableGetName

		[DllImport("mpllib42.dll", EntryPoint = "MPLVariableGetName")]
		public static extern IntPtr MPLVariableGetNameIntPtr(IntPtr hModel, Int32 VarNr);

		public static String MPLVariableGetName(IntPtr hModel, Int32 VarNr)
		{
			return Marshal.PtrToStringAnsi(MPLVariableGetNameIntPtr(hModel, VarNr));
		}

		/// <summary>
		/// With string as the return type, the marshaler copies the returned C string into a
		/// managed string and then frees the native pointer with CoTaskMemFree, unlike the IntPtr
		/// form above, where nothing is freed; the other Alloc declarations behave the same way.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern string MPLVariableGetNameAlloc(IntPtr hModel, Int32 VarNr);

		/// <summary>
		/// The Buf form needs the variable number beside the buffer; the BufLen rule described for
		/// the version buffer applies here too.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVariableGetNameBuf(IntPtr hModel, Int32 VarNr, [Out] StringBuilder VarName, Int32 BufLen);

		#endregion

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetName(IntPtr hModel, Int32 VarNr, [In] string VarName);

		/// <summary>
		/// Looks up a variable number from its name; the number is what the VarNr parameters below
		/// take.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVariableLocateName(IntPtr hModel, [In] string VarName);

		/// <summary>
		/// Returns an Int32 for one variable, kept apart from VarNr, so the two numbers must not be
		/// mixed when indexing.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVariableGetSolverColNr(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLVariableGetObjectCoeff(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLVariableGetLowerBound(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLVariableGetUpperBound(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLVariableGetInitValue(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVariableGetPriorityValue(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVariableGetStageNr(IntPtr hModel, Int32 VarNr);

		/// <summary>
		/// Double is the same type as double, so these setters marshal exactly like the getters
		/// above, as eight-byte values.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetObjectCoeff(IntPtr hModel, Int32 VarNr, Double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetLowerBound(IntPtr hModel, Int32 VarNr, Double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetUpperBound(IntPtr hModel, Int32 VarNr, Double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetInitValue(IntPtr hModel, Int32 VarNr, Double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetPriorityValue(IntPtr hModel, Int32 VarNr, Int32 Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetStageNr(IntPtr hModel, Int32 VarNr, Int32 Stage);

		/// <summary>
		/// Activity, reduced cost and objective ranges each have a getter and a matching setter,
		/// all taking the model handle and a VarNr.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern double MPLVariableGetActivity(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLVariableGetReducedCost(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLVariableGetObjLoRange(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLVariableGetObjUpRange(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetActivity(IntPtr hModel, Int32 VarNr, double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetReducedCost(IntPtr hModel, Int32 VarNr, double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetObjLoRange(IntPtr hModel, Int32 VarNr, double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetObjUpRange(IntPtr hModel, Int32 VarNr, double Value);

		/// <summary>
		/// Each property flag has a getter and a setter with a bool Value; the setter's own bool
		/// result is a separate return value, not the flag.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableIsUsed(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableIsInteger(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableIsBinary(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableIsFree(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableIsNonlinear(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableIsSemiCont(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableIsSOS(IntPtr hModel, Int32 VarNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetUsed(IntPtr hModel, Int32 VarNr, bool Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetInteger(IntPtr hModel, Int32 VarNr, bool Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetBinary(IntPtr hModel, Int32 VarNr, bool Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetFree(IntPtr hModel, Int32 VarNr, bool Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetNonlinear(IntPtr hModel, Int32 VarNr, bool Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetSemiCont(IntPtr hModel, Int32 VarNr, bool Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableSetSOS(IntPtr hModel, Int32 VarNr, bool Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVariableIsFeasible(IntPtr hModel, Int32 VarNr);

		#region MPLConstraintGetName

		[DllImport("mpllib42.dll", EntryPoint = "MPLConstraintGetName")]
		public static extern IntPtr MPLConstraintGetNameIntPtr(IntPtr hModel, Int32 ConNr);

		public static String MPLConstraintGetName(IntPtr hModel, Int32 ConNr)
		{
			return Marshal.PtrToStringAnsi(MPLConstraintGetNameIntPtr(hModel, ConNr));
		}

		[DllImport("mpllib42.dll")]
		public static extern string MPLConstraintGetNameAlloc(IntPtr hModel, Int32 ConNr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLConstraintGetNameBuf(IntPtr hModel, Int32 ConNr, [Out] StringBuilder ConName, Int32 BufLen);

		#endregion

		/// <summary>
		/// Returns Int32, while MPLVariableSetName above returns bool, so results of the two name
		/// setters must be tested differently.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLConstraintSetName(IntPtr hModel, Int32 ConNr, [In] string ConName);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLConstraintLocateName(IntPtr hModel, [In] string ConName);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLConstraintGetSolverRowNr(IntPtr hModel, Int32 ConNr);

		/// <summary>
		/// The constraint type is a raw Int32 code read here and written by MPLConstraintSetType;
		/// this class declares no named values for it.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLConstraintGetType(IntPtr hModel, Int32 ConNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintIsUsed(IntPtr hModel, Int32 ConNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintIsNonlinear(IntPtr hModel, Int32 ConNr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLConstraintGetStageNr(IntPtr hModel, Int32 ConNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintSetType(IntPtr hModel, Int32 ConNr, Int32 ConType);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintSetUsed(IntPtr hModel, Int32 ConNr, bool Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintSetNonlinear(IntPtr hModel, Int32 ConNr, bool Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintSetStageNr(IntPtr hModel, Int32 ConNr, Int32 Stage);

		/// <summary>
		/// Right-hand side, range and bounds each have a double getter and setter per constraint
		/// number.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern double MPLConstraintGetRHSValue(IntPtr hModel, Int32 ConNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLConstraintGetRangeValue(IntPtr hModel, Int32 ConNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLConstraintGetLowerBound(IntPtr hModel, Int32 ConNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLConstraintGetUpperBound(IntPtr hModel, Int32 ConNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintSetRHSValue(IntPtr hModel, Int32 ConNr, double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintSetRangeValue(IntPtr hModel, Int32 ConNr, double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintSetLowerBound(IntPtr hModel, Int32 ConNr, double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintSetUpperBound(IntPtr hModel, Int32 ConNr, double Value);

		/// <summary>
		/// Activity, slack, shadow price and right-hand ranges follow the same getter and setter
		/// pairing as the variable results above.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern double MPLConstraintGetActivity(IntPtr hModel, Int32 ConNr);

		[DllImport("mpllib42.dll")]
		public static extern Double MPLConstraintGetSlackValue(IntPtr hModel, Int32 ConNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLConstraintGetShadowPrice(IntPtr hModel, Int32 ConNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLConstraintGetRHSLowerRange(IntPtr hModel, Int32 ConNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLConstraintGetRHSUpperRange(IntPtr hModel, Int32 ConNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintSetActivity(IntPtr hModel, Int32 ConNr, double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintSetSlackValue(IntPtr hModel, Int32 ConNr, double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintSetShadowPrice(IntPtr hModel, Int32 ConNr, double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintSetRHSLowerRange(IntPtr hModel, Int32 ConNr, double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintSetRHSUpperRange(IntPtr hModel, Int32 ConNr, double Value);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLConstraintIsFeasible(IntPtr hModel, Int32 ConNr);

		#region MPLSymbolGetName

		/// <summary>
		/// Symbol queries key on an Int32 SymbolNr; the name and declaration text come in raw
		/// pointer, wrapper and buffer forms.
		/// </summary>
		[DllImport("mpllib42.dll", EntryPoint = "MPLSymbolGetName")]
		public static extern IntPtr MPLSymbolGetNameIntPtr(IntPtr hModel, Int32 SymbolNr);

		public static String MPLSymbolGetName(IntPtr hModel, Int32 SymbolNr)
		{
			return Marshal.PtrToStringAnsi(MPLSymbolGetNameIntPtr(hModel, SymbolNr));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSymbolGetNameBuf(IntPtr hModel, Int32 SymbolNr, [Out] StringBuilder SymbolName, Int32 BufLen);

		#endregion

		#region MPLSymbolGetDeclaration

		[DllImport("mpllib42.dll", EntryPoint = "MPLSymbolGetDeclaration")]
		public static extern IntPtr MPLSymbolGetDeclarationIntPtr(IntPtr hModel, Int32 SymbolNr);

		public static String MPLSymbolGetDeclaration(IntPtr hModel, Int32 SymbolNr)
		{
			return Marshal.PtrToStringAnsi(MPLSymbolGetDeclarationIntPtr(hModel, SymbolNr));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSymbolGetDeclarationBuf(IntPtr hModel, Int32 SymbolNr, [Out] StringBuilder DeclareStr, Int32 BufLen);

		#endregion

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSymbolTypeLocateName(IntPtr hModel, [In] string SymbolName, Int32 SymbolType);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSymbolGetType(IntPtr hModel, Int32 SymbolNr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSymbolGetLineNumber(IntPtr hModel, Int32 SymbolNr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSymbolGetElementCount(IntPtr hModel, Int32 SymbolNr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSymbolGetTableNr(IntPtr hModel, Int32 SymbolNr);

		/// <summary>
		/// Takes a SymbolType and a SymbolNr and returns an Int32, so symbols of one type can be
		/// visited by feeding each result back in as the next SymbolNr.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSymbolGetNextSymbol(IntPtr hModel, Int32 SymbolType, Int32 SymbolNr);

		/// <summary>
		/// This index name group carries no region marker but follows the same EntryPoint split as
		/// the others.
		/// </summary>
		[DllImport("mpllib42.dll", EntryPoint = "MPLIndexGetName")]
		public static extern IntPtr MPLIndexGetNameIntPtr(IntPtr hModel, Int32 IndexNr);

		public static String MPLIndexGetName(IntPtr hModel, Int32 IndexNr)
		{
			return Marshal.PtrToStringAnsi(MPLIndexGetNameIntPtr(hModel, IndexNr));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexGetNameBuf(IntPtr hModel, Int32 IndexNr, [Out] StringBuilder IndexName, Int32 BufLen);

		#region MPLIndexGetDeclaration

		[DllImport("mpllib42.dll", EntryPoint = "MPLIndexGetDeclaration")]
		public static extern IntPtr MPLIndexGetDeclarationIntPtr(IntPtr hModel, Int32 IndexNr);

		public static String MPLIndexGetDeclaration(IntPtr hModel, Int32 IndexNr)
		{
			return Marshal.PtrToStringAnsi(MPLIndexGetDeclarationIntPtr(hModel, IndexNr));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexGetDeclarationBuf(IntPtr hModel, Int32 IndexNr, [Out] StringBuilder DeclareStr, Int32 BufLen);

		#endregion

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexLocateName(IntPtr hModel, [In] string IndexName);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexGetType(IntPtr hModel, Int32 IndexNr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexGetElementCount(IntPtr hModel, Int32 IndexNr);

		/// <summary>
		/// These lookups convert between subscript values, names, numbers and element positions for
		/// one index; all take and return Int32 except the ANSI name argument.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexGetSubscrValByIntValue(IntPtr hModel, Int32 IndexNr, Int32 SubscrVal);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexGetSubscrValByNameValue(IntPtr hModel, Int32 IndexNr, [In] string Name);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexGetSubscrNrBySubscrVal(IntPtr hModel, Int32 IndexNr, Int32 SubscrVal);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexElementGetSubscrVal(IntPtr hModel, Int32 IndexNr, Int32 ElementNr);

		#region MPLIndexElementGetSubscrStr

		[DllImport("mpllib42.dll", EntryPoint = "MPLIndexElementGetSubscrStr")]
		public static extern IntPtr MPLIndexElementGetSubscrStrIntPtr(IntPtr hModel, Int32 IndexNr, Int32 ElementNr);

		/// <summary>
		/// Both ElementNr and IndexNr are passed through unchanged; the wrapper adds only the
		/// string copy.
		/// </summary>
		public static String MPLIndexElementGetSubscrStr(IntPtr hModel, Int32 IndexNr, Int32 ElementNr)
		{
			return Marshal.PtrToStringAnsi(MPLIndexElementGetSubscrStrIntPtr(hModel, IndexNr, ElementNr));
		}

		/// <summary>
		/// Returns a marshaled string, so the marshaler frees the native pointer with CoTaskMemFree
		/// after copying, unlike the IntPtr wrapper above.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern string MPLIndexElementGetSubscrStrAlloc(IntPtr hModel, Int32 IndexNr, Int32 ElementNr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexElementGetSubscrStrBuf(IntPtr hModel, Int32 IndexNr, Int32 ElementNr, [Out] StringBuilder SubscrStr, Int32 BufLen);

		#endregion

		#region MPLIndexElementGetFullSubscrStr

		[DllImport("mpllib42.dll", EntryPoint = "MPLIndexElementGetFullSubscrStr")]
		public static extern IntPtr MPLIndexElementGetFullSubscrStrIntPtr(IntPtr hModel, Int32 IndexNr, Int32 ElementNr);

		public static String MPLIndexElementGetFullSubscrStr(IntPtr hModel, Int32 IndexNr, Int32 ElementNr)
		{
			return Marshal.PtrToStringAnsi(MPLIndexElementGetFullSubscrStrIntPtr(hModel, IndexNr, ElementNr));
		}

		[DllImport("mpllib42.dll")]
		public static extern string MPLIndexElementGetFullSubscrStrAlloc(IntPtr hModel, Int32 IndexNr, Int32 ElementNr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexElementGetFullSubscrStrBuf(IntPtr hModel, Int32 IndexNr, Int32 ElementNr, [Out] StringBuilder SubscrStr, Int32 BufLen);

		#endregion

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexElementLocateSubscrStr(IntPtr hModel, Int32 IndexNr, [In] string SubscrStr);

		/// <summary>
		/// Domain queries give the count of domains for an index and the index number or position
		/// for each domain.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexDomainGetCount(IntPtr hModel, Int32 IndexNr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexDomainGetIndexNr(IntPtr hModel, Int32 IndexNr, Int32 DomainNr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexDomainLocateName(IntPtr hModel, Int32 IndexNr, [In] string DomainName);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexSubscrNrGetValue(IntPtr hModel, Int32 IndexNr, Int32 ElementNr, Int32 SubscrNr);

		#region MPLIndexSubscrNrGetValueStr

		[DllImport("mpllib42.dll", EntryPoint = "MPLIndexSubscrNrGetValueStr")]
		public static extern IntPtr MPLIndexSubscrNrGetValueStrIntPtr(IntPtr hModel, Int32 IndexNr, Int32 ElementNr, Int32 SubscrNr);

		public static String MPLIndexSubscrNrGetValueStr(IntPtr hModel, Int32 IndexNr, Int32 ElementNr, Int32 SubscrNr)
		{
			return Marshal.PtrToStringAnsi(MPLIndexSubscrNrGetValueStrIntPtr(hModel, IndexNr, ElementNr, SubscrNr));
		}

		[DllImport("mpllib42.dll")]
		public static extern string MPLIndexSubscrNrGetValueStrAlloc(IntPtr hModel, Int32 IndexNr, Int32 ElementNr, Int32 SubscrNr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexSubscrNrGetValueStrBuf(IntPtr hModel, Int32 IndexNr, Int32 ElementNr, Int32 SubscrNr, [Out] StringBuilder SubscrStr, Int32 BufLen);

		#endregion

		/// <summary>
		/// The subscript value for one element is read by subscript number in
		/// MPLIndexSubscrNrGetValue and by index name here, with IndexName as an ANSI copy.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexSubscrNameGetValue(IntPtr hModel, Int32 IndexNr, Int32 ElementNr, [In] string IndexName);

		#region MPLIndexSubscrNameGetValueStr

		[DllImport("mpllib42.dll", EntryPoint = "MPLIndexSubscrNameGetValueStr")]
		public static extern IntPtr MPLIndexSubscrNameGetValueStrIntPtr(IntPtr hModel, Int32 IndexNr, Int32 ElementNr, [In] string IndexName);

		public static String MPLIndexSubscrNameGetValueStr(IntPtr hModel, Int32 IndexNr, Int32 ElementNr, String IndexName)
		{
			return Marshal.PtrToStringAnsi(MPLIndexSubscrNameGetValueStrIntPtr(hModel, IndexNr, ElementNr, IndexName));
		}

		[DllImport("mpllib42.dll")]
		public static extern string MPLIndexSubscrNameGetValueStrAlloc(IntPtr hModel, Int32 IndexNr, Int32 ElementNr, [In] string IndexName);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLIndexSubscrNameGetValueStrBuf(IntPtr hModel, Int32 IndexNr, Int32 ElementNr, [In] string IndexName, [Out] StringBuilder SubscrStr, Int32 BufLen);

		#endregion

		#region MPLDataConstantGetName

		/// <summary>
		/// Data constants are read by number or by name as doubles, with the name text in the usual
		/// forms.
		/// </summary>
		[DllImport("mpllib42.dll", EntryPoint = "MPLDataConstantGetName")]
		public static extern IntPtr MPLDataConstantGetNameIntPtr(IntPtr hModel, Int32 ConstNr);

		public static String MPLDataConstantGetName(IntPtr hModel, Int32 ConstNr)
		{
			return Marshal.PtrToStringAnsi(MPLDataConstantGetNameIntPtr(hModel, ConstNr));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLDataConstantGetNameBuf(IntPtr hModel, Int32 ConstNr, [Out] StringBuilder ConstName, Int32 BufLen);

		#endregion

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLDataConstantLocateName(IntPtr hModel, [In] string ConstName);

		[DllImport("mpllib42.dll")]
		public static extern double MPLDataConstantGetValue(IntPtr hModel, Int32 ConstNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLDataConstantGetValueByName(IntPtr hModel, [In] string ConstName);

		[DllImport("mpllib42.dll", EntryPoint = "MPLDataStringGetName")]
		public static extern IntPtr MPLDataStringGetNameIntPtr(IntPtr hModel, Int32 StringNr);

		public static String MPLDataStringGetName(IntPtr hModel, Int32 StringNr)
		{
			return Marshal.PtrToStringAnsi(MPLDataStringGetNameIntPtr(hModel, StringNr));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLDataStringGetNameBuf(IntPtr hModel, Int32 StringNr, [Out] StringBuilder StringName, Int32 BufLen);

		/// <summary>
		/// Locates a data string by name; the declaration merely continues onto the next line.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLDataStringLocateName(IntPtr hModel,
			[In] string StringName);

		#region MPLDataStringGetValueStr

		[DllImport("mpllib42.dll", EntryPoint = "MPLDataStringGetValueStr")]
		public static extern IntPtr MPLDataStringGetValueStrIntPtr(IntPtr hModel, Int32 StringNr);

		public static String MPLDataStringGetValueStr(IntPtr hModel, Int32 StringNr)
		{
			return Marshal.PtrToStringAnsi(MPLDataStringGetValueStrIntPtr(hModel, StringNr));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLDataStringGetValueStrBuf(IntPtr hModel, Int32 StringNr, [Out] StringBuilder ValueStr, Int32 BufLen);

		#endregion

		#region MPLDataStringGetValueStrByName

		[DllImport("mpllib42.dll", EntryPoint = "MPLDataStringGetValueStrByName")]
		public static extern IntPtr MPLDataStringGetValueStrByNameIntPtr(IntPtr hModel, [In] string StringName);

		/// <summary>
		/// Looks the string up by name in one call, skipping MPLDataStringLocateName, and copies
		/// the result through PtrToStringAnsi like the others.
		/// </summary>
		public static String MPLDataStringGetValueStrByName(IntPtr hModel, String StringName)
		{
			return Marshal.PtrToStringAnsi(MPLDataStringGetValueStrByNameIntPtr(hModel, StringName));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLDataStringGetValueStrByNameBuf(IntPtr hModel, [In] string StringName, [Out] StringBuilder ValueStr, Int32 BufLen);

		#endregion

		#region MPLMacroGetName

		[DllImport("mpllib42.dll", EntryPoint = "MPLMacroGetName")]
		public static extern IntPtr MPLMacroGetNameIntPtr(IntPtr hModel, Int32 MacroNr);

		public static String MPLMacroGetName(IntPtr hModel, Int32 MacroNr)
		{
			return Marshal.PtrToStringAnsi(MPLMacroGetNameIntPtr(hModel, MacroNr));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMacroGetNameBuf(IntPtr hModel, Int32 MacroNr, [Out] StringBuilder MacroName, Int32 BufLen);

		#endregion

		/// <summary>
		/// Macros are located by name and read as doubles, by number or by name.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMacroLocateName(IntPtr hModel, [In] string MacroName);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLMacroGetElementCount(IntPtr hModel, Int32 MacroNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLMacroGetValue(IntPtr hModel, Int32 MacroNr);

		[DllImport("mpllib42.dll")]
		public static extern double MPLMacroGetValueByName(IntPtr hModel, [In] string MacroName);

		/// <summary>
		/// Returns a vector handle for a VectorNr or a name; MPLVectorFreeHandle takes the same
		/// handle back and returns an Int32, not a bool like most release calls here.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLVectorGetHandle(IntPtr hModel, Int32 VectorNr);

		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLVectorGetHandleByName(IntPtr hModel, [In] string VectorName);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVectorFreeHandle(IntPtr hVector);

		#region MPLVectorGetName

		[DllImport("mpllib42.dll", EntryPoint = "MPLVectorGetName")]
		public static extern IntPtr MPLVectorGetNameIntPtr(IntPtr hVector);

		public static String MPLVectorGetName(IntPtr hVector)
		{
			return Marshal.PtrToStringAnsi(MPLVectorGetNameIntPtr(hVector));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVectorGetNameBuf(IntPtr hVector, [Out] StringBuilder VectorName, Int32 BufLen);

		#endregion

		#region MPLVectorGetDeclaration

		[DllImport("mpllib42.dll", EntryPoint = "MPLVectorGetDeclaration")]
		public static extern IntPtr MPLVectorGetDeclarationIntPtr(IntPtr hVector);

		public static String MPLVectorGetDeclaration(IntPtr hVector)
		{
			return Marshal.PtrToStringAnsi(MPLVectorGetDeclarationIntPtr(hVector));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVectorGetDeclarationBuf(IntPtr hVector, [Out] StringBuilder DeclareStr, Int32 BufLen);

		#endregion

		/// <summary>
		/// MPLVectorGetPosition, MPLVectorSetPosition, MPLVectorIsPosValid and the Move calls give
		/// each vector handle a position. MPLDataVectorGetValue takes only hVector, so the element
		/// it reads is set by state kept behind that handle, while MPLDataVectorPosGetValue takes
		/// VectPos explicitly.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVectorGetElementCount(IntPtr hVector);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVectorGetBaseNr(IntPtr hVector);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVectorGetPosition(IntPtr hVector);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVectorSetPosition(IntPtr hVector, Int32 VectPos);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVectorIsPosValid(IntPtr hVector);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVectorMoveFirstPos(IntPtr hVector);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVectorMoveNextPos(IntPtr hVector);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVectorMoveSubscrPos(IntPtr hVector);

		/// <summary>
		/// Subscript positions of a vector are set by value or by number, and ranges by high and
		/// low bounds, all with Int32 arguments.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVectorGetSubscriptCount(IntPtr hVector);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVectorGetSubscriptByName(IntPtr hVector, [In] string SubscrName);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVectorSetSubscrVal(IntPtr hVector, Int32 i, Int32 SubVal);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVectorSetSubscrNr(IntPtr hVector, Int32 i, Int32 SubscrNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVectorSetSubscrHiValue(IntPtr hVector, Int32 SubscrNr, Int32 HiVal);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVectorSetSubscrHiNr(IntPtr hVector, Int32 SubscrNr, Int32 HiNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVectorSetSubscrLoValue(IntPtr hVector, Int32 SubscrNr, Int32 LoVal);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLVectorSetSubscrLoNr(IntPtr hVector, Int32 SubscrNr, Int32 LoNr);

		/// <summary>
		/// The domain index number is taken per DimNr, with the count of dimensions from
		/// MPLVectorDomainGetCount.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVectorDomainGetIndexNr(IntPtr hVector, Int32 DimNr);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVectorDomainGetCount(IntPtr hVector);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVectorDomainLocateName(IntPtr hVector, [In] string DomainName);

		/// <summary>
		/// Takes the model handle and a name, not a vector handle, and returns an Int32.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLDataVectorLocateName(IntPtr hModel, [In] string DataVectName);

		[DllImport("mpllib42.dll")]
		public static extern double MPLDataVectorGetValue(IntPtr hVector);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLDataVectorGetType(IntPtr hVector);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLDataVectorGetNonzeroCount(IntPtr hVector);

		/// <summary>
		/// The Tol forms count nonzeros with a caller-chosen zero tolerance as a double, beside the
		/// plain forms.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLDataVectorGetNonzeroCountTol(IntPtr hVector, double ZeroTol);

		/// <summary>
		/// Reads or writes one value at an explicit VectPos without moving the handle's stored
		/// position.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern double MPLDataVectorPosGetValue(IntPtr hVector, Int32 VectPos);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLDataVectorPosSetValue(IntPtr hVector, Int32 VectPos, double Value);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVarVectorLocateName(IntPtr hModel, [In] string VarVectName);

		/// <summary>
		/// Returns a variable number for the vector handle; the constraint vector calls below give
		/// a constraint number in the same way.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVarVectorGetVariableNr(IntPtr hVector);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVarVectorGetNonzeroCount(IntPtr hVector);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLVarVectorGetNonzeroCountTol(IntPtr hVector, double ZeroTol);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLConVectorLocateName(IntPtr hModel, [In] string ConVectName);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLConVectorGetConstraintNr(IntPtr hVector);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLConVectorGetNonzeroCount(IntPtr hVector);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLConVectorGetNonzeroCountTol(IntPtr hVector, double ZeroTol);

		/// <summary>
		/// Returns a subscript handle from a vector handle; the methods below take it as hSubscr
		/// with an Int32 i.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern IntPtr MPLSubscriptGetHandle(IntPtr hVector);

		#region MPLSubscriptGetIndexName

		[DllImport("mpllib42.dll", EntryPoint = "MPLSubscriptGetIndexName")]
		public static extern IntPtr MPLSubscriptGetIndexNameIntPtr(IntPtr hSubscr, Int32 i);

		public static String MPLSubscriptGetIndexName(IntPtr hSubscr, Int32 i)
		{
			return Marshal.PtrToStringAnsi(MPLSubscriptGetIndexNameIntPtr(hSubscr, i));
		}

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSubscriptGetIndexNameBuf(IntPtr hSubscr, Int32 i, [Out] StringBuilder IndexName, Int32 BufLen);

		#endregion

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSubscriptGetNr(IntPtr hSubscr, Int32 i);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSubscriptGetValue(IntPtr hSubscr, Int32 i);

		#region MPLSubscriptGetValueStr

		[DllImport("mpllib42.dll", EntryPoint = "MPLSubscriptGetValueStr")]
		public static extern IntPtr MPLSubscriptGetValueStrIntPtr(IntPtr hSubscr, Int32 i);

		public static String MPLSubscriptGetValueStr(IntPtr hSubscr, Int32 i)
		{
			return Marshal.PtrToStringAnsi(MPLSubscriptGetValueStrIntPtr(hSubscr, i));
		}

		/// <summary>
		/// Like the other Alloc declarations, the returned C string is copied and then freed with
		/// CoTaskMemFree.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern string MPLSubscriptGetValueStrAlloc(IntPtr hSubscr, Int32 i);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSubscriptGetValueStrBuf(IntPtr hSubscr, Int32 i, [Out] StringBuilder ValueStr, Int32 BufLen);

		#endregion

		/// <summary>
		/// High and low bounds are read and written by number and by value for position i of the
		/// subscript handle.
		/// </summary>
		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSubscriptGetHiNr(IntPtr hSubscr, Int32 i);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSubscriptGetLoNr(IntPtr hSubscr, Int32 i);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSubscriptGetHiValue(IntPtr hSubscr, Int32 i);

		[DllImport("mpllib42.dll")]
		public static extern Int32 MPLSubscriptGetLoValue(IntPtr hSubscr, Int32 i);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLSubscriptSetHiNr(IntPtr hSubscr, Int32 i, Int32 HiNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLSubscriptSetLoNr(IntPtr hSubscr, Int32 i, Int32 LoNr);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLSubscriptSetHiValue(IntPtr hSubscr, Int32 i, Int32 HiValue);

		[DllImport("mpllib42.dll")]
		public static extern bool MPLSubscriptSetLoValue(IntPtr hSubscr, Int32 i, Int32 LoValue);
		#endregion
	}
}
