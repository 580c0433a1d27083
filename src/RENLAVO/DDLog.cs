/*
 * Routes logging calls to the Unity console: most public methods turn their arguments into one
 * string through a DDFormat routine, which also returns a file and line, and pass it on with an
 * optional context object. When the last argument is a UnityEngine.Object it becomes the message's
 * context, so selecting the message in the console highlights that object. Errors and warnings
 * follow the same path to Debug.LogError and Debug.LogWarning.
 */
using System.Diagnostics;
using System.Collections.Generic;

using Debug = UnityEngine.Debug;

namespace RENLAVO
{
public class DDLog
{
    public class TimePair
    { 
        public float currentTime;
        public float lastTime;
    }
    public static Dictionary<string, TimePair> myTimes = new Dictionary<string, TimePair>();

    public static void LogSlow(params object[] args)
    {
    }


    static bool mFirstCall = true;

	static bool isDevelopmentBuild()
	{
		// Returns true as written, so every message takes the prefixed branch below.
		return true;
	}

	static void myLog(string file, int line, string str, UnityEngine.Object obj=null)
	{
		// The file and line arguments are unused in both branches; only the prefix differs.
		if(!isDevelopmentBuild())
		  ///真机打包上线时 不包含文件名和行数 引用具体cs文件
		   Debug.Log(str, obj);
		else 
		   Debug.Log("〓〓〓〓〓〓〓〓》" + str, obj);
    }

	static void myLogError(string file, int line, string str, UnityEngine.Object obj=null)
	{
		if(!isDevelopmentBuild())
		   Debug.LogError(str, obj);
		else
		   Debug.LogError("〓〓〓〓〓〓〓〓》" + str, obj);
    }

	static void myLogWarning(string file, int line, string str, UnityEngine.Object obj=null)
	{
		if(!isDevelopmentBuild())
		   Debug.LogWarning(str, obj);
        else
            Debug.LogWarning("〓〓〓〓〓〓〓〓》" + str, obj);
    }

	public static void Log(params object[] args)
	{
		string file;
		int line;
		// Format1 fills file and line through out parameters alongside the formatted text.
		string str = DDFormat.Format1(out file, out line, args);

		// Only Log checks for an empty argument list; the other methods read the last argument
		// directly and need at least one.
		if(args.Length>0 &&  args[args.Length - 1] is UnityEngine.Object)
		{
		   myLog(file, line, str, args[args.Length-1] as UnityEngine.Object);
		}
		else
		   myLog(file, line, str);
	}

	public static void LogError(params object[] args)
    {
		string file;
		int line;
		string str = DDFormat.Format1(out file, out line, args);


		if(args[args.Length - 1] is UnityEngine.Object)
		{
			 myLogError(file, line, str, args[args.Length-1] as UnityEngine.Object);
		}
		else
			 myLogError(file, line, str);

    }
	/// <summary>
	/// Behaves exactly like LogError.
	/// </summary>
	public static void LogError1(params object[] args)
	{
		string file;
		int line;
		string str = DDFormat.Format1(out file, out line, args);

		if(args[args.Length - 1] is UnityEngine.Object)
		{
			myLogError(file, line, str, args[args.Length-1] as UnityEngine.Object);
		}
		else
			myLogError(file, line, str);
	}

	public static void LogWarning(params object[] args)
    {
		string file;
		int line;
		string str = DDFormat.Format1 (out file, out line, args);

		if(args[args.Length - 1] is UnityEngine.Object)
		{
			myLogWarning(file, line, str, args[args.Length-1] as UnityEngine.Object);
		}
		else
			myLogWarning(file, line, str);
    }

	//打印当前方法
	public static void LogMethod()
	{
		System.Diagnostics.StackTrace stackTrace = new StackTrace(true); // determine line number
		// Frame 0 is LogMethod itself, so frame 1 is its caller, whose reflected type and method
		// name are printed through Log1.
		StackFrame lastFrame = stackTrace.GetFrame(1);

		var methodInfo = lastFrame.GetMethod();

		var classType = methodInfo.ReflectedType;
		string str = "调用了方法 " + classType.Name + " => " + methodInfo.Name;

		Log1(str);
	}

	/// <summary>
	/// Log0 and Log1 behave like Log but without the empty-argument check.
	/// </summary>
	public static void Log0(params object[] args)
	{
		string file;
		int line;
		string str = DDFormat.Format1(out file, out line, args);
		if(args[args.Length - 1] is UnityEngine.Object)
		{
			myLog(file, line, str, args[args.Length-1] as UnityEngine.Object);
		}
		else
			myLog(file, line, str);
	}
	public static void Log1(params object[] args)
	{
		string file;
		int line;
		string str = DDFormat.Format1(out file, out line, args);
		if(args[args.Length - 1] is UnityEngine.Object)
		{
			myLog(file, line, str, args[args.Length-1] as UnityEngine.Object);
		}
		else
			myLog(file, line, str);
	}
	/// <summary>
	/// Log2, Log3 and Log4 match Log1 except for which DDFormat routine builds the text.
	/// </summary>
	public static void Log2(params object[] args)
	{
		string file;
		int line;
		string str = DDFormat.Format2(out file, out line, args);
		if(args[args.Length - 1] is UnityEngine.Object)
		{
			myLog(file, line, str, args[args.Length-1] as UnityEngine.Object);
		}
		else
			myLog(file, line, str);
	}

	public static void Log3(params object[] args)
	{
		string file;
		int line;
		string str = DDFormat.Format3(out file, out line, args);
		if(args[args.Length - 1] is UnityEngine.Object)
		{
			myLog(file, line, str, args[args.Length-1] as UnityEngine.Object);
		}
		else
			myLog(file, line, str);
	}

	public static void Log4(params object[] args)
	{
		string file;
		int line;
		string str = DDFormat.Format4(out file, out line, args);
		if(args[args.Length - 1] is UnityEngine.Object)
		{
			myLog(file, line, str, args[args.Length-1] as UnityEngine.Object);
		}
		else
			myLog(file, line, str);
	}
}
}
