/*
 * Times an obstacle hint: 0.1 seconds in, if the slot panel reports an obstacle, the hint panel
 * appears and spins; half a second later its inner mesh gets a loaded material.
 */
using RENLAVO;
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class GameZhiYin : MonoBehaviour {
    public GameObject zhangaiPanel;
    private GameObject bombPanel;
    private GameObject zhangaiGO;
    private GameObject bombGO;
    void Start() {

    }
    IEnumerator gamezhiyin游戏指引() {
        yield return new WaitForSeconds(0.1f);
        if (SlotPanel.Instance.isZhangAi) {
            zhangaiPanel.gameObject.SetActive(true);
            // FastBeyond360 turns the 360-degree Y target into one full spin over a second rather
            // than no rotation.
            zhangaiPanel.transform.GetChild(0).transform.DORotate(new Vector3(0, 360, 0), 1, RotateMode.FastBeyond360);
        }
        yield return new WaitForSeconds(0.5f);
        if (SlotPanel.Instance.isZhangAi) {
            zhangaiPanel.transform.GetChild(0).transform.GetChild(0).transform.GetComponent<MeshRenderer>().material = DDResourcesDD.Load<Material>("Materials/6障碍块");
        }
    }
}
