using System;
using System.Runtime.InteropServices;

namespace Zalrivio.OptiMax
{
    /// <summary>
    /// To run AMPL commands
    /// </summary>
    public class AmplRun
    {
        /// <summary>
        /// To run AMPL commands
        /// </summary>
        //OptiMax:public
        public AmplRun()
        {
        }

        //HANDLE ampl_run(const char *run, const char *cmd);
        //OptiMax:public
        [DllImport("amplrun.dll",
         CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern IntPtr ampl_run(string run, string cmd);

        //int  ampl_output(void* hPipe, char* _kind, char* _msg, size_t* _len);
        //OptiMax:public
        [DllImport("amplrun.dll",
     CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int ampl_output(IntPtr hPipe,
            ref IntPtr kind, ref IntPtr msg, ref long len);

        //size_t  ampl_command(void* hPipe, const char* cmd);
        //OptiMax:public
        [DllImport("amplrun.dll",
         CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern long ampl_command(IntPtr hPipe, string cmd);

        //size_t  ampl_close(void** phPipe);
        [DllImport("amplrun.dll",
         CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern long ampl_close(ref IntPtr phPipe);

        //int  ampl_test(const char** pStr);
        //OptiMax:public
        [DllImport("amplrun.dll",
         CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int ampl_test(ref IntPtr pStr);

        //HANDLE _hPipe
        //OptiMax:private
        private IntPtr _hPipe;

        /// <summary>
        /// To start
        /// </summary>
        //OptiMax:public
        public void Start(string AmplPath)
        {
            // The same path serves as the program to run and as the first word of its command
            // line.
            string run = AmplPath;
            // The "-b" switch starts the process in batch mode.
            string cmd = AmplPath + " -b";
            // The handle is kept for the life of this object and is used by every later Output and
            // Command call.
            _hPipe = ampl_run(run, cmd);
        }

        /// <summary>
        /// Read AMPL output strings
        /// </summary>
        //OptiMax:public
        public int Output(out string kind, out string msg, out long len)
        {
            // Both pointers start at zero, so a pointer the native call leaves unset turns into a
            // null string rather than stray memory.
            IntPtr kindPtr = IntPtr.Zero, msgPtr = IntPtr.Zero;
            len = 0;
            int result = ampl_output(_hPipe, ref kindPtr, ref msgPtr, ref len);
            // The native side owns the returned buffers; they are copied into managed strings
            // right away.
            kind = Marshal.PtrToStringAnsi(kindPtr);
            msg = Marshal.PtrToStringAnsi(msgPtr);
            return result;
        }

        /// <summary>
        /// Execute an AMPL command
        /// </summary>
        /// <param name="cmd">AMPL command to execute</param>
        /// <returns>AMPL result code (always AMPL_RES_DATA)</returns>
        /// <remarks>AMPL_RES_EOF     1 /* AMPL process exited EOF */
        ///<br/>
        ///AMPL_RES_DATA    2 /* Output avail, read it with Output() */
        ///<br/>
        ///AMPL_RES_BUSY    3 /* AMPL is busy */</remarks>
        //OptiMax:public
        public int Command(string cmd)
        {
            // The native return value is ignored, and the method reports 2 (output available)
            // every time. This makes callers always read at least one output block.
            ampl_command(_hPipe, cmd);
            // Returning 2 rather than the native value keeps the read loop in AmplCmd running at
            // least once after each command.
            return 2;
        }
    }
}
