/// <summary>
/// Underlying values follow declaration order: SYNELIO 0, SYNELIO3D 2.
/// </summary>
public enum GameAccount { SYNELIO, NORBEVIO, SYNELIO3D };
