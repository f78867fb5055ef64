/// <summary>
/// Two classes: Scenes gives Knight Strength gear and Rogue Agility gear.
/// </summary>
public enum PlayerClass { Knight, Rogue }
