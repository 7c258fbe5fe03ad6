// What the screens share: the chosen player and whether that player is new.
public static class ApplicationModel {
	public static string userName;
	public static bool isNewUser;
}
