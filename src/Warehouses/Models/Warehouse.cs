/*
 * A warehouse model linking a warehouse to its location and business. Its setters are internal, so
 * values are assigned within the assembly, and ToString renders indented camelCase JSON.
 */
using ProjectGimli.Abstractions.Warehouses.Models;

namespace ProjectGimli.Impl.Warehouses.Models;

public class Warehouse : IWarehouse
{
    public Guid Id { get; internal set; }
    public string Name { get; internal set; } = string.Empty;

    public Guid LocationId { get; internal set; }
    public Guid BusinessId { get; internal set; }

    internal Warehouse()
    {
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
