/*
 * Declares adding packages one at a time, loading an existing packable item, and building the
 * result.
 */
using ProjectGimli.Abstractions.Accessories.Models;
using ProjectGimli.Abstractions.Items.Models;

namespace ProjectGimli.Abstractions.Items.Builders;

/// <summary>
/// Builds a packable item.
/// </summary>
public interface IPackableItemBuilder
{
    IPackableItemBuilder WithPackage(IPackage package);
    IPackableItemBuilder FromItem(IPackableItem item);
    IPackableItem Build();
}
