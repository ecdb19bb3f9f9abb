/// <summary>
/// Which part a player takes at a kick: the keeper or the wall.
/// </summary>
public enum PlayerPosition {
    GoalKeeper,
    Wall
}
