/// <summary>
/// Item kinds: three equipment slots that SlotCheck tiers, plus Concoction.
/// </summary>
public enum ItemType { Weapon, Armor, Accessory, Concoction }
