/*
 * Extension methods that let any component spawn named pooled objects (a sprite object, a click
 * sound and a particle effect) and hand a component or game object back to the pool by its
 * transform.
 */
using UnityEngine;

public static class ____GamePool
{
    public static GameObject SpawnXJL小精灵(this Component aComponent)
    {
        return RENLAVO.DDPool.SpawnGO(aComponent.gameObject.scene, "小精灵");
    }

    public static AudioSource SpawnCDDJSY菜单点击声音(this Component aComponent)
    {
        // Unlike the other two spawners, this one does not pass the caller's scene.
        return RENLAVO.DDPool.SpawnAS("菜单点击声音");
    }

    public static ParticleSystem SpawnCDLZ菜单粒子(this Component aComponent)
    {
        return RENLAVO.DDPool.SpawnPS(aComponent.gameObject.scene, "菜单粒子");
    }

    public static void Despawn(this Component aComponent)
    {
        RENLAVO.DDPool.Despawn(aComponent.transform);
    }

    public static void Despawn(this GameObject aGameObject)
    {
        RENLAVO.DDPool.Despawn(aGameObject.transform);
    }
}
