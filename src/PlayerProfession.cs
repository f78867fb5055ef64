/// <summary>
/// The player's profession on CharacterInventory; the start scene picks Blacksmith.
/// </summary>
public enum PlayerProfession { Apothecary, Blacksmith, Jeweler }
