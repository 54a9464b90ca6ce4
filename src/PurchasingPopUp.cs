using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The garage's buy question. VehicleSelection sets isPurchase (the cash allows it) and
/// PurchasingType (true for a vehicle, false for a colour) when it opens this pop-up.
/// </summary>
public class PurchasingPopUp : MonoBehaviour
{
    public bool isPurchase;
    public bool PurchasingType;
    public Text msg;
    public GameObject buyBtn;

    void OnEnable()
    {
        if (isPurchase)
        {
            msg.text = "Do you want to buy it?";
        }
        else
        {
            msg.text = "You don't have enough cash";
        }
        buyBtn.SetActive(isPurchase);
    }

    public void BuyBtnClicked()
    {
        if (isPurchase)
        {
            VehicleSelection vehicleSelection = FindObjectOfType<VehicleSelection>();
            if (PurchasingType)
            {
                vehicleSelection.PurchaseActiveVehicle();
            }
            else
            {
                vehicleSelection.PurchaseActiveColor();
            }
        }
        gameObject.SetActive(false);
    }

    public void BackBtnClicked()
    {
        gameObject.SetActive(false);
    }
}
