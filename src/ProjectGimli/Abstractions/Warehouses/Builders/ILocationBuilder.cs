using ProjectGimli.Abstractions.Warehouses.Models;

namespace ProjectGimli.Abstractions.Warehouses.Builders;

/// <summary>
/// Builds a location with its child locations and warehouses.
/// </summary>
public interface ILocationBuilder
{
    ILocation Build();
    ILocationBuilder WithChildLocation(ILocation childLocation);
    ILocationBuilder WithId(Guid id);
    ILocationBuilder WithBusinessId(Guid businessId);
    ILocationBuilder WithName(string name);
    ILocationBuilder WithWarehouse(IWarehouse warehouse);
}
