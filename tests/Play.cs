// The tests' one helper: a start-program session on a fresh save folder and a seeded Random, so
// each test plays as a player would, through the scene table and the given scripts.
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    protected readonly StringWriter Out = new StringWriter();
    protected readonly Session Session;
    readonly string mDir = Path.Combine(Path.GetTempPath(), "ddgame-test-" + Guid.NewGuid().ToString("N"));

    protected Play()
    {
        Environment.SetEnvironmentVariable("DD_DATA_DIR", mDir);
        FreshStatics(typeof(GameManager).Assembly);
        UnityEngine.Random.InitState(1);
        Session = new Session(Out);
    }

    /// <summary>Each test is a new launch of the game: the scripts' static state starts again.</summary>
    static void FreshStatics(Assembly game)
    {
        foreach (Type t in game.GetTypes())
        {
            if (t.ContainsGenericParameters) continue;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            }
            if (t.TypeInitializer != null) RunInitializer(t.TypeInitializer);
        }
    }

    /// <summary>Runs a static constructor again (reflection's Invoke does nothing once it has run).</summary>
    static void RunInitializer(ConstructorInfo cctor)
    {
        var dm = new DynamicMethod("cctor", null, Type.EmptyTypes, cctor.DeclaringType.Module, true);
        ILGenerator il = dm.GetILGenerator();
        il.Emit(OpCodes.Call, cctor);
        il.Emit(OpCodes.Ret);
        dm.Invoke(null, null);
    }

    /// <summary>Starts in scene Main (or another), after any prefs the test sets up.</summary>
    protected void Start(string scene = "Main") { Session.Start(scene); }

    /// <summary>Quits and launches the game again on the same save folder.</summary>
    protected void Relaunch(string scene = "Main") { FreshStatics(typeof(GameManager).Assembly); Session.Start(scene); }

    protected void Run(params string[] commands)
    {
        foreach (string c in commands) Session.Run(c);
    }

    protected static GameObject Find(string path) { return GameObject.Find(path); }

    protected static string Scenes()
    {
        var names = new string[UnityEngine.SceneManagement.SceneManager.sceneCount];
        for (int i = 0; i < names.Length; i++) names[i] = UnityEngine.SceneManagement.SceneManager.GetSceneAt(i).name;
        return string.Join(" ", names);
    }

    public void Dispose()
    {
        EngineHost.Reset();
        try { Directory.Delete(mDir, true); } catch (IOException) { }
    }
}
