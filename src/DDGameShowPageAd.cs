using UnityEngine;
using RENLAVO;

[ExecuteInEditMode]
public class DDGameShowPageAd : MonoBehaviour {

	// Awake, Start are called on once.
	// Update are called every frame.


	void Awake()
	{
		// In edit mode Update calls this every frame, so a renamed object gets its name back at
		// once.
		if(!Application.isPlaying && name != "DDGameShowPageAd")
		{
			name = "DDGameShowPageAd";
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		if(Application.isPlaying)
			DDAd.sInstance.PageAdShow();
	}
	
	// Update is called once per frame
	void Update () {
		//make editor change name also effect
		Awake();
	}
	
}
