/// <summary>
/// The stats an item boosts or a quest is helped by.
/// </summary>
public enum StatType { Strength, Agility, Intellect }
