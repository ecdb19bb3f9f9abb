/// <summary>
/// Power-ups: Power scales kick speed, Curve bends flight, Points multiplies added score.
/// </summary>
public enum PowerupIds {
    Power,
    Curve,
    Points
}
