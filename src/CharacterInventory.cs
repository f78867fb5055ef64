using UnityEngine;
using System;

/// <summary>
/// The player's class, profession, colour, purse, concoction counters and items. It lives on
/// "Player", persists across scene loads and is what SaveLoad writes.
/// </summary>
[Serializable]
public class CharacterInventory : MonoBehaviour
{
    public static CharacterInventory current;

    public PlayerClass _pClass;
    public PlayerProfession _pProf;
    public Color _pPColor;
    public int curGP;
    public int curEssence;
    public int numPotions;
    public int numElixirs;
    public int numDraughts;
    public int numStrikes;
    /// <summary>
    /// Empty slots are null. Thirty slots, as many as Inventory has unequipped cards.
    /// </summary>
    public Item[] _pInv = new Item[30];

    void Awake()
    {
        current = this;
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Puts the item into the first empty slot. A full inventory takes nothing.
    /// </summary>
    public void addItem(Item item){
        for(int i = 0; i < _pInv.Length; i++){
            if(_pInv[i] == null){
                _pInv[i] = item;
                return;
            }
        }
    }

    /// <summary>
    /// The tier reached in a slot: the highest boostAmount of the owned items of that type, 0 when
    /// none.
    /// </summary>
    public int SlotCheck(ItemType type){
        int lvl = 0;
        foreach(Item item in _pInv){
            if(item != null && item._IType == type && item.boostAmount > lvl){
                lvl = item.boostAmount;
            }
        }
        return lvl;
    }

    /// <summary>
    /// Profession work earns a fixed amount of essence.
    /// </summary>
    public void workProf(){
        curEssence += 10;
    }
}
