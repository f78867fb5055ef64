using UnityEngine;

/// <summary>
/// Quest data kept on prefabs loaded from "PreFabs/Week&lt;n&gt;/...". A weekly chain is named so
/// that a trailing "1" or "2" becomes the next step's name.
/// </summary>
public class Quest : MonoBehaviour
{
    public string _QuestTitle = string.Empty;
    public string _QuestDesc = string.Empty;
    public TimeOfDay _QuestTime;
    public int _CR;
    public int _CurStep = 1;
    public int _QuestLength = 1;
    public StatType[] _QuestHelp = new StatType[0];
    public Item[] _QuestReward = new Item[0];
    public int _QuestGP;
    public int _QuestEssence;
    public bool isUnlocked;
    public int slot;
}
