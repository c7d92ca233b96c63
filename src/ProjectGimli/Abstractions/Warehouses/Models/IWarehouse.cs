namespace ProjectGimli.Abstractions.Warehouses.Models;

/// <summary>
/// Storage site belonging to one location and one business.
/// </summary>
public interface IWarehouse
{
    Guid Id { get; }
    string Name { get; }
    Guid LocationId { get; }
    Guid BusinessId { get; }
}
