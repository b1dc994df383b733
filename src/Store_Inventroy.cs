using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The store's goods by type (0 medikits, 1 weapons in the order of the store's weapon list) and
/// the player's gold, both kept in PlayerPrefs: "Gold", a flag of 1 under each unlocked weapon's
/// name, and the numbers of the bought weapons under "WeaponsList".
/// </summary>
public class Store_Inventroy : MonoBehaviour
{
    [System.Serializable]
    public class Inventory_Sub_Type
    {
        public string inventory_Sub_name;
        public int price;
    }

    [System.Serializable]
    public class Inventory_Type
    {
        public Inventory_Sub_Type[] ref_Inventory_Sub_Types;
    }

    public Inventory_Type[] ref_Inventory_Types;

    private List<int> bought_Weapons;

    public bool isValidPurchase(int price)
    {
        return PlayerPrefs.GetInt("Gold", 0) >= price;
    }

    public void Consume_Total_Gold(int amount)
    {
        PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold", 0) - amount);
    }

    public void unlockWeapon(string weapon_name)
    {
        PlayerPrefs.SetInt(weapon_name, 1);
    }

    /// <summary>
    /// Adds to the list saved before, which is read once, so UpdateGunStatus keeps earlier buys.
    /// </summary>
    public void Set_WeaponsList(int weapon_no)
    {
        if (bought_Weapons == null)
        {
            bought_Weapons = PlayerPrefs.GetString("WeaponsList").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
        }
        bought_Weapons.Add(weapon_no);
    }

    public void UpdateGunStatus()
    {
        PlayerPrefs.SetString("WeaponsList", string.Join(",", bought_Weapons));
    }
}
