/*
 * Treats loaded scenes as a stack whose top is the last scene index. Each load first decides how
 * many top scenes to drop, then either replaces everything with a single-mode load or loads the
 * new scene additively and unloads the dropped ones once it has loaded.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace RENLAVO
{
/// <summary>
/// 加载简易方法.
/// 注意: 使用伪栈, 每次进入新场景为PushScene，退出场景为PopScene
/// </summary>
public class DDLoadLevel : MonoBehaviour
{
    public DDLoadLevel()
    {
    }

    public static void LoadByKeep(string sceneName, int sceneCountToKeep)
    {
        // Pop count is scenes loaded minus scenes to keep; with 3 loaded and 1 kept, 2 are popped.
        PopAndPushScene(sceneName, SceneManager.sceneCount - sceneCountToKeep);
    }

    public static void LoadByPop(string sceneName, int sceneCountToPop)
    {
        PopAndPushScene(sceneName, sceneCountToPop);
    }

    public static void ReplaceTop(string sceneName)
    {
        LoadByPop(sceneName, 1);
    }

    public static void LoadRoot(string sceneName)
    {
        LoadByKeep(sceneName, 0);
    }

    public static void PushScene(string sceneName)
    {
        LoadByKeep(sceneName, SceneManager.sceneCount);
    }

    public static void PopScene(int sceneCountToPop = 1)
    {
        lastPopSceneFrameCount = Time.frameCount;
        // Unloads from the top index down; with 3 scenes and the default of 1, only index 2 is
        // unloaded.
        for (int i = SceneManager.sceneCount - 1; i > SceneManager.sceneCount - 1 - sceneCountToPop; i--)
        {
            SceneManager.UnloadSceneAsync(
                SceneManager.GetSceneAt(i));

        }
    }

    static int lastPopSceneFrameCount = -1;
    static void PopAndPushScene(string sceneName, int sceneCountToPop)
    {
        // Popping every scene is done by a single-mode load, which replaces all of them, as
        // LoadRoot does.
        if (SceneManager.sceneCount == sceneCountToPop)
        {
            SceneManager.LoadScene(sceneName);
            return;
        }

        List<Scene> oldScenes = new List<Scene>();
        for (int i = 0; i < sceneCountToPop; i++)
        {
            Scene scene = SceneManager.GetSceneAt(SceneManager.sceneCount - 1 - i);
            oldScenes.Add(scene);
        }

        SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);

        UnityAction<Scene, LoadSceneMode> action = null;
        action = (Scene newScene, LoadSceneMode mode) =>
        {
            foreach (Scene scene in oldScenes)
            {
                SceneManager.UnloadSceneAsync(scene);
            }
            // The handler removes itself, so it runs only for the first sceneLoaded event after
            // this load.
            SceneManager.sceneLoaded -= action;
        };
        SceneManager.sceneLoaded += action;
    }
}
}
