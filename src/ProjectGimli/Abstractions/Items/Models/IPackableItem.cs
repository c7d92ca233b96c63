using ProjectGimli.Abstractions.Accessories.Models;

namespace ProjectGimli.Abstractions.Items.Models;

/// <summary>
/// Item holding an ordered list of packages.
/// </summary>
public interface IPackableItem : IItem
{
    IReadOnlyList<IPackage> Packages { get; }
}
