using UnityEngine;

/// <summary>
/// Buys medikits for the store; it sits beside Store_Selection_Handler and uses its buy popup.
/// </summary>
public class Store_ScreenUI : MonoBehaviour
{
    /// <summary>
    /// Buys medikit id of inventory type 0: gold is taken and the count saved under the medikit's
    /// name goes up by one; without enough gold only the fail panel shows.
    /// </summary>
    public void SubItemClicked(int id)
    {
        Store_Inventroy inventory = Singleton<Game_Controller>.Instance.ref_Store_Inventory;
        Store_Inventroy.Inventory_Sub_Type medikit = inventory.ref_Inventory_Types[0].ref_Inventory_Sub_Types[id];
        Store_Selection_Handler store = GetComponent<Store_Selection_Handler>();
        bool bought = inventory.isValidPurchase(medikit.price);
        if (bought)
        {
            inventory.Consume_Total_Gold(medikit.price);
            PlayerPrefs.SetInt(medikit.inventory_Sub_name, PlayerPrefs.GetInt(medikit.inventory_Sub_name, 0) + 1);
        }
        store.ref_buy_Popup.SetActive(true);
        store.ref_fail_buy_Popup.SetActive(!bought);
        store.ref_comp_buy_Popup.SetActive(bought);
    }
}
