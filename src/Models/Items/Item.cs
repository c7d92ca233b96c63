/*
 * Base item model holding identity, owning business, name and a set of traits keyed by each
 * trait's Key. Subclasses add countable and packable data, and all writes go through internal
 * setters and methods.
 */
using ProjectGimli.Abstractions.Items.Models;
using ProjectGimli.Abstractions.Traits;

namespace ProjectGimli.Impl.Models.Items;

public class Item : IItem
{
    // ReSharper disable once InconsistentNaming
    protected readonly Dictionary<string, ITrait> _traits = new();

    public Guid Id { get; internal set; }
    public Guid BusinessId { get; internal set; }

    public string Name { get; internal set; } = string.Empty;


    public IReadOnlyDictionary<string, ITrait> Traits => _traits;

    internal Item()
    {
    }

    internal void SetTrait(ITrait trait)
    {
        // Keyed by Key, so setting a trait whose Key already exists replaces the earlier trait.
        _traits[trait.Key] = trait;
    }

    internal void RemoveTrait(string key)
    {
        _traits.Remove(key);
    }

    internal void ClearTraits()
    {
        _traits.Clear();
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
