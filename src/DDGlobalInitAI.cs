/*
 * Sets up the persistent shared-components object the first time a scene with this component
 * wakes; later wakes find it by name and return.
 */
using UnityEngine;
using RENLAVO;

/// <summary>
/// Global init AI.
/// 
/// Assetbundle初始化EM
/// 
/// 
/// </summary>
public class DDGlobalInitAI : MonoBehaviour
{
    static bool sCatchLogError = false;
    static bool sGlobalInit = false;

    [System.NonSerialized]
    private static string DD_LIB_VERSION = "V109-2018-06-06";    //这里會顯示libdd.a的版本號, 修改版本後要重新出包

    void Awake()
    {
        if (!sCatchLogError)
        {
            sCatchLogError = true;
        }

        if (GameObject.Find("DDShareComponents"))
        {
            return;
        }
        else
        {
            UnityEngine.Object 模板 = DDResourcesDD.Load("DDShareComponents");
            GameObject qqq模板克隆 = Instantiate(模板) as GameObject;
            // Instantiate appends "(Clone)" to the name, so restoring it lets the GameObject.Find
            // above match in later scenes.
            qqq模板克隆.name = 模板.name;
            DontDestroyOnLoad(qqq模板克隆);
            // Runs GameGlobalInit.Init and the GAv4 child's MyAwake once per process.
            if (!sGlobalInit)
            {
                sGlobalInit = true;

                GameGlobalInit.Init();
                GameObject.Find("DDShareComponents/GAv4").GetComponent<DDGAv4Init>().MyAwake();
            }
        }
    }
}
