using ProjectGimli.Abstractions.Warehouses.Models;

namespace ProjectGimli.Abstractions.Warehouses.Services;

/// <summary>
/// Caller's source of a warehouse tree, queried with a TQuery.
/// </summary>
public interface IWarehouseTreeReader<TQuery>
{
    IWarehouseTree Read(TQuery query);
    Task<IWarehouseTree> ReadAsync(TQuery query);
}
