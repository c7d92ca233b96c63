/*
 * Checks the item builders through their public chains: plain, countable and packable items, and
 * the hand-over from a plain builder to the other two. It also covers loading from an existing
 * item or request, validation in Build, trait replacement by Key, and ToString output. The traits
 * and business Id are static and shared by all tests, so traits are compared by reference rather
 * than by value.
 */
using System.Text.Json;
using ProjectGimli.Abstractions.Accessories.Models;
using ProjectGimli.Abstractions.Items.DTOs.Requests;
using ProjectGimli.Impl.Accessories.Models;
using ProjectGimli.Impl.Items.Builders;
using ProjectGimli.Impl.Traits;
using Xunit;

namespace ProjectGimli.Tests;

public class ItemTests
{
    private static readonly Guid BusinessId = Guid.NewGuid();
    private static readonly Price Price = new() { Key = "price", Amount = 10m, Currency = "EUR" };
    private static readonly Cost Cost = new() { Key = "cost", Amount = 6m, Currency = "EUR" };

    /// <summary>
    /// Implementing the countable request, which extends the plain one, lets the same record feed
    /// both FromRequest methods.
    /// </summary>
    private record ItemRequest(string Name, Guid BusinessId, string QuantityName) : IUpsertCountableItemRequest;

    [Fact]
    public void BuildsPlainItemWithTraits()
    {
        var item = new ItemBuilder().WithName("Hammer").WithBusinessId(BusinessId).WithTrait(Price).WithTrait(Cost)
            .Build();

        Assert.NotEqual(Guid.Empty, item.Id);
        Assert.Equal("Hammer", item.Name);
        Assert.Equal(BusinessId, item.BusinessId);
        // Traits are stored by reference under their Key, so the same instances come back.
        Assert.Same(Price, item.Traits["price"]);
        Assert.Same(Cost, item.Traits["cost"]);
    }

    [Fact]
    public void FromItemReplacesWhatTheBuilderHeld()
    {
        var source = new ItemBuilder().WithName("Hammer").WithBusinessId(BusinessId).WithTrait(Price).Build();

        // The name "Saw" and the Cost trait set beforehand must not survive FromItem.
        var copy = new ItemBuilder().WithName("Saw").WithTrait(Cost).FromItem(source).Build();

        Assert.Equal(source.Id, copy.Id);
        Assert.Equal("Hammer", copy.Name);
        Assert.Equal(BusinessId, copy.BusinessId);
        Assert.Equal(["price"], copy.Traits.Keys);
    }

    [Fact]
    public void FromRequestTrimsTheNameAndGivesANewId()
    {
        var oldId = Guid.NewGuid();

        // The Id set by WithId is replaced, so the request yields a fresh Id; the empty quantity
        // name does not stop a plain item from building.
        var item = new ItemBuilder().WithId(oldId).FromRequest(new ItemRequest(" Saw ", BusinessId, "")).Build();

        Assert.NotEqual(oldId, item.Id);
        Assert.Equal("Saw", item.Name);
        Assert.Equal(BusinessId, item.BusinessId);
    }

    [Fact]
    public void BuildsCountableItemWithQuantitiesInTwoWarehouses()
    {
        var first = Guid.NewGuid();
        var second = Guid.NewGuid();

        // Quantities are kept per warehouse Id, 100 for the first and 5 for the second, neither
        // overwriting the other.
        var item = new CountableItemBuilder().WithName("Nails").WithQuantityName("pieces").WithBusinessId(BusinessId)
            .WithQuantityInWarehouse(first, 100).WithQuantityInWarehouse(second, 5).Build();

        Assert.Equal("pieces", item.QuantityName);
        Assert.Equal(100, item.QuantityPerWarehouse[first]);
        Assert.Equal(5, item.QuantityPerWarehouse[second]);
    }

    [Fact]
    public void BuildsCountableItemFromRequest()
    {
        // Both the name and the quantity name are expected to come out trimmed.
        var item = new CountableItemBuilder().FromRequest(new ItemRequest(" Nails ", BusinessId, " pieces ")).Build();

        Assert.Equal("Nails", item.Name);
        Assert.Equal("pieces", item.QuantityName);
        Assert.Equal(BusinessId, item.BusinessId);
    }

    [Fact]
    public void WithQuantityKeepsThePlainItemAndItsTraits()
    {
        var id = Guid.NewGuid();
        var warehouseId = Guid.NewGuid();

        // Id, name, business and Price set on the plain builder must carry over after WithQuantity
        // switches to the countable builder.
        var item = new ItemBuilder().WithId(id).WithName("Nails").WithBusinessId(BusinessId).WithTrait(Price)
            .WithQuantity(warehouseId, 3).WithQuantityName("pieces").Build();

        Assert.Equal(id, item.Id);
        Assert.Equal("Nails", item.Name);
        Assert.Same(Price, item.Traits["price"]);
        Assert.Equal(3, item.QuantityPerWarehouse[warehouseId]);
    }

    [Fact]
    public void BuildsPackableItemGivingEveryPackageTheItemsBusinessAndAnId()
    {
        var first = new Package();
        var second = new Package();

        var item = new ItemBuilder().WithName("Screws").WithBusinessId(BusinessId).WithTrait(Price)
            .WithPackage(first).WithPackage(second).Build();

        // Packages keep their insertion order and are the same instances, now carrying the item's
        // business and a non-empty Id.
        Assert.Equal(new IPackage[] { first, second }, item.Packages);
        Assert.All(item.Packages, package =>
        {
            Assert.Equal(BusinessId, package.BusinessId);
            Assert.NotEqual(Guid.Empty, package.Id);
        });
        Assert.Same(Price, item.Traits["price"]);
    }

    [Fact]
    public void CountableAndPackableFromItemReplaceWhatTheBuilderHeld()
    {
        var warehouseId = Guid.NewGuid();
        var countable = new CountableItemBuilder().WithName("Nails").WithQuantityName("pieces").WithBusinessId(BusinessId)
            .WithTrait(Price).WithQuantityInWarehouse(warehouseId, 7).Build();
        var package = new Package();
        var packable = new ItemBuilder().WithName("Screws").WithBusinessId(BusinessId).WithTrait(Price)
            .WithPackage(package).Build();

        // Each copy builder is preloaded with a Cost trait and an extra quantity or package that
        // FromItem must discard.
        var countableCopy = new CountableItemBuilder().WithTrait(Cost).WithQuantityInWarehouse(Guid.NewGuid(), 1)
            .FromItem(countable).Build();
        var packableCopy = new ItemBuilder().WithTrait(Cost).WithPackage(new Package()).FromItem(packable).Build();

        Assert.Equal(countable.Id, countableCopy.Id);
        Assert.Equal(["price"], countableCopy.Traits.Keys);
        // Only the source's single entry, warehouseId with 7, may remain.
        Assert.Equal(KeyValuePair.Create(warehouseId, 7m), Assert.Single(countableCopy.QuantityPerWarehouse));
        Assert.Equal(packable.Id, packableCopy.Id);
        Assert.Equal(["price"], packableCopy.Traits.Keys);
        Assert.Same(package, Assert.Single(packableCopy.Packages));
    }

    [Fact]
    public void BuildRejectsBlankNameUnsetBusinessAndMissingQuantityName()
    {
        // A whitespace-only name counts as blank.
        var blankName = Assert.Throws<InvalidDataException>(() =>
            new ItemBuilder().WithName(" ").WithBusinessId(BusinessId).Build());
        var noBusiness = Assert.Throws<InvalidDataException>(() => new ItemBuilder().WithName("Hammer").Build());
        var noQuantityName = Assert.Throws<InvalidDataException>(() =>
            new CountableItemBuilder().WithName("Nails").WithBusinessId(BusinessId).Build());
        // The packable builder runs the same business check after the hand-over.
        var packableNoBusiness = Assert.Throws<InvalidDataException>(() =>
            new ItemBuilder().WithName("Screws").WithPackage(new Package()).Build());

        Assert.Equal("Name must be set", blankName.Message);
        Assert.Equal("BusinessId must be set", noBusiness.Message);
        Assert.Equal("QuantityName must be set", noQuantityName.Message);
        Assert.Equal("BusinessId must be set", packableNoBusiness.Message);
    }

    [Fact]
    public void TraitWithAKeyAlreadySetReplacesTheOldOne()
    {
        // This has the same Key as the shared Price, so it replaces that trait and the item ends
        // up with a single trait.
        var newer = new Price { Key = "price", Amount = 12m };

        var item = new ItemBuilder().WithName("Hammer").WithBusinessId(BusinessId).WithTrait(Price).WithTrait(newer)
            .Build();

        Assert.Same(newer, Assert.Single(item.Traits).Value);
    }

    [Fact]
    public void ToStringPrintsCamelCaseJson()
    {
        var item = new CountableItemBuilder().WithName("Nails").WithQuantityName("pieces").WithBusinessId(BusinessId)
            .WithTrait(Price).Build();

        // ToString is expected to emit camelCase JSON, with traits as an object keyed by each
        // trait's Key.
        using var json = JsonDocument.Parse(item.ToString()!);

        Assert.Equal("Nails", json.RootElement.GetProperty("name").GetString());
        Assert.Equal("pieces", json.RootElement.GetProperty("quantityName").GetString());
        Assert.Equal("price", json.RootElement.GetProperty("traits").GetProperty("price").GetProperty("key").GetString());
    }
}
