using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;

namespace RENLAVO
{
    /// <summary>
    /// Builds DDLog's line: "file:line arg1 arg2 ...", with the file and line of the code that
    /// called DDLog. Format1 names that call site; Format2 to Format4 name the callers one, two
    /// and three levels further up (for helpers that wrap DDLog).
    /// </summary>
    public class DDFormat
    {
        public static string Format1(out string file, out int line, object[] args)
        {
            return myFormat(0, out file, out line, args);
        }

        public static string Format2(out string file, out int line, object[] args)
        {
            return myFormat(1, out file, out line, args);
        }

        public static string Format3(out string file, out int line, object[] args)
        {
            return myFormat(2, out file, out line, args);
        }

        public static string Format4(out string file, out int line, object[] args)
        {
            return myFormat(3, out file, out line, args);
        }

        static string myFormat(int aLevelsUp, out string file, out int line, object[] args)
        {
            StackTrace tTrace = new StackTrace(true);
            // Skips the frames of DDFormat and DDLog, then aLevelsUp more.
            int tIndex = 0;
            while (tIndex < tTrace.FrameCount - 1)
            {
                MethodBase tMethod = tTrace.GetFrame(tIndex).GetMethod();
                Type tType = tMethod == null ? null : tMethod.DeclaringType;
                if (tType != typeof(DDFormat) && tType != typeof(DDLog))
                {
                    break;
                }
                tIndex++;
            }
            StackFrame tFrame = tTrace.GetFrame(Math.Min(tIndex + aLevelsUp, tTrace.FrameCount - 1));
            file = tFrame.GetFileName() == null ? string.Empty : Path.GetFileName(tFrame.GetFileName());
            line = tFrame.GetFileLineNumber();

            StringBuilder sb = new StringBuilder();
            sb.Append(file).Append(':').Append(line);
            if (args != null)
            {
                foreach (object tArg in args)
                {
                    sb.Append(' ').Append(tArg == null ? "null" : tArg.ToString());
                }
            }
            return sb.ToString();
        }
    }
}
