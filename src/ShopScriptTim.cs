/*
 * Builds the shop listing and handles purchases. Start loads the player's class items, concoctions
 * and accessories. SetUpShop picks up to nine offers and spawns one itemButton each under rows
 * Row1 to Row3. Each button calls BuyItem with its index, which charges GP, grants the item and
 * rebuilds the listing through CloseShop and SetUpShop.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopScriptTim : MonoBehaviour
{

    public Item[] _ShopItems;
    public Item[] _ShopConcoctions;
    public Item[] _ShopAccessories;
    private PlayerClass _Class;
    private CharacterInventory _pc;
    private Item[] _ShopItemsSelling = new Item[9];
    public GameObject shopItem;

    [SerializeField] private int _ItemsPerRow = 3;
    private GameObject[] _ItemButtons = new GameObject[9];


    void Start(){
        _pc = GameObject.Find("Player").GetComponent<CharacterInventory>();
        _Class = _pc._pClass;
        _ShopItems = Resources.LoadAll<Item>("PreFabs/Items/"+_Class);
        _ShopConcoctions = Resources.LoadAll<Item>("PreFabs/Items/Concoctions");
        _ShopAccessories = Resources.LoadAll<Item>("PreFabs/Items/Accessories");
    }

    public void SetUpShop(){
         // A new array each time, so offers from the last listing do not remain.
         _ShopItemsSelling = new Item[9];
        int i = 0;
        foreach(Item item in _ShopItems){
            int lvlCheck = _pc.SlotCheck(item._IType);
            // Class items and accessories pass only at the next tier: boostAmount must be one
            // above SlotCheck for their type, so 1 lets only boostAmount 2 through.
            if(lvlCheck+1 == item.boostAmount){
                _ShopItemsSelling[i] = item;
                i++;
            }
        }
        foreach(Item item in _ShopAccessories){
            int lvlCheck = _pc.SlotCheck(item._IType);
            if(lvlCheck+1 == item.boostAmount){
                _ShopItemsSelling[i] = item;
                i++;
            }
        }
        // Concoctions are listed without the level check, after the filtered items.
        foreach(Item item in _ShopConcoctions)
        {
            _ShopItemsSelling[i] = item;
            i++;
        }
        
        i = 0;
        int row = 0;
        foreach(Item item in _ShopItemsSelling){
            if(item != null){
                // With _ItemsPerRow 3, offers 0 to 2 go to Row1, 3 to 5 to Row2 and 6 to 8 to
                // Row3.
                row = Mathf.FloorToInt(i/_ItemsPerRow)+1;
                _ItemButtons[i] = Instantiate(shopItem, GameObject.Find("Row" + row.ToString()).transform);
                _ItemButtons[i].GetComponent<itemButton>().itemIter = i;
                _ItemButtons[i].GetComponent<itemButton>().item = item;
                i++;
            }
        }
        i = 0;
    }

    public void CloseShop(){
        foreach(GameObject go in _ItemButtons){
            Destroy(go);
        }
    }

    public void BuyItem(int _itemNum){
        Item item = _ShopItemsSelling[_itemNum];
        // Without enough GP nothing is bought, but the listing is still rebuilt; concoctions raise
        // counters by name, with unknown names counted as potions.
        if(_pc.curGP >= item.GPPrice){
            _pc.curGP -= item.GPPrice;
            if (item._IType == ItemType.Concoction){
                switch(item._ItemName){
                    case "Potion":
                        _pc.numPotions += 1;
                        break;
                    case "Elixir":
                        _pc.numElixirs++;
                        break;
                    case "Draught":
                        _pc.numDraughts++;
                        break;
                    default:
                        _pc.numPotions += 1;
                        break;
                }
            }
            else{
            _pc.addItem(item);}
        }
        CloseShop();
        SetUpShop();
    }
}
