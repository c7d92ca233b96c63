namespace ProjectGimli.Abstractions.Accessories.Models;

/// <summary>
/// Package of a packable item, owned by the item's business.
/// </summary>
public interface IPackage
{
    Guid Id { get; }
    Guid BusinessId { get; }
}
