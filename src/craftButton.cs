/*
 * Fills one crafting button's labels from item and wires its click to CraftingScript.CraftItem on
 * the object named Craft. SortItems sets item and itemIter right after Instantiate, and Start runs
 * later, so both are in place here. Potion, Elixir and Draught get fixed bonus texts; other items
 * show their bonus, so boostAmount 2 gives +2 then the stat name.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;
public class craftButton : MonoBehaviour
{

    public Item item;
    public int itemIter;

    void Start()
    {
        transform.Find("Title").GetComponent<Text>().text = item._ItemName;
        transform.Find("Price").GetComponent<Text>().text = item.EssenceCraftPrice + " Essence";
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
        transform.Find("Time").GetComponent<Text>().text = item.TimeSlotsToCraft + " Time Slot";

        CraftingScript craft = GameObject.Find("Craft").GetComponent<CraftingScript>();

        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(() => { craft.CraftItem(itemIter); });
    }

}
