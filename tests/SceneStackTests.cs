// The scene stack (through the given DDLoadLevel) and the DOTween samples, through the start
// program's session and scene table.
using RENLAVO;
using UnityEngine;
using Xunit;

public class SceneStackTests : Play
{
    /// <summary>
    /// The stack as traced: Basics, then a push gives "Basics Sequences" and another push a third
    /// scene; ReplaceTop swaps only that top scene, PopScene drops it, and LoadRoot leaves
    /// Sequences alone.
    /// </summary>
    [Fact]
    public void LoadRootPushPopAndReplaceTopKeepTheStack()
    {
        Start("Basics");
        DDLoadLevel.PushScene("Sequences");
        // The short wait lets each change take effect before Scenes() reads the loaded scenes.
        Run("wait 0.1");
        Assert.Equal("Basics Sequences", Scenes());
        DDLoadLevel.PushScene("Basics");
        Run("wait 0.1");
        Assert.Equal("Basics Sequences Basics", Scenes());
        DDLoadLevel.ReplaceTop("Sequences");
        Run("wait 0.1");
        Assert.Equal("Basics Sequences Sequences", Scenes());
        DDLoadLevel.PopScene();
        Run("wait 0.1");
        Assert.Equal("Basics Sequences", Scenes());
        DDLoadLevel.LoadRoot("Sequences");
        Run("wait 0.1");
        Assert.Equal("Sequences", Scenes());
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void DOTweenSamplesMoveTheirTargets()
    {
        Start("Basics");
        Transform cubeA = Object.FindObjectOfType<Basics>().cubeA;
        Run("wait 0.5");
        // Partway through its move, x lies between the bounds, short of its end at -2.
        Assert.InRange(cubeA.position.x, -1.9f, -0.1f);
        Run("wait 0.6");
        // At 1.1 seconds in all, the cube sits exactly on its end point.
        Assert.Equal(new Vector3(-2, 2, 0), cubeA.position);

        Run("load Sequences");
        Transform target = Object.FindObjectOfType<Sequences>().target;
        // Taken before the wait, so the check measures a rise of at least 1 over one second.
        float y0 = target.position.y;
        Run("wait 1");
        Assert.InRange(target.position.y - y0, 1f, 99f);
        Assert.Empty(EngineHost.Errors);
    }
}
