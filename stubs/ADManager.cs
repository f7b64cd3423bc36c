// Stand-in for the ad service: it prints what the game asks of it and shows nothing.
public static class ADManager {
	public static void ShowBannerStandard(int banner) => Ask("ShowBannerStandard " + banner);
	public static void RateUS() => Ask("RateUS");
	public static void Paused() => Ask("Paused");
	public static void Cleared() => Ask("Cleared");
	static void Ask(string request) => Console.WriteLine("ADManager." + request);
}
