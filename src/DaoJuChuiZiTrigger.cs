using UnityEngine;

/// <summary>
/// 锤子
/// </summary>
public class DaoJuChuiZiTrigger : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Empty, so it does nothing per frame.
    /// </summary>
    private void Update()
    {
    }
   
}
