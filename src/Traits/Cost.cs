/*
 * A monetary amount and currency stored as an item trait. Items keep traits by Key, so a later
 * trait with the same Key replaces it.
 */
using ProjectGimli.Abstractions.Traits;

namespace ProjectGimli.Impl.Traits;

public class Cost : ITrait
{
    public decimal Amount { get; set; }
    public string Key { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Currency { get; set; } = string.Empty;
}
