/*
 * Fills one shop button's labels from item, with its GP price, and wires its click to
 * ShopScriptTim.BuyItem on the object named Shop. SetUpShop assigns item and itemIter right after
 * Instantiate, before Start runs. Concoction names get fixed bonus texts; other items show + then
 * boostAmount and the stat name.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;
public class itemButton : MonoBehaviour
{

    public Item item;
    public int itemIter;
    

    void Start(){
        transform.Find("Name").GetComponent<Text>().text = item._ItemName;
        transform.Find("Cost").GetComponent<Text>().text = item.GPPrice.ToString() + " GP";
        transform.Find("Slot").GetComponent<Text>().text = item._IType.ToString();
         string bonusText;
        if (item._ItemName == "Potion"){
            bonusText = "Retry Minigame";
        }
        else if (item._ItemName == "Elixir"){
            bonusText = "Time Slot";
        }
        else if (item._ItemName == "Draught"){
            bonusText = "Temporary Buff";
        }
        else{
            bonusText = "+" + item.boostAmount + " " + item._StatBoost;
        }
        transform.Find("Bonus").GetComponent<Text>().text = bonusText;
        ShopScriptTim shop = GameObject.Find("Shop").GetComponent<ShopScriptTim>();

        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(() => { shop.BuyItem(itemIter); });
    }
}
