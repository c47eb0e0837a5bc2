// Stand-in for the UC game SDK's parameter types that src/Lua_GameParamInfo.cs binds.

/// <summary>Values cross from Lua as numbers; none are named by the callers.</summary>
public enum UCOrientation { }

public class GameParamInfo
{
	public int GameId { get; set; }
	public bool EnablePayHistory { get; set; }
	public bool EnableUserChange { get; set; }
	public UCOrientation Orientation { get; set; }
}
