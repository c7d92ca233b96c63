/*
 * An item extended with a unit name and a quantity per warehouse, changeable only through its
 * internal members.
 */
using ProjectGimli.Abstractions.Items.Models;

namespace ProjectGimli.Impl.Models.Items;

public class CountableItem : Item, ICountableItem
{
    private readonly Dictionary<Guid, decimal> _quantityPerWarehouse = new();

    public string QuantityName { get; internal set; } = string.Empty;
    public IReadOnlyDictionary<Guid, decimal> QuantityPerWarehouse => _quantityPerWarehouse;

    internal CountableItem()
    {
    }

    /// <summary>
    /// Indexer assignment keeps one entry per warehouse. A second call for the same warehouse
    /// replaces the quantity rather than adding to it.
    /// </summary>
    internal void HasQuantityInWarehouse(Guid warehouseId, decimal quantity)
    {
        _quantityPerWarehouse[warehouseId] = quantity;
    }

    internal void ClearQuantities()
    {
        _quantityPerWarehouse.Clear();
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
