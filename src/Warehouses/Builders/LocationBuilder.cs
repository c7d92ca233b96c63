/*
 * Creates or copies a Location and validates it on Build. The copying constructor rebuilds the
 * child and warehouse lists through the same add methods, so the copy enforces the duplicate and
 * membership rules again.
 */
using ProjectGimli.Abstractions.Warehouses.Builders;
using ProjectGimli.Abstractions.Warehouses.Models;
using ProjectGimli.Impl.Common.Extensions;

namespace ProjectGimli.Impl.Warehouses.Builders;

public class LocationBuilder : ILocationBuilder
{
    private readonly Location _location = new();

    public LocationBuilder()
    {
    }

    public LocationBuilder(ILocation location)
    {
        ArgumentNullException.ThrowIfNull(location);

        _location.Id = location.Id;
        _location.BusinessId = location.BusinessId;
        _location.Name = location.Name;

        _location.ClearChildren();
        _location.ClearWarehouses();

        // Children go in before warehouses, because AddWarehouse accepts a warehouse in a child
        // only once that child's Id is known.
        foreach (var child in location.Children) _location.AddChild(child);

        foreach (var warehouse in location.Warehouses) _location.AddWarehouse(warehouse);
    }

    /// <summary>
    /// Id goes through Fix, and a blank Name or empty BusinessId throws InvalidDataException. The
    /// returned object is the held instance.
    /// </summary>
    public ILocation Build()
    {
        _location.Id = _location.Id.Fix();

        if (string.IsNullOrWhiteSpace(_location.Name))
            throw new InvalidDataException("Name must be set");

        if (_location.BusinessId == default || _location.BusinessId == Guid.Empty)
            throw new InvalidDataException("BusinessId must be set");

        return _location;
    }

    public ILocationBuilder WithChildLocation(ILocation childLocation)
    {
        _location.AddChild(childLocation);
        return this;
    }

    public ILocationBuilder WithId(Guid id)
    {
        _location.Id = id;
        return this;
    }

    public ILocationBuilder WithBusinessId(Guid businessId)
    {
        _location.BusinessId = businessId;
        return this;
    }

    public ILocationBuilder WithName(string name)
    {
        // Trims the name and turns null into an empty string, which Build then rejects.
        _location.Name = name?.Trim() ?? "";
        return this;
    }

    public ILocationBuilder WithWarehouse(IWarehouse warehouse)
    {
        _location.AddWarehouse(warehouse);
        return this;
    }
}
