using ProjectGimli.Abstractions.Accessories.Models;

namespace ProjectGimli.Impl.Accessories.Models;

/// <summary>
/// Package a caller hands to a packable item; the item's Build sets its Id and BusinessId.
/// </summary>
public class Package : IPackage
{
    public Guid Id { get; internal set; }
    public Guid BusinessId { get; internal set; }
}
