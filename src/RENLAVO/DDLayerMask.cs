/*
 * Maps GameLayerMaskType values to Unity layer indices by matching enum names against the names of
 * layers 8 to 31, then uses that table to put whole object trees and popup cameras on layers. Each
 * popup scene gets the next enum value above pause, kept per scene in a static dictionary until a
 * sceneUnloaded handler, subscribed on first use, removes it. SetPopupSceneLayer must run for a
 * popup scene before the scene overload of SetGameObjectLayerForCreateGameObject can resolve it.
 * The table values are layer indices, not bit masks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

namespace RENLAVO
{




	public class DDLayerMask
	{

		/// <summary>
		/// Enum value to layer index; getDictionary hands this back directly whenever it is not
		/// empty.
		/// </summary>
		static Dictionary<GameLayerMaskType, int> __mDictionary = new Dictionary<GameLayerMaskType, int>();

		public static Dictionary<GameLayerMaskType, int> getDictionary()
		{
			if (__mDictionary.Count == 0)
			{
			   	Dictionary<GameLayerMaskType, int> dict = new Dictionary<GameLayerMaskType,int>();
				bool isNeedTryAgain = false;
			 	// Unity's built-in layers 0 to 7 are skipped, and unnamed layers are passed over;
			 	// for example, a layer 9 named exactly like an enum member maps that member to 9.
			 	for (int i = 8; i < 32; ++i)
			 	{
			 		string layerName = UnityEngine.LayerMask.LayerToName (i);
					if(layerName.Length==0) continue;
					string[] allEnumStr = System.Enum.GetNames (typeof(GameLayerMaskType));
					for(int j=0; j < allEnumStr.Length; ++j)
					{
						if(layerName ==allEnumStr[j])
						{
							// Add throws ArgumentException if two layers carry the same enum name,
							// so each name may appear on only one layer.
							dict.Add(allEnumStr[j].EnumFromString<GameLayerMaskType>(),i);
							isNeedTryAgain=true;
							break;
						}
					}
			 	}

				if(dict.Count<10)
				{
					isNeedTryAgain=true;
				}

				System.Array array = System.Enum.GetValues(typeof(GameLayerMaskType));
				for(int i=0; i <array.Length; ++i )
				{
					GameLayerMaskType item = (GameLayerMaskType)array.GetValue(i);
					if(!dict.ContainsKey(item))
					{
						isNeedTryAgain=true;
					}
				}

				if(!isNeedTryAgain)
				{
					__mDictionary = dict;
				}

				return dict;
	    }
			return __mDictionary;
    }


		public static bool hasLayerMask(string maskName)
		{
			if(!maskName.HasEnumFromString<GameLayerMaskType>()) return false;
			GameLayerMaskType mask = maskName.EnumFromString<GameLayerMaskType>();
			return getDictionary().ContainsKey(mask);
		}

		public static int getLayerMask(string maskName)
		{
			// Returns the layer index, or 0 (the Default layer) when no project layer matched.
			GameLayerMaskType mask = maskName.EnumFromString<GameLayerMaskType>();
			if(getDictionary().ContainsKey(mask))
				return getDictionary()[mask];
			return 0;
		}

		public static int getLayerMask(GameLayerMaskType layer)
		{
			// Throws KeyNotFoundException when no project layer carries this enum name.
			return getDictionary()[layer];
		}


		static bool sIsSceneUnloadedInited = false;

		static void CreateSceneUnloadedCallback()
		{
			if (sIsSceneUnloadedInited) return;
			sIsSceneUnloadedInited = true;
			SceneManager.sceneUnloaded += (scene1) =>
			{
				RemovePopupSceneLayer(scene1);
			};
		}


		/// <summary>
		/// Scene to assigned popup layer; an unloaded scene's entry is removed, freeing its slot.
		/// </summary>
		static Dictionary<Scene, GameLayerMaskType> m_SceneLayerMask = new Dictionary<Scene, GameLayerMaskType>();
		/// <summary>
		/// 将本场景中的根物体下的所有层级的物体的层设置为指定的层
		/// 注意: 仅仅能对场景根物体的子物体进行操作
		/// 注意: 一个场景只能添加一次
		/// </summary>
		/// <param name="scene">场景索引</param>
		/// <param name="aIsChangeZ">是否修改画布子物体的Z坐标</param>
		public static void SetPopupSceneLayer(Scene scene, bool aIsChangeZ = false)
		{
			CreateSceneUnloadedCallback();
			if (m_SceneLayerMask.ContainsKey(scene))
			{
				DDLog.Log("以及存在场景索引值", scene.GetRootGameObjects()[0]);
				return;
			}

			// 1.根据场景中的Canvas类型设置不同的层(屏幕上方显示的Canvas即为弹出的界面)
			GameObject[] list = scene.GetRootGameObjects();
			bool haveFindCanvas = false;
			for (int i = 0; i < list.Length; i++)
			{
				Canvas canvas = list[i].GetComponentInChildren<Canvas>();
				if (canvas)
				{
					if (haveFindCanvas)
					{
						DDLog.Log("一个场景不可以存在两个画布，不知如何处理", canvas);
						continue;
					}
					haveFindCanvas = true;

					Camera[] cams = canvas.GetComponentsInChildren<Camera>();
					if (cams.Length == 0)
					{
					DDLog.Log("一个画布下面需要存在一个摄像机，不知如何处理");
					}
					else if (cams.Length > 1)
					{
					DDLog.Log("一个画布下面不能存在多个摄像机，不知如何处理", cams[1]);
					}

					// 找到最后一个弹出界面的层
					GameLayerMaskType layer = GameLayerMaskType.pause;
					// Takes the highest layer already given to any registered scene, starting from
					// pause, then adds one: with no popups the scene gets pause + 1, and with one
					// popup at pause + 1 it gets pause + 2.
					foreach (KeyValuePair<Scene, GameLayerMaskType> sceneLayerMask in m_SceneLayerMask)
					{
						// 经验证可以进入多次从而造成多次的层
						if (sceneLayerMask.Key == scene)
						{
							DDLog.LogError("已经设置过Scene Layer Mask", canvas);
						}
						if (sceneLayerMask.Value > layer) layer = sceneLayerMask.Value;
					}
					// 防止越界
					if (layer == GameLayerMaskType.POPUP9)
					{
						DDLog.LogError("用完9个POPUP值了", canvas, canvas.gameObject.scene.name);
						break;
					}

					// 一个新的层
					layer = layer + 1;
					m_SceneLayerMask.Add(scene, layer);

					// 画布也需要被设置
					SetGameObjectLayerForCreateGameObject(canvas.gameObject, scene);

					// 设置Z坐标轴
					if (aIsChangeZ)
					{
						foreach (Transform child in canvas.gameObject.transform)
						{
							//相机不需要设置
							if (child.GetComponent<Camera>())
							{
							}
							else
							{
								DDLog.Log(aIsChangeZ);
								if (aIsChangeZ)
								{
									// Each popup level shifts non-camera children a further -1000
									// in local Z: pause + 1 gives -1000, pause + 2 gives -2000.
									child.transform.ddexSetLocalZ(-1000 * ((int)layer - (int)GameLayerMaskType.pause));
								}
							}
						}
					}

					if (cams.Length > 0)
					{
						// The canvas camera sees only the popup layer, and its depth equals that
						// layer index, so cameras on higher-numbered layers render later and draw
						// over lower ones.
						cams[0].cullingMask = 1 << getLayerMask(layer);
						cams[0].depth = getLayerMask(layer);
					}
				}
			}

		}

		static void RemovePopupSceneLayer(Scene scene)
		{
			m_SceneLayerMask.Remove(scene);
		}

		/// <summary>
		/// 由名字自动查表，赋值，请注意调用时间
		/// </summary>
		/// <param name="go">それ</param>
		public static void SetGameObjectLayerForCreateGameObject(GameObject go, GameLayerMaskType mask)
		{

			go.layer = getLayerMask(mask);
			for (var i = 0; i < go.transform.childCount; i++)
			{
				//遍历含GameObject子级
				SetGameObjectLayerForCreateGameObject(go.transform.GetChild(i).gameObject, mask);
			}
		}
		public static void SetGameObjectLayerForCreateGameObject(GameObject go, int layer)
		{
			go.layer = layer;
			for (var i = 0; i < go.transform.childCount; i++)
			{
				//遍历含GameObject子级
				SetGameObjectLayerForCreateGameObject(go.transform.GetChild(i).gameObject, layer);
			}
		}
		/// <summary>
		/// 根据场景索引查表设置
		/// </summary>
		/// <param name="go">それ</param>
		/// <param name="scene">首先确认是否是DD系统的场景(命名为DD中的枚举), 如果不是那么就是使用过 SetPopupSceneLayer(), 后期代码修改了场景却没有改枚举</param>
		public static void SetGameObjectLayerForCreateGameObject(GameObject go, UnityEngine.SceneManagement.Scene scene)
		{
			// A registered popup scene uses its stored layer; otherwise a scene whose name is an
			// enum member uses that member's layer, and any other scene only logs and leaves go
			// unchanged.
			if (!m_SceneLayerMask.ContainsKey(scene))
			{
				// 1. 非弹出界面层, 首次加载场景时使用
				if (scene.name.HasEnumFromString<GameLayerMaskType>())
				{
					GameLayerMaskType layer = scene.name.EnumFromString<GameLayerMaskType>();
					SetGameObjectLayerForCreateGameObject(go, layer);
					return;
				}
				// 2. 弹出界面层, 对应SetPopupSceneLayer 方法(不过发现只有界面才有场景???)
				DDLog.Log("不存在的场景索引，是否漏了在Start中调用SetPopupSceneLayer()?", scene.GetRootGameObjects()[0]);
				return;
			}
			GameLayerMaskType mask = m_SceneLayerMask[scene];
			SetGameObjectLayerForCreateGameObject(go, mask);

		}
		public static void SetGameObjectLayerForCreateGameObject(GameObject go)
		{
			SetGameObjectLayerForCreateGameObject(go, go.scene);
		}
	}



	public static class __DDLayerMaskGObExtension
	{
		/// <summary>
		/// 将父级物体的Layer赋给本物体及其所有子孙节点
		/// </summary>
		/// <param name="go">Go.</param>
		public static void ddexSetLayer把父Layer赋给本对象及其子孙(this GameObject go)
		{
			// Needs a parent; on a root object the parent is null and this line throws
			// NullReferenceException.
			int layer = go.transform.parent.gameObject.layer;
			DDLayerMask.SetGameObjectLayerForCreateGameObject(go, layer);

		}
	}
}
