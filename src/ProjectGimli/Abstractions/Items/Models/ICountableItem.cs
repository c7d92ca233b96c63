namespace ProjectGimli.Abstractions.Items.Models;

/// <summary>
/// Item counted in QuantityName units, with a quantity per warehouse Id.
/// </summary>
public interface ICountableItem : IItem
{
    string QuantityName { get; }
    IReadOnlyDictionary<Guid, decimal> QuantityPerWarehouse { get; }
}
