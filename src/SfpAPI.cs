public class SfpAPI
{
	public static void AddCoins(int coins)
	{
		// A negative amount takes coins away; nothing clamps the sum.
		PlayerPreferences.coins += coins;
	}
}
