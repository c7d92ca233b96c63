namespace ProjectGimli.Abstractions.Items.DTOs.Requests;

/// <summary>
/// Caller's request to create or update a countable item.
/// </summary>
public interface IUpsertCountableItemRequest : IUpsertItemRequest
{
    string QuantityName { get; }
}
