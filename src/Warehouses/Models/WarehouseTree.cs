/*
 * Keeps three separate maps of locations (physical, virtual and partner), each keyed by location
 * Id. Adding and lookup are internal, and the public properties return read-only snapshots.
 */
using ProjectGimli.Abstractions.Warehouses.Models;

namespace ProjectGimli.Impl.Warehouses.Models;

public class WarehouseTree : IWarehouseTree
{
    private readonly Dictionary<Guid, ILocation> _physicalLocations = new();
    private readonly Dictionary<Guid, ILocation> _virtualLocations = new();
    private readonly Dictionary<Guid, ILocation> _partnerLocations = new();


    /// <summary>
    /// Each read builds a new list from the dictionary values, so callers get a snapshot. Adding to
    /// the tree afterwards does not change a list already taken.
    /// </summary>
    public IReadOnlyList<ILocation> PhysicalLocations => _physicalLocations.Values.ToList();

    public IReadOnlyList<ILocation> VirtualLocations => _virtualLocations.Values.ToList();

    public IReadOnlyList<ILocation> PartnerLocations => _partnerLocations.Values.ToList();

    internal void WithPhysicalLocation(ILocation location)
    {
        // Indexer assignment replaces an existing location with the same Id, which is how a
        // rebuilt location supersedes the old one.
        _physicalLocations[location.Id] = location;
    }

    internal void WithVirtualLocation(ILocation location)
    {
        _virtualLocations[location.Id] = location;
    }

    internal void WithPartnerLocation(ILocation location)
    {
        _partnerLocations[location.Id] = location;
    }


    internal ILocation? GetPhysicalLocation(Guid id)
    {
        // Returns null when the Id is absent.
        return _physicalLocations.GetValueOrDefault(id);
    }

    internal ILocation? GetVirtualLocation(Guid id)
    {
        return _virtualLocations.GetValueOrDefault(id);
    }

    internal ILocation? GetPartnerLocation(Guid id)
    {
        return _partnerLocations.GetValueOrDefault(id);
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
