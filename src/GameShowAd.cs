/*
 * Calls DDAd's PageAdShow with null once, when the object starts.
 */
using UnityEngine;

public class GameShowAd : MonoBehaviour {

	void Start () {
        RENLAVO.DDAd.sInstance.PageAdShow(null);
    }
}
