/*
 * An item carrying an ordered list of packages. FixPackages aligns each package with the item's
 * own business and passes its Id through Fix.
 */
using ProjectGimli.Abstractions.Accessories.Models;
using ProjectGimli.Abstractions.Items.Models;
using ProjectGimli.Impl.Accessories.Models;
using ProjectGimli.Impl.Common.Extensions;

namespace ProjectGimli.Impl.Models.Items;

public class PackableItem : Item, IPackableItem
{
    private readonly List<IPackage> _packages = new();

    public IReadOnlyList<IPackage> Packages => _packages;

    internal PackableItem()
    {
    }

    internal void AppendPackage(IPackage package)
    {
        // Appends with no duplicate check, so the same package can appear twice.
        _packages.Add(package);
    }

    internal void ClearPackages()
    {
        _packages.Clear();
    }

    internal void FixPackages()
    {
        // Only packages of the concrete Package type are touched: each gets this item's BusinessId
        // and has its Id passed through Fix. Other IPackage implementations are left as they are.
        foreach (var package in _packages)
            if (package is Package p)
            {
                p.BusinessId = BusinessId;
                p.Id = p.Id.Fix();
            }
    }

    public override string ToString()
    {
        return System.Text.Json.JsonSerializer.Serialize(this,
            new System.Text.Json.JsonSerializerOptions
            {
                WriteIndented = true,
                PropertyNamingPolicy = System.Text.Json.JsonNamingPolicy.CamelCase
            });
    }
}
