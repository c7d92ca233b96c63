/*
 * Assembles a packable item in one held instance. Init copies a plain item into it along with a
 * first package, WithPackage appends more packages, and FromItem overwrites everything from an
 * existing packable item. Build then gives an unset Id a new value, checks name and business, and
 * finishes the packages. The tests expect every package to end up with the item's business and a
 * non-empty Id.
 */
using ProjectGimli.Abstractions.Accessories.Models;
using ProjectGimli.Abstractions.Items.Builders;
using ProjectGimli.Abstractions.Items.Models;
using ProjectGimli.Impl.Common.Extensions;
using ProjectGimli.Impl.Models.Items;

namespace ProjectGimli.Impl.Items.Builders;

/// <summary>
/// Validates name and business, and gives every package the item's business before handing out
/// the packable item.
/// </summary>
public class PackableItemBuilder : IPackableItemBuilder
{
    private readonly PackableItem _item = new();

    /// <summary>
    /// Carries over the plain item's Id, name, business and traits and appends the first package.
    /// </summary>
    internal static IPackableItemBuilder Init(IItem item, IPackage package)
    {
        var builder = new PackableItemBuilder();
        builder._item.Id = item.Id;
        builder._item.Name = item.Name;
        builder._item.BusinessId = item.BusinessId;
        foreach (var trait in item.Traits.Values) builder._item.SetTrait(trait);
        builder._item.AppendPackage(package);
        return builder;
    }

    public IPackableItemBuilder WithPackage(IPackage package)
    {
        _item.AppendPackage(package);
        return this;
    }

    public IPackableItemBuilder FromItem(IPackableItem item)
    {
        _item.Id = item.Id;
        _item.Name = item.Name;
        _item.BusinessId = item.BusinessId;

        // Traits and packages gathered earlier are dropped, so the result holds only the source
        // item's data, as the tests check.
        _item.ClearTraits();
        _item.ClearPackages();

        foreach (var trait in item.Traits.Values) _item.SetTrait(trait);
        foreach (var package in item.Packages) _item.AppendPackage(package);

        return this;
    }

    /// <summary>
    /// Returns the builder's own instance rather than a copy, so later calls on this builder also
    /// change an item already returned.
    /// </summary>
    public IPackableItem Build()
    {
        _item.Id = _item.Id.Fix();

        if (string.IsNullOrWhiteSpace(_item.Name))
            throw new InvalidDataException("Name must be set");

        if (_item.BusinessId == default || _item.BusinessId == Guid.Empty)
            throw new InvalidDataException("BusinessId must be set");

        _item.FixPackages();
        return _item;
    }
}
