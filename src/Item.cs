/*
 * Data holder for one item: slot type, stat bonus, prices in GP and essence, crafting time in time
 * slots, and whether it is equipped.
 */
using UnityEngine;
using System;

[Serializable]
public class Item : MonoBehaviour
{
    public string _ItemName = string.Empty;
    public string _ItemDesc = string.Empty;
    public ItemType _IType = ItemType.Weapon;
    public StatType _StatBoost;
    public int boostAmount;
    public int TimeSlotsToCraft = 1;
    public int GPPrice;
    public int EssenceCraftPrice;
    
    public bool isEquipped;
    
}
