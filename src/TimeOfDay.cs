/// <summary>
/// Times of day in order; TimeScript increments through them, then wraps after Night.
/// </summary>
public enum TimeOfDay { Morning, Afternoon, Evening, Night }
