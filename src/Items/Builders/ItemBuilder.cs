/*
 * Builds a plain Item with chained setters that Build validates, and can hand over midway to a
 * packable or countable builder. Build returns the held instance itself, so calls made after Build
 * keep changing it.
 */
using ProjectGimli.Abstractions.Accessories.Models;
using ProjectGimli.Abstractions.Items.Builders;
using ProjectGimli.Abstractions.Items.DTOs.Requests;
using ProjectGimli.Abstractions.Items.Models;
using ProjectGimli.Abstractions.Traits;
using ProjectGimli.Impl.Common.Extensions;
using ProjectGimli.Impl.Models.Items;

namespace ProjectGimli.Impl.Items.Builders;

public class ItemBuilder : IItemBuilder
{
    private readonly Item _item = new();

    /// <summary>
    /// After Id goes through Fix, requires a non-blank Name and a non-empty BusinessId, otherwise
    /// throws InvalidDataException.
    /// </summary>
    public IItem Build()
    {
        _item.Id = _item.Id.Fix();

        if (string.IsNullOrWhiteSpace(_item.Name))
            throw new InvalidDataException("Name must be set");

        if (_item.BusinessId == default || _item.BusinessId == Guid.Empty)
            throw new InvalidDataException("BusinessId must be set");

        return _item;
    }

    public IItemBuilder WithId(Guid id)
    {
        _item.Id = id;
        return this;
    }

    public IItemBuilder WithName(string name)
    {
        _item.Name = name;
        return this;
    }

    public IItemBuilder WithTrait(ITrait trait)
    {
        _item.SetTrait(trait);
        return this;
    }

    public IItemBuilder FromItem(IItem item)
    {
        _item.Id = item.Id;
        _item.Name = item.Name;
        _item.BusinessId = item.BusinessId;

        _item.ClearTraits();
        foreach (var trait in item.Traits.Values) _item.SetTrait(trait);
        return this;
    }

    public IItemBuilder FromRequest(IUpsertItemRequest request)
    {
        // A new Guid per call means a request never reuses an existing Id. Name is trimmed and
        // must not be null.
        _item.Id = Guid.NewGuid();
        _item.Name = request.Name.Trim();
        _item.BusinessId = request.BusinessId;
        return this;
    }

    public IPackableItemBuilder WithPackage(IPackage package)
    {
        return PackableItemBuilder.Init(_item, package);
    }

    /// <summary>
    /// Hands off to a CountableItemBuilder seeded with this item's Id, Name, BusinessId, traits and
    /// one warehouse quantity. This builder and its item are left unchanged.
    /// </summary>
    public ICountableItemBuilder WithQuantity(Guid warehouseId, decimal quantity)
    {
        return new CountableItemBuilder(_item, warehouseId, quantity);
    }

    public IItemBuilder WithBusinessId(Guid id)
    {
        _item.BusinessId = id;
        return this;
    }
}
