namespace ProjectGimli.Abstractions.Warehouses.Models;

/// <summary>
/// Locations split into physical, virtual and partner groups.
/// </summary>
public interface IWarehouseTree
{
    IReadOnlyList<ILocation> PhysicalLocations { get; }
    IReadOnlyList<ILocation> VirtualLocations { get; }
    IReadOnlyList<ILocation> PartnerLocations { get; }
}
