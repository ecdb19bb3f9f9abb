/// <summary>
/// Teams; Unknown comes first, so an unset TeamIds field holds Unknown.
/// </summary>
public enum TeamIds {
    Unknown,
    Argentina,
    Brazil,
    Chile,
    England,
    France,
    Germany,
    Holand,
    Italy,
    Korea,
    Mexico,
    Russia,
    Spain,
    USA
}
