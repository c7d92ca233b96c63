/*
 * Declares how a tree is assembled: locations go into the physical, virtual or partner group,
 * warehouses are added into a group, and Read or ReadAsync loads a tree from a caller's reader
 * before Build.
 */
using ProjectGimli.Abstractions.Warehouses.Models;
using ProjectGimli.Abstractions.Warehouses.Services;

namespace ProjectGimli.Abstractions.Warehouses.Builders;

/// <summary>
/// Builds a warehouse tree, or loads one through a reader.
/// </summary>
public interface IWarehouseTreeBuilder
{
    IWarehouseTreeBuilder WithPartnerLocation(ILocation partnerLocation);
    IWarehouseTreeBuilder WithPhysicalLocation(ILocation physicalLocation);
    IWarehouseTreeBuilder WithVirtualLocation(ILocation virtualLocation);
    /// <summary>
    /// The tests expect a read to replace whatever the builder held before, not merge with it.
    /// </summary>
    IWarehouseTreeBuilder Read<TQuery>(IWarehouseTreeReader<TQuery> reader, TQuery readerData);
    Task<IWarehouseTreeBuilder> ReadAsync<TQuery>(IWarehouseTreeReader<TQuery> reader, TQuery readerData);
    IWarehouseTree Build();
    IWarehouseTreeBuilder WithPhysicalWarehouse(IWarehouse physicalWarehouse);
    IWarehouseTreeBuilder WithVirtualWarehouse(IWarehouse virtualWarehouse);
    IWarehouseTreeBuilder WithPartnerWarehouse(IWarehouse partnerWarehouse);
}
