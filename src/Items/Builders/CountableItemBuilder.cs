/*
 * Assembles a CountableItem through chained setters, or seeds it from an existing item or an
 * upsert request, then validates it in Build. Every call writes into the one CountableItem held in
 * the field. Build therefore returns that same instance, and any later call on the builder changes
 * the returned object too. The internal constructor lets ItemBuilder.WithQuantity carry a plain
 * item's identity and traits into the countable form.
 */
using ProjectGimli.Abstractions.Items.Builders;
using ProjectGimli.Abstractions.Items.DTOs.Requests;
using ProjectGimli.Abstractions.Items.Models;
using ProjectGimli.Abstractions.Traits;
using ProjectGimli.Impl.Common.Extensions;
using ProjectGimli.Impl.Models.Items;

namespace ProjectGimli.Impl.Items.Builders;

public class CountableItemBuilder : ICountableItemBuilder
{
    private readonly CountableItem _item = new();

    public CountableItemBuilder()
    {
    }

    /// <summary>
    /// Copies Id, Name, BusinessId and every trait, and records one warehouse quantity.
    /// QuantityName is not copied, so it has to be set before Build succeeds.
    /// </summary>
    internal CountableItemBuilder(IItem item, Guid warehouseId, decimal quantity)
    {
        _item.Id = item.Id;
        _item.Name = item.Name;
        _item.BusinessId = item.BusinessId;
        foreach (var trait in item.Traits.Values) _item.SetTrait(trait);
        _item.HasQuantityInWarehouse(warehouseId, quantity);
    }


    /// <summary>
    /// Copies only Id and Name, so BusinessId and QuantityName must still be set before Build.
    /// </summary>
    public CountableItemBuilder(IItem item)
    {
        _item.Id = item.Id;
        _item.Name = item.Name;
    }

    public ICountableItemBuilder WithId(Guid id)
    {
        _item.Id = id;
        return this;
    }

    public ICountableItemBuilder WithName(string name)
    {
        _item.Name = name;
        return this;
    }

    public ICountableItemBuilder WithQuantityName(string quantityName)
    {
        _item.QuantityName = quantityName;
        return this;
    }

    public ICountableItemBuilder WithTrait(ITrait trait)
    {
        _item.SetTrait(trait);
        return this;
    }

    public ICountableItemBuilder WithQuantityInWarehouse(Guid warehouseId, decimal quantity)
    {
        _item.HasQuantityInWarehouse(warehouseId, quantity);
        return this;
    }

    /// <summary>
    /// Id goes through Fix before the checks. A blank Name or QuantityName, or an empty BusinessId,
    /// throws InvalidDataException.
    /// </summary>
    public ICountableItem Build()
    {
        _item.Id = _item.Id.Fix();

        if (string.IsNullOrWhiteSpace(_item.Name))
            throw new InvalidDataException("Name must be set");

        if (string.IsNullOrWhiteSpace(_item.QuantityName))
            throw new InvalidDataException("QuantityName must be set");

        if (_item.BusinessId == default || _item.BusinessId == Guid.Empty)
            throw new InvalidDataException("BusinessId must be set");

        return _item;
    }

    public ICountableItemBuilder FromItem(ICountableItem item)
    {
        _item.Id = item.Id;
        _item.Name = item.Name;
        _item.QuantityName = item.QuantityName;
        _item.BusinessId = item.BusinessId;

        // Clearing first makes the result mirror the source instead of merging with traits or
        // quantities already added.
        _item.ClearTraits();
        _item.ClearQuantities();

        foreach (var trait in item.Traits.Values) _item.SetTrait(trait);
        foreach (var (warehouseId, quantity) in item.QuantityPerWarehouse) _item.HasQuantityInWarehouse(warehouseId, quantity);

        return this;
    }

    public ICountableItemBuilder FromRequest(IUpsertCountableItemRequest request)
    {
        // Each call assigns a fresh Id, so a request always yields a new identity. Name and
        // QuantityName are trimmed and must not be null.
        _item.Id = Guid.NewGuid();
        _item.Name = request.Name.Trim();
        _item.BusinessId = request.BusinessId;
        _item.QuantityName = request.QuantityName.Trim();
        return this;
    }

    public ICountableItemBuilder WithBusinessId(Guid id)
    {
        _item.BusinessId = id;
        return this;
    }
}
