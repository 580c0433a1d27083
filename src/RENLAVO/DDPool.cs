using UnityEngine;
using UnityEngine.SceneManagement;

namespace RENLAVO
{
    /// <summary>
    /// Spawns effects and sounds by their Resources name. Nothing is pooled: a spawn is a fresh
    /// Instantiate and Despawn destroys it. A sound key may name an AudioClip or a prefab holding an
    /// AudioSource; a sound object is destroyed when its clip ends (unless looped).
    /// </summary>
    public class DDPool
    {
        static AudioSource sMusic;

        /// <summary>
        /// The object is put into aScene, so it goes away with the scene that asked for it.
        /// </summary>
        public static GameObject SpawnGO(Scene aScene, string aKey)
        {
            GameObject tGo = (GameObject)UnityEngine.Object.Instantiate(DDResourcesDD.Load(aKey));
            SceneManager.MoveGameObjectToScene(tGo, aScene);
            return tGo;
        }

        public static ParticleSystem SpawnPS(Scene aScene, string aKey)
        {
            return SpawnGO(aScene, aKey).GetComponent<ParticleSystem>();
        }

        public static AudioSource SpawnAS(Scene aScene, string aKey)
        {
            AudioSource tSource = mySpawnAudio(aKey, false);
            SceneManager.MoveGameObjectToScene(tSource.gameObject, aScene);
            return tSource;
        }

        public static AudioSource SpawnAS(string aKey)
        {
            return mySpawnAudio(aKey, false);
        }

        /// <summary>
        /// The music survives scene loads; aStopLast stops the music started before.
        /// </summary>
        public static void PlayMusic(string aKey, bool aLoop, bool aStopLast)
        {
            if (aStopLast && sMusic != null)
            {
                UnityEngine.Object.Destroy(sMusic.gameObject);
            }
            sMusic = mySpawnAudio(aKey, aLoop);
            UnityEngine.Object.DontDestroyOnLoad(sMusic.gameObject);
        }

        public static void Despawn(Transform aTransform)
        {
            UnityEngine.Object.Destroy(aTransform.gameObject);
        }

        static AudioSource mySpawnAudio(string aKey, bool aLoop)
        {
            UnityEngine.Object tAsset = DDResourcesDD.Load(aKey);
            AudioSource tSource;
            if (tAsset is AudioClip)
            {
                GameObject tGo = new GameObject(aKey);
                tSource = tGo.AddComponent<AudioSource>();
                tSource.clip = (AudioClip)tAsset;
            }
            else
            {
                GameObject tGo = (GameObject)UnityEngine.Object.Instantiate(tAsset);
                tSource = tGo.GetComponent<AudioSource>();
            }
            tSource.loop = aLoop;
            tSource.Play();
            if (!aLoop)
            {
                UnityEngine.Object.Destroy(tSource.gameObject, tSource.clip != null ? tSource.clip.length : 0f);
            }
            return tSource;
        }
    }
}
