/*
 * Handles store button callbacks. Each one shows the UIManager buyedOver object, plays a general
 * reward sound, adds a fixed amount to the "gold" or "wing" integer kept in Global.data, and
 * raises a Global update flag. The double-gold grant is one-time: its state is the stored
 * "doubleGold" bool, which OnEnable mirrors into the button sprite, and the callback checks that
 * sprite.
 */
using UnityEngine;

public class StoreMenu : MonoBehaviour
{
    public AudioReward audioReward;

    int temp_goldNum;

    int temp_drillNum;

    void OnEnable()
    {
        // Runs each time the menu is enabled, so a grant saved earlier shows as bought.
        if (Global.data.DataReadBool("doubleGold", false))
        {
            doublePrice.spriteName = "null";
            doubleGoldButton.spriteName = "button_buyed";
        }
        else
        {
            doubleGoldButton.spriteName = "button_emeny";
        }

    }
    public UISprite doubleGoldButton;
    public UISprite doublePrice;
    void CofferMenu_doubleCoinCallback()
    {
        // The sprite name is the only guard; once it is "button_buyed", later calls do nothing.
        if(doubleGoldButton.spriteName=="button_emeny")
        {
            NGUITools.SetActive(UIManager.Instance.buyedOver,true);

            audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);

            doubleGoldButton.spriteName = "button_buyed";

            Global.data.DataWrite("doubleGold", true);

            doublePrice.spriteName = "null";

        }
        
    }

    void CofferMenu_Coin03Callback()
    {
        NGUITools.SetActive(UIManager.Instance.buyedOver,true);

        audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);

	    // Read, add, write back: a stored 2500 becomes 12500.
	    temp_goldNum = Global.data.DataReadInt("gold", 0);    
        temp_goldNum += 10000;   
        Global.data.DataWrite("gold", temp_goldNum);

        Global.update_cofferCoin = true;
       
    }

    void CofferMenu_Coin04Callback()
    {
        NGUITools.SetActive(UIManager.Instance.buyedOver,true);

        audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);

		temp_goldNum = Global.data.DataReadInt("gold", 0);
		temp_goldNum += 50000;
		Global.data.DataWrite("gold", temp_goldNum);

        Global.update_cofferCoin = true;

        
    }

    void CofferMenu_Drill01Callback()
    {
        NGUITools.SetActive(UIManager.Instance.buyedOver,true);

        audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);

        // Drill amounts are stored under the "wing" key.
        temp_drillNum = Global.data.DataReadInt("wing", 0);
        temp_drillNum += 100;
        Global.data.DataWrite("wing", temp_drillNum);

        Global.update_cofferWing = true;

    }

    void CofferMenu_Drill02Callback()
    {
        NGUITools.SetActive(UIManager.Instance.buyedOver,true);

        audioReward.PlayRewardAudio(AudioReward.AudioKind.Audio_OpenGeneral);

        temp_drillNum = Global.data.DataReadInt("wing", 0);
        temp_drillNum += 500;
        Global.data.DataWrite("wing", temp_drillNum);

        Global.update_cofferWing = true;

    }

   

   

}
