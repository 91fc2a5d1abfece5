/// <summary>
/// The level's state, shared by the hunt's scripts; static, so it outlives scene loads.
/// </summary>
public static class Global
{
	public static int deadCount;
	public static bool isSucess;
}
