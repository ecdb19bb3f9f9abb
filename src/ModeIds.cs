/// <summary>
/// Play modes. Unknown comes first, so a fresh Configuration means no mode.
/// </summary>
public enum ModeIds {
    Unknown,
    Target,
    Wall,
    Penalty,
    TimeAttack,
    Shootout
}
