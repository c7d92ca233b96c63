namespace ProjectGimli.Abstractions.Traits;

/// <summary>
/// Value attached to an item; an item holds one trait per Key.
/// </summary>
public interface ITrait
{
    string Key { get; }
}
