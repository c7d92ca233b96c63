/*
 * Loads a warehouse tree for a new business through a caller-side reader, then builds four items
 * for that business and prints each one. The items are a plain item with a price, a countable item
 * stocked in the tree's first warehouse, a packable item with two packages, and an item made from
 * an upsert request. The tree must be built first because the countable item needs a warehouse Id
 * from it.
 */
using ProjectGimli.Abstractions.Items.DTOs.Requests;
using ProjectGimli.Abstractions.Warehouses.Models;
using ProjectGimli.Abstractions.Warehouses.Services;
using ProjectGimli.Impl.Accessories.Models;
using ProjectGimli.Impl.Items.Builders;
using ProjectGimli.Impl.Traits;
using ProjectGimli.Impl.Warehouses.Builders;

var businessId = Guid.NewGuid();

var tree = new WarehouseTreeBuilder().Read(new ExampleTreeReader(), businessId).Build();
Console.WriteLine(tree);

var price = new Price { Key = "price", Name = "Price", Amount = 9.90m, Currency = "EUR" };
// ExampleTreeReader puts exactly one physical location in the tree, holding one physical
// warehouse, so both indexes are 0.
var warehouseId = tree.PhysicalLocations[0].Warehouses[0].Id;

var plain = new ItemBuilder().WithName("Hammer").WithBusinessId(businessId).WithTrait(price).Build();
Console.WriteLine(plain);

// WithQuantity hands over to a countable builder, whose Build throws unless a quantity name is
// also set.
var countable = new ItemBuilder().WithName("Nails").WithBusinessId(businessId).WithTrait(price)
    .WithQuantity(warehouseId, 500).WithQuantityName("pieces").Build();
Console.WriteLine(countable);

var packable = new ItemBuilder().WithName("Screws").WithBusinessId(businessId).WithTrait(price)
    .WithPackage(new Package()).WithPackage(new Package()).Build();
Console.WriteLine(packable);

// The tests expect the name to come out trimmed as "Saw" and the item to get a new Id.
var requested = new ItemBuilder().FromRequest(new UpsertItemRequest(" Saw ", businessId)).Build();
Console.WriteLine(requested);

record UpsertItemRequest(string Name, Guid BusinessId) : IUpsertItemRequest;

/// <summary>
/// Stands for the caller's storage: builds a tree with one location and warehouse in each group.
/// </summary>
class ExampleTreeReader : IWarehouseTreeReader<Guid>
{
    public IWarehouseTree Read(Guid businessId)
    {
        var builder = new WarehouseTreeBuilder();
        var physical = Location("Main store", businessId);
        var virtualLocation = Location("Web shop", businessId);
        var partner = Location("Supplier", businessId);

        // Each warehouse is built with the Id of the location in its own group.
        return builder.WithPhysicalLocation(physical)
            .WithVirtualLocation(virtualLocation)
            .WithPartnerLocation(partner)
            .WithPhysicalWarehouse(Warehouse("Shelves", physical))
            .WithVirtualWarehouse(Warehouse("Drop ship", virtualLocation))
            .WithPartnerWarehouse(Warehouse("Consignment", partner))
            .Build();
    }

    public Task<IWarehouseTree> ReadAsync(Guid businessId)
    {
        return Task.FromResult(Read(businessId));
    }

    private static ILocation Location(string name, Guid businessId)
    {
        return new LocationBuilder().WithName(name).WithBusinessId(businessId).Build();
    }

    private static IWarehouse Warehouse(string name, ILocation location)
    {
        return new WarehouseBuilder().WithName(name).WithLocationId(location.Id)
            .WithBusinessId(location.BusinessId).Build();
    }
}
