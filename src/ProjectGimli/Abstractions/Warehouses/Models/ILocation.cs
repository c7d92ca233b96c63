namespace ProjectGimli.Abstractions.Warehouses.Models;

/// <summary>
/// Node in a location tree with its child locations and warehouses.
/// </summary>
public interface ILocation
{
    Guid Id { get; }
    string Name { get; }
    Guid BusinessId { get; }
    IReadOnlyList<ILocation> Children { get; }
    IReadOnlyList<IWarehouse> Warehouses { get; }
}
