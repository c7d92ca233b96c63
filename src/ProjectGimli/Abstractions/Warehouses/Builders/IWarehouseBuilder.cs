/*
 * Declares the chained steps for a warehouse; the tests expect Build to reject a blank name or an
 * unset LocationId.
 */
using ProjectGimli.Abstractions.Warehouses.Models;

namespace ProjectGimli.Abstractions.Warehouses.Builders;

/// <summary>
/// Builds a warehouse.
/// </summary>
public interface IWarehouseBuilder
{
    IWarehouse Build();
    IWarehouseBuilder WithId(Guid id);
    IWarehouseBuilder WithName(string name);
    IWarehouseBuilder WithLocationId(Guid locationId);
    IWarehouseBuilder WithBusinessId(Guid businessId);
}
