/*
 * A location node that holds direct child locations and warehouses, with parallel Id sets that
 * reject duplicates. A warehouse is accepted only if it sits in this location or in one of its
 * direct children. Children must therefore be added before the warehouses that point at them.
 */
namespace ProjectGimli.Abstractions.Warehouses.Models;

public class Location : ILocation
{
    private readonly List<ILocation> _locations = new();
    private readonly List<IWarehouse> _warehouses = new();

    /// <summary>
    /// These sets mirror the lists' Ids for the duplicate and membership checks, so every add and
    /// clear must update both sides.
    /// </summary>
    private readonly HashSet<Guid> _warehouseIds = new();
    private readonly HashSet<Guid> _locationIds = new();

    public Guid Id { get; internal set; }
    public string Name { get; internal set; } = string.Empty;
    public Guid BusinessId { get; internal set; }

    public IReadOnlyList<ILocation> Children => _locations;
    public IReadOnlyList<IWarehouse> Warehouses => _warehouses;

    internal void AddChild(ILocation location)
    {
        if (_locationIds.Contains(location.Id))
            throw new InvalidDataException("Location already exists in this location.");

        _locations.Add(location);
        _locationIds.Add(location.Id);
    }

    internal void AddWarehouse(IWarehouse warehouse)
    {
        if (_warehouseIds.Contains(warehouse.Id))
            throw new InvalidDataException("Warehouse already exists in this location.");

        // Example: a location L with child C accepts a warehouse whose LocationId is L or C, but
        // not one pointing at a child of C.
        if (Id != warehouse.LocationId && !_locationIds.Contains(warehouse.LocationId))
            throw new InvalidDataException("Warehouse is not in this location.");

        _warehouses.Add(warehouse);
        _warehouseIds.Add(warehouse.Id);
    }

    internal void ClearChildren()
    {
        _locations.Clear();
        _locationIds.Clear();
    }

    internal void ClearWarehouses()
    {
        _warehouses.Clear();
        _warehouseIds.Clear();
    }

    public override string ToString()
    {
        return System.Text.Json.JsonSerializer.Serialize(this,
            new System.Text.Json.JsonSerializerOptions
            {
                WriteIndented = true,
                PropertyNamingPolicy = System.Text.Json.JsonNamingPolicy.CamelCase
            });
    }
}
