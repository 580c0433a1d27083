using DG.Tweening;
using System.Collections;
using UnityEngine;

/// <summary>
/// 撤销
/// </summary>
public class DaoJuCheXiaoTrigger : MonoBehaviour
{
    private void Start()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        // Reacts only to a collider whose object is named exactly "hammer01".
        if (other.transform.name == "hammer01")
        {
            Debug.Log("123"); 
            var eulerAngles = transform.parent.transform.rotation;
            RENLAVO.DDLog.Log(eulerAngles);
            // Tilts the Euler z angle to 30 degrees, keeping x and y.
            eulerAngles = Quaternion.Euler(eulerAngles.eulerAngles.x, eulerAngles.eulerAngles.y, 30);
            transform.parent.transform.DORotateQuaternion(eulerAngles, 1f);
        }
    }
    IEnumerator Time被击中()
    {
        yield return new WaitForSeconds(1);
        
    }
}
