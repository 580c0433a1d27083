/*
 * Shows a single persistent busy indicator from a canvas prefab named "DDHourGlass" and spins it
 * each frame. It uses unscaled real time, so it keeps turning while Time.timeScale is 0.
 */
using UnityEngine;

namespace RENLAVO
{
	public class DDHourGlass : MonoBehaviour
	{
		private float CIRCLE_TIME = 3f;
		private float mAngle;
		
		private float lastTime;
		
		public static void ShowHourGlass()
		{
			// The name lookup keeps at most one indicator; the rename below is what makes the copy
			// findable.
			if(GameObject.Find("DDHourGlass"))
			{
				return;
			}
			
			var container = DDResourcesDD.Load("DDHourGlassCanvas") as GameObject;
			
			container = GameObject.Instantiate(container);
			container.name = "DDHourGlass";
			GameObject.DontDestroyOnLoad(container);
		}
		
		public static void HideHourGlass()
		{	
			var go = GameObject.Find("DDHourGlass");
			if(go)
			{
				GameObject.Destroy(go);
			}
		}
		
		// Use this for initialization
		void Start ()
		{
			lastTime = Time.realtimeSinceStartup;
		}
		
		// Update is called once per frame
		void Update ()
		{
			var nowTime = Time.realtimeSinceStartup;
			
			myUpdate(nowTime - lastTime);
			
			lastTime = nowTime;
		}
		
		private void myUpdate(float t)
		{
			// One full turn takes CIRCLE_TIME seconds: 0.5 s elapsed adds 0.5 * 360 / 3 = 60
			// degrees.
			mAngle += t * 360f / CIRCLE_TIME;
			if(mAngle > 360f)
			{
				mAngle -= 360f;
			}
			
			
			var qu = Quaternion.Euler(0f, 0f, 360f - mAngle);
			
			transform.rotation = qu;
		}
	}
}
