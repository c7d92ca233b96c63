/*
 * Checks the warehouse, location and tree builders: required fields and the exceptions thrown for
 * them, location copying and warehouse membership rules, filling the three tree groups, and
 * loading a tree through a reader. Locations and warehouses come from two helpers that tie
 * everything to one shared business Id. Every helper warehouse is named "Shelves", which the JSON
 * test relies on.
 */
using System.Text.Json;
using ProjectGimli.Abstractions.Warehouses.Models;
using ProjectGimli.Abstractions.Warehouses.Services;
using ProjectGimli.Impl.Warehouses.Builders;
using Xunit;

namespace ProjectGimli.Tests;

public class WarehouseTests
{
    private static readonly Guid BusinessId = Guid.NewGuid();

    /// <summary>
    /// Caller's reader: builds a tree holding the queried location as its one physical location.
    /// </summary>
    private class TreeReader : IWarehouseTreeReader<ILocation>
    {
        /// <summary>
        /// Builds a fresh tree holding only the query location.
        /// </summary>
        public IWarehouseTree Read(ILocation query)
        {
            return new WarehouseTreeBuilder().WithPhysicalLocation(query).Build();
        }

        public Task<IWarehouseTree> ReadAsync(ILocation query)
        {
            return Task.FromResult(Read(query));
        }
    }

    private static ILocation Location(string name)
    {
        return new LocationBuilder().WithName(name).WithBusinessId(BusinessId).Build();
    }

    private static IWarehouse Warehouse(Guid locationId)
    {
        return new WarehouseBuilder().WithName("Shelves").WithLocationId(locationId).WithBusinessId(BusinessId).Build();
    }

    [Fact]
    public void BuildsWarehouse()
    {
        var locationId = Guid.NewGuid();

        var warehouse = Warehouse(locationId);

        Assert.NotEqual(Guid.Empty, warehouse.Id);
        Assert.Equal("Shelves", warehouse.Name);
        Assert.Equal(locationId, warehouse.LocationId);
        Assert.Equal(BusinessId, warehouse.BusinessId);
    }

    [Fact]
    public void WarehouseBuilderRejectsBlankNameAndUnsetLocation()
    {
        // Unlike the item builders, the warehouse builder reports missing fields with
        // InvalidOperationException.
        var blankName = Assert.Throws<InvalidOperationException>(() =>
            new WarehouseBuilder().WithName(" ").WithLocationId(Guid.NewGuid()).WithBusinessId(BusinessId).Build());
        var noLocation = Assert.Throws<InvalidOperationException>(() =>
            new WarehouseBuilder().WithName("Shelves").WithBusinessId(BusinessId).Build());

        Assert.Equal("Name must be set", blankName.Message);
        Assert.Equal("LocationId must be set", noLocation.Message);
    }

    [Fact]
    public void BuildsLocationWithChildAndWarehousesAndCopiesIt()
    {
        var id = Guid.NewGuid();
        var child = Location("Aisle");
        var own = Warehouse(id);
        // This warehouse belongs to the child location, not to id, yet the builder accepts it once
        // the child has been added.
        var childs = Warehouse(child.Id);

        // The leading and trailing spaces in the name are expected to be trimmed to "Store".
        var location = new LocationBuilder().WithId(id).WithName(" Store ").WithBusinessId(BusinessId)
            .WithChildLocation(child).WithWarehouse(own).WithWarehouse(childs).Build();
        // The copy constructor yields a new location object with the same Id and the same child
        // and warehouse instances in the same order.
        var copy = new LocationBuilder(location).Build();

        Assert.Equal("Store", location.Name);
        Assert.Same(child, Assert.Single(location.Children));
        Assert.Equal([own, childs], location.Warehouses);
        Assert.NotSame(location, copy);
        Assert.Equal(id, copy.Id);
        Assert.Same(child, Assert.Single(copy.Children));
        Assert.Equal([own, childs], copy.Warehouses);
    }

    [Fact]
    public void LocationRejectsTheSameWarehouseTwiceAndOneOfAnotherLocation()
    {
        var id = Guid.NewGuid();
        var warehouse = Warehouse(id);
        // WithId comes first so that the warehouse's LocationId matches; the checks run in
        // WithWarehouse itself, not in Build.
        var builder = new LocationBuilder().WithId(id).WithWarehouse(warehouse);

        var twice = Assert.Throws<InvalidDataException>(() => builder.WithWarehouse(warehouse));
        var elsewhere = Assert.Throws<InvalidDataException>(() => builder.WithWarehouse(Warehouse(Guid.NewGuid())));

        Assert.Equal("Warehouse already exists in this location.", twice.Message);
        Assert.Equal("Warehouse is not in this location.", elsewhere.Message);
    }

    [Fact]
    public void BuildsTreeAndAddsWarehousesIntoEachGroup()
    {
        var physical = Location("Store");
        var virtualLocation = Location("Web shop");
        var partner = Location("Supplier");

        // Each location goes in before the warehouse that names it, and each warehouse is added
        // into the group holding its location.
        var tree = new WarehouseTreeBuilder().WithPhysicalLocation(physical).WithVirtualLocation(virtualLocation)
            .WithPartnerLocation(partner).WithPhysicalWarehouse(Warehouse(physical.Id))
            .WithVirtualWarehouse(Warehouse(virtualLocation.Id)).WithPartnerWarehouse(Warehouse(partner.Id)).Build();

        Assert.Equal(physical.Id, Assert.Single(Assert.Single(tree.PhysicalLocations).Warehouses).LocationId);
        Assert.Equal(virtualLocation.Id, Assert.Single(Assert.Single(tree.VirtualLocations).Warehouses).LocationId);
        Assert.Equal(partner.Id, Assert.Single(Assert.Single(tree.PartnerLocations).Warehouses).LocationId);
    }

    [Fact]
    public void AddingAWarehouseWhoseLocationIsInAnotherGroupThrows()
    {
        var physical = Location("Store");
        var builder = new WarehouseTreeBuilder().WithPhysicalLocation(physical);

        // The warehouse's location sits in the physical group, so adding it as virtual must throw.
        Assert.Throws<ArgumentException>(() => builder.WithVirtualWarehouse(Warehouse(physical.Id)));
    }

    [Fact]
    public async Task LoadsTreeThroughReaderWithoutWhatWasAddedBefore()
    {
        var location = Location("Store");
        // The partner location added here must be gone after each read.
        var builder = new WarehouseTreeBuilder().WithPartnerLocation(Location("Supplier"));

        var read = builder.Read(new TreeReader(), location).Build();
        // ReadAsync is called on the same builder after Read, and both results must hold only the
        // reader's tree.
        var readAsync = (await builder.ReadAsync(new TreeReader(), location)).Build();

        foreach (var tree in new[] { read, readAsync })
        {
            Assert.Same(location, Assert.Single(tree.PhysicalLocations));
            Assert.Empty(tree.PartnerLocations);
        }
    }

    [Fact]
    public void TreeToStringPrintsCamelCaseJson()
    {
        var location = Location("Store");
        var tree = new WarehouseTreeBuilder().WithPhysicalLocation(location)
            .WithPhysicalWarehouse(Warehouse(location.Id)).Build();

        // The tree's ToString is expected to emit camelCase JSON with each location's warehouses
        // nested inside it.
        using var json = JsonDocument.Parse(tree.ToString()!);
        var printed = json.RootElement.GetProperty("physicalLocations")[0];

        Assert.Equal("Store", printed.GetProperty("name").GetString());
        Assert.Equal("Shelves", printed.GetProperty("warehouses")[0].GetProperty("name").GetString());
    }
}
