using ProjectGimli.Abstractions.Accessories.Models;
using ProjectGimli.Abstractions.Items.DTOs.Requests;
using ProjectGimli.Abstractions.Items.Models;
using ProjectGimli.Abstractions.Traits;

namespace ProjectGimli.Abstractions.Items.Builders;

/// <summary>
/// Builds a plain item, or hands its data on to a packable or countable builder.
/// </summary>
public interface IItemBuilder
{
    IItem Build();
    IItemBuilder WithId(Guid id);
    IItemBuilder WithName(string name);
    IItemBuilder WithTrait(ITrait trait);
    IItemBuilder FromItem(IItem item);
    IItemBuilder FromRequest(IUpsertItemRequest request);
    IPackableItemBuilder WithPackage(IPackage package);
    ICountableItemBuilder WithQuantity(Guid warehouseId, decimal quantity);
    IItemBuilder WithBusinessId(Guid id);
}
