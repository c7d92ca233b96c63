namespace ProjectGimli.Abstractions.Items.DTOs.Requests;

/// <summary>
/// Caller's request to create or update an item.
/// </summary>
public interface IUpsertItemRequest
{
    string Name { get; }
    Guid BusinessId { get; }
}
