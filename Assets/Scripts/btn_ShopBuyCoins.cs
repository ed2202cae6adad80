/*
 * Coin-pack purchase button that works by polling: a click sets Shop.cashBoughtFlag to -1 and
 * posts btnNumber to JCBridge.inAppRequest, and Update checks JCBridge.inAppResponse each frame
 * for the outcome. A reply of 1 to 4 adds Shop.cashPack at that index to the saved "availableCash"
 * and puts the amount in cashBoughtFlag; a reply of -1 puts 0 there.
 */
using System;
using UnityEngine;

[Serializable]
public class btn_ShopBuyCoins : MonoBehaviour
{
    public int btnNumber;

    public btn_ShopBuyCoins()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Zeroing the response after handling means each reply is credited once, even when several
        // of these buttons run Update in the same frame; any other nonzero value is cleared
        // without effect.
        if (JCBridge.inAppResponse != 0)
        {
            switch (JCBridge.inAppResponse)
            {
                case 1: print("INAPP_1 Purchased");
                    // With availableCash at 500 and Shop.cashPack[1] at 250, the saved total
                    // becomes 750 and cashBoughtFlag becomes 250.
                    PlayerPrefs.SetInt("availableCash", PlayerPrefs.GetInt("availableCash") + Shop.cashPack[1]);
                    Shop.cashBoughtFlag = Shop.cashPack[1];
                    break;
                case 2: print("INAPP_2 Purchased");
                    PlayerPrefs.SetInt("availableCash", PlayerPrefs.GetInt("availableCash") + Shop.cashPack[2]);
                    Shop.cashBoughtFlag = Shop.cashPack[2];
                    break;
                case 3: print("INAPP_3 Purchased");
                    PlayerPrefs.SetInt("availableCash", PlayerPrefs.GetInt("availableCash") + Shop.cashPack[3]);
                    Shop.cashBoughtFlag = Shop.cashPack[3];
                    break;
                case 4: print("INAPP_4 Purchased");
                    PlayerPrefs.SetInt("availableCash", PlayerPrefs.GetInt("availableCash") + Shop.cashPack[4]);
                    Shop.cashBoughtFlag = Shop.cashPack[4];
                    break;
                case -1: print("Failed Purchased");
                    Shop.cashBoughtFlag = 0;
                    break;
            }
            JCBridge.inAppResponse = 0;
        }
    }

    public virtual void OnMouseUpAsButton()
    {
        Shop.cashBoughtFlag = -1;
        // A btnNumber outside 1 to 4 sets the flag but sends no request.
        if (btnNumber == 1)
            JCBridge.inAppRequest = 1;
        if (btnNumber == 2)
            JCBridge.inAppRequest = 2;
        if (btnNumber == 3)
            JCBridge.inAppRequest = 3;
        if (btnNumber == 4)
            JCBridge.inAppRequest = 4;
    }

    public virtual void Main()
    {
    }
}
