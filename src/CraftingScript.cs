/*
 * Builds and runs the crafting screen for the player's profession. Start reads the
 * CharacterInventory on the object named Player and loads the Item set for its profession.
 * SortItems picks up to six offers and spawns one craftButton per offer under the rows CRow1 to
 * CRow3. Each button calls CraftItem with its index, which charges essence, grants the item,
 * advances time and rebuilds the listing through CloseShop and SortItems. Button j refers to
 * _ActualCraftables[j].
 */
using UnityEngine;
using UnityEngine.UI;

public class CraftingScript : MonoBehaviour
{
    public GameObject craftItem;
    private CharacterInventory _PInv;

    private Item[] _AllCraftableItems;
    private GameObject[] _CraftButtons = new GameObject[6];
    /// <summary>
    /// Offers shown on the crafting screen; a button's itemIter indexes into this array, so entries
    /// must stay in button order.
    /// </summary>
    public Item[] _ActualCraftables = new Item[6];




    // Start is called before the first frame update
    void Start()
    {
        _PInv = GameObject.Find("Player").GetComponent<CharacterInventory>();
        
        // Blacksmiths get the folder named after the player's class, so the path ends with the
        // class enum's name; the other two professions use fixed folders.
        switch(_PInv._pProf){
            case PlayerProfession.Apothecary:
                _AllCraftableItems = Resources.LoadAll<Item>("PreFabs/Items/Concoctions");
                break;
            case PlayerProfession.Blacksmith:
                _AllCraftableItems = Resources.LoadAll<Item>("PreFabs/Items/"+_PInv._pClass);
                break;
            case PlayerProfession.Jeweler:
                _AllCraftableItems = Resources.LoadAll<Item>("PreFabs/Items/Accessories");
                break;
        }
    
    }

    /// <summary>
    /// CraftItem calls CloseShop before calling this again; calling it without CloseShop spawns a
    /// second set of buttons over the first.
    /// </summary>
    public void SortItems(){
        int j = 0;
        if(_PInv._pProf != PlayerProfession.Apothecary){
            // Cleared first, so that an offer from the last listing does not linger.
            _ActualCraftables = new Item[6];
            foreach(Item item in _AllCraftableItems){
                int lvlCheck = _PInv.SlotCheck(item._IType);
                // An item is offered only when its boostAmount is one above what SlotCheck reports
                // for its slot type: SlotCheck returning 2 lets only boostAmount 3 through.
                if(lvlCheck+1 == item.boostAmount){
                    _ActualCraftables[j] = item;
                    j++;
                }
            }
            j = 0;
            int row = 0;
            foreach(Item item in _ActualCraftables){
                if(item != null && j < 6){
                    // Two buttons per row: j is an int, so j/2 already truncates; j 0 and 1 go to
                    // CRow1, 2 and 3 to CRow2, 4 and 5 to CRow3.
                    row = Mathf.FloorToInt(j/2)+1;
                    _CraftButtons[j] = Instantiate(craftItem, GameObject.Find("CRow"+row.ToString()).transform);
                    // Index and item are set right after Instantiate; craftButton reads them in
                    // its Start, which runs later.
                    _CraftButtons[j].GetComponent<craftButton>().itemIter = j;
                    _CraftButtons[j].GetComponent<craftButton>().item = item;
                    j++;
                }
            }
        }
        
        
        else{
            // Apothecaries skip the level check and get the first six loaded concoctions in load
            // order.
            int row = 0;
            foreach(Item item in _AllCraftableItems){
                if(item != null && j < 6){
                    _ActualCraftables[j] = _AllCraftableItems[j];
                    row = Mathf.FloorToInt(j/2)+1;
                    _CraftButtons[j] = Instantiate(craftItem, GameObject.Find("CRow"+row.ToString()).transform);
                    _CraftButtons[j].GetComponent<craftButton>().itemIter = j;
                    _CraftButtons[j].GetComponent<craftButton>().item = item;
                    j++;
                }
            }
        }
    }

    public void CloseShop(){
        foreach(GameObject go in _CraftButtons){
            Destroy(go);
        }
    }

    public void CraftItem(int _itemNum){
        Item CraftableItem = _ActualCraftables[_itemNum];

        // Nothing is charged or granted when the slot is empty or essence is short, but the
        // listing below is rebuilt either way.
        if( CraftableItem != null && _PInv.curEssence >= CraftableItem.EssenceCraftPrice){
            _PInv.curEssence -= CraftableItem.EssenceCraftPrice;
            // Concoctions are counted by name, with any unknown name counted as a potion; all
            // other types go into the inventory through addItem.
            if (CraftableItem._IType == ItemType.Concoction){
                switch(CraftableItem._ItemName){
                    case "Potion":
                        _PInv.numPotions += 1;
                        break;
                    case "Elixir":
                        _PInv.numElixirs++;
                        break;
                    case "Draught":
                        _PInv.numDraughts++;
                        break;
                    default:
                        _PInv.numPotions += 1;
                        break;
                }
            }
            else{
                _PInv.addItem(CraftableItem);}
            // One AdvanceTime call per time slot, so TimeSlotsToCraft 2 advances the clock twice.
            for(int slot = 0; slot < CraftableItem.TimeSlotsToCraft; slot++){
                GameObject.Find("TimeManager").GetComponent<TimeScript>().AdvanceTime();
            }
        }
        // Rebuilding re-runs the level filter against the inventory as it now stands.
        CloseShop();
        SortItems();
    }
}
