/*
 * Collects a warehouse's Id, name, location and business through chained setters. Build returns
 * the held Warehouse once all required fields are present.
 */
using ProjectGimli.Abstractions.Warehouses.Builders;
using ProjectGimli.Abstractions.Warehouses.Models;
using ProjectGimli.Impl.Common.Extensions;
using ProjectGimli.Impl.Warehouses.Models;

namespace ProjectGimli.Impl.Warehouses.Builders;

public sealed class WarehouseBuilder : IWarehouseBuilder
{
    private readonly Warehouse _warehouse = new();

    /// <summary>
    /// Unlike the item and location builders, this throws InvalidOperationException. Name must be
    /// non-blank and both LocationId and BusinessId non-empty, and Id goes through Fix first.
    /// </summary>
    public IWarehouse Build()
    {
        _warehouse.Id = _warehouse.Id.Fix();

        if (string.IsNullOrWhiteSpace(_warehouse.Name))
            throw new InvalidOperationException("Name must be set");

        if (_warehouse.LocationId == default || _warehouse.LocationId == Guid.Empty)
            throw new InvalidOperationException("LocationId must be set");

        if (_warehouse.BusinessId == default || _warehouse.BusinessId == Guid.Empty)
            throw new InvalidOperationException("BusinessId must be set");

        return _warehouse;
    }

    public IWarehouseBuilder WithId(Guid id)
    {
        _warehouse.Id = id;
        return this;
    }

    public IWarehouseBuilder WithName(string name)
    {
        // Stored untrimmed, so a whitespace-only name fails in Build.
        _warehouse.Name = name;
        return this;
    }

    public IWarehouseBuilder WithLocationId(Guid locationId)
    {
        _warehouse.LocationId = locationId;
        return this;
    }

    public IWarehouseBuilder WithBusinessId(Guid businessId)
    {
        _warehouse.BusinessId = businessId;
        return this;
    }
}
