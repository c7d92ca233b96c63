/*
 * Declares the chained steps of a countable item: With calls set fields and return the builder,
 * FromItem and FromRequest load an existing item or request, and Build returns the item.
 */
using ProjectGimli.Abstractions.Items.DTOs.Requests;
using ProjectGimli.Abstractions.Items.Models;
using ProjectGimli.Abstractions.Traits;

namespace ProjectGimli.Abstractions.Items.Builders;

/// <summary>
/// Builds a countable item.
/// </summary>
public interface ICountableItemBuilder
{
    ICountableItemBuilder WithId(Guid id);
    ICountableItemBuilder WithName(string name);
    ICountableItemBuilder WithQuantityName(string quantityName);
    ICountableItemBuilder WithTrait(ITrait trait);
    /// <summary>
    /// The tests expect one entry per warehouse Id.
    /// </summary>
    ICountableItemBuilder WithQuantityInWarehouse(Guid warehouseId, decimal quantity);
    ICountableItem Build();
    ICountableItemBuilder FromItem(ICountableItem item);
    ICountableItemBuilder FromRequest(IUpsertCountableItemRequest request);
    ICountableItemBuilder WithBusinessId(Guid id);
}
