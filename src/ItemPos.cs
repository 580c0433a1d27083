/*
 * Records the object's local position shortly after start and can later snap it back there at unit
 * scale, flagging the return on DontDestroy.
 */
using System.Collections;
using UnityEngine;

public class ItemPos : MonoBehaviour
{
    private Vector3 localPos;

    private void Start()
    {
        localPos = transform.localPosition;
        StartCoroutine(PosTime());
    }

    private IEnumerator PosTime()
    {
        // The position is read again after 0.05 seconds so the stored value reflects any placement
        // made right after Start.
        yield return new WaitForSeconds(0.05f);
        localPos = transform.localPosition;
    }

    public void Item回到原来位置()
    {
        DontDestroy.Instance.IsHui回到原来位置 = true;
        // The flag is set before this check, so it is raised even when no position is restored.
        if (localPos.y == 0 && localPos.x == 0) return;
        transform.localPosition = localPos;
        transform.localScale = Vector3.one;
    }
}
