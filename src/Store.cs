/*
 * Runs the store panel: it slides in with a tween and offers three currency packs bought through
 * IntegrationManager. Two seconds after Start it fills each price label. It uses the store's
 * localized price for each SKU, or a default built from PriceVales.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using  UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Store : MonoBehaviour {

    public TweenPosition tweenPos;
    public Text[] goldPrices;
    public string[] SKU = { "gp_1","gp_2","gp_3"};
    public int[] PriceVales = { 1,3,5};
    // Use this for initialization
    void Start()
    {

        tweenPos.enabled = true;
            tweenPos.ResetToBeginning();
            tweenPos.PlayForward();
        // The delay gives IntegrationManager time to fetch prices before they are read.
        Invoke("SetServerValues", 2f);
    }
	
	// Update is called once per frame
	void Update () {
    }



    public void BackBtnClicked()
    {

        // In the main menu the panel is destroyed, and in other scenes it is only hidden.
        if(SceneManager.GetActiveScene().name == "MainMenu")
        {
            Destroy(this.gameObject);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
        
    }

    public void Back_BtnClicked()
    {
     
         this.gameObject.SetActive(false);
       

    }
    #region  IAP_FUNCTIONS


  

    public void CurrencyPack(string val)
    {
        IntegrationManager.Instance.Purchase_Consumable(val);
    }
    #endregion

    void SetServerValues()
    {
        print("server values");
        string str;
        // SKU and goldPrices need at least as many entries as PriceVales.
        for (int i = 0; i < PriceVales.Length; i++)
        {
            str = IntegrationManager.Instance.getLocalizePrice(SKU[i]);
            if (str != "")
            {
                goldPrices[i].text = str;
            }
            else
            {
                // An empty price string falls back to a default, so a value of 3 shows "3.99$".
                goldPrices[i].text = PriceVales[i] + ".99$";
            }
        }   
    }
}
