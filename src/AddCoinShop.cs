/*
 * Shows the saved coin count in a label found by a fixed scene path at start, and pushes the Shop
 * scene from its button handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddCoinShop : MonoBehaviour {
    Text coinText;
	// Use this for initialization
	void Start () {
        coinText = GameObject.Find("/Canvas/BG/coin金币/Text").GetComponent<Text>();
        coinText.text = GamePref.sInstance.Coin金币数.ToString();
	}


    public void CoinBtn()
    {
        RENLAVO.DDLoadLevel.PushScene("Shop");
    }    
	
}
