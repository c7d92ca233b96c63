using ProjectGimli.Abstractions.Traits;

namespace ProjectGimli.Abstractions.Items.Models;

/// <summary>
/// Item of one business with its traits keyed by trait Key.
/// </summary>
public interface IItem
{
    Guid Id { get; }
    Guid BusinessId { get; }
    string Name { get; }
    IReadOnlyDictionary<string, ITrait> Traits { get; }
}
