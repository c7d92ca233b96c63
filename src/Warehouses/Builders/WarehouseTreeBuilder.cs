/*
 * Builds a tree of physical, virtual and partner locations, either from scratch or from a tree
 * loaded by a reader. Adding a warehouse finds its location in the matching category by
 * LocationId, copies that location with the warehouse appended, and stores the copy back under the
 * same Id. Build returns the held tree, so later calls still change it.
 */
using ProjectGimli.Abstractions.Warehouses.Builders;
using ProjectGimli.Abstractions.Warehouses.Models;
using ProjectGimli.Abstractions.Warehouses.Services;
using ProjectGimli.Impl.Warehouses.Models;

namespace ProjectGimli.Impl.Warehouses.Builders;

public class WarehouseTreeBuilder : IWarehouseTreeBuilder
{
    private readonly WarehouseTree _tree = new();

    private WarehouseTreeBuilder(IWarehouseTree tree)
    {
        // The cast requires the reader to return a WarehouseTree; any other IWarehouseTree
        // implementation throws InvalidCastException.
        _tree = (WarehouseTree)tree;
    }

    public WarehouseTreeBuilder()
    {
    }

    public IWarehouseTreeBuilder WithPartnerLocation(ILocation partnerLocation)
    {
        _tree.WithPartnerLocation(partnerLocation);
        return this;
    }

    public IWarehouseTreeBuilder WithPhysicalLocation(ILocation physicalLocation)
    {
        _tree.WithPhysicalLocation(physicalLocation);
        return this;
    }

    public IWarehouseTreeBuilder WithVirtualLocation(ILocation virtualLocation)
    {
        _tree.WithVirtualLocation(virtualLocation);
        return this;
    }

    /// <summary>
    /// Returns a new builder around the tree that was read. The tree built so far in this builder
    /// is neither merged nor changed.
    /// </summary>
    public IWarehouseTreeBuilder Read<TQuery>(IWarehouseTreeReader<TQuery> reader, TQuery readerData)
    {
        return new WarehouseTreeBuilder(reader.Read(readerData));
    }

    public async Task<IWarehouseTreeBuilder> ReadAsync<TQuery>(
        IWarehouseTreeReader<TQuery> reader,
        TQuery readerData)
    {
        return new WarehouseTreeBuilder(await reader.ReadAsync(readerData));
    }

    public IWarehouseTree Build()
    {
        return _tree;
    }

    public IWarehouseTreeBuilder WithPhysicalWarehouse(IWarehouse physicalWarehouse)
    {
        return WithWarehouse(physicalWarehouse, _tree.GetPhysicalLocation, WithPhysicalLocation);
    }

    public IWarehouseTreeBuilder WithVirtualWarehouse(IWarehouse virtualWarehouse)
    {
        return WithWarehouse(virtualWarehouse, _tree.GetVirtualLocation, WithVirtualLocation);
    }

    public IWarehouseTreeBuilder WithPartnerWarehouse(IWarehouse partnerWarehouse)
    {
        return WithWarehouse(partnerWarehouse, _tree.GetPartnerLocation, WithPartnerLocation);
    }

    /// <summary>
    /// Static, yet the passed delegates are bound to this builder's tree. Example: a warehouse with
    /// LocationId L, where physical location L is already in the tree, gives a copy of L plus the
    /// warehouse, and that copy replaces L. With no L in the tree, ArgumentException is thrown. A
    /// repeated warehouse throws InvalidDataException from AddWarehouse.
    /// </summary>
    private static IWarehouseTreeBuilder WithWarehouse(
        IWarehouse warehouse,
        Func<Guid, ILocation?> getLocation,
        Func<ILocation, IWarehouseTreeBuilder> withLocation)
    {
        var locationId = warehouse.LocationId;
        var location = getLocation(locationId) ?? throw new ArgumentException($"Location with id {locationId} not found");

        location = new LocationBuilder(location)
            .WithWarehouse(warehouse)
            .Build();

        return withLocation(location);
    }
}
