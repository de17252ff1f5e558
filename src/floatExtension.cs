using System;

public enum EnumTurn
{
	TurnPointUp,
	TurnPointRight,
	TurnPointDown,
	TurnPointLeft
}

public static class floatExtension
{
	/// <summary>
	/// The last decimal digit of an enum's value; the shops group their items by it.
	/// </summary>
	public static int GetLastDigitInFloat(this Enum value)
	{
		return System.Convert.ToInt32(value) % 10;
	}

	/// <summary>
	/// The facing of a yaw angle in degrees, rounded to the nearest quarter turn.
	/// </summary>
	public static EnumTurn Convert(this float yaw)
	{
		int quarter = (int)Math.Round(yaw / 90f);
		return (EnumTurn)(((quarter % 4) + 4) % 4);
	}

	/// <summary>
	/// A price for display: 950 stays "950", 1500 becomes "1.5K", 2000000 becomes "2M".
	/// </summary>
	public static string Currency(this int value)
	{
		if (value >= 1000000)
		{
			return (value / 1000000f).ToString("0.#") + "M";
		}
		if (value >= 1000)
		{
			return (value / 1000f).ToString("0.#") + "K";
		}
		return value.ToString();
	}
}
