public static class GnatMisc
{
	public static System.Random random = new System.Random();

	/// <summary>
	/// n wrapped into 0..m-1, negative n too: mod(-1, 4) is 3.
	/// </summary>
	public static int mod(int n, int m)
	{
		return (n % m + m) % m;
	}

	/// <summary>
	/// An even pick in 0..count-1 that is never excluded: one of count-1 values, stepped over it.
	/// </summary>
	public static int NextExcluding(System.Random random, int count, int excluded)
	{
		int n = random.Next(count - 1);
		return n >= excluded ? n + 1 : n;
	}
}
