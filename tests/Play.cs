// The tests' one helper: a start-program session on a fresh save folder and a seeded Random, so
// each test plays as a player would, through the scene table and the given scripts.
using System;
using System.IO;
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
        UnityEngine.Random.InitState(1);
        Session = new Session(Out);
    }

    /// <summary>Starts in scene Main (or another), after any prefs the test sets up.</summary>
    protected void Start(string scene = "Main") { Session.Start(scene); }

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
