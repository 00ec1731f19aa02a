/*
 * xUnit runs the constructor before each test, and it rebuilds an SQLite file, solletor.db, from
 * schema.sql and seeds three products and four discounts. Each test then calls the mediators and
 * checks their results against that seed, so every expected value follows from the INSERT rows.
 */
using System;
using System.Data.Entity.Validation;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Solletor.MediatorV2;
using Xunit;

namespace Solletor.Tests
{
    public class MediatorTests
    {
        private readonly ProductMediator productMediator = new ProductMediator();

        public MediatorTests()
        {
            // Pooled connections can keep the file open, so the pools are cleared first so that
            // File.Delete is not blocked.
            SqliteConnection.ClearAllPools();
            File.Delete("solletor.db");
            using (var connection = new SqliteConnection("Data Source=solletor.db"))
            {
                connection.Open();
                var command = connection.CreateCommand();
                // Discount dates are relative to today. Row 1 (product 1, 10) runs from two days
                // ago to today, row 2 lies in 2020, row 3 starts in two days, and row 4 (product
                // 2, 5) runs from yesterday to tomorrow. Product 3 is inactive.
                command.CommandText = File.ReadAllText("schema.sql") +
                    "INSERT INTO Product VALUES (1, 'Chair', 49.9, 1, 0), (2, 'Lamp', 19.5, 1, NULL), (3, 'Desk', 120, 0, 1);" +
                    "INSERT INTO ProductDiscount VALUES (1, 1, 10, date('now', '-2 days'), date('now', 'localtime')), (2, 1, 25, '2020-01-01', '2020-02-01')," +
                    " (3, 1, 15, date('now', '+2 days'), date('now', '+4 days')), (4, 2, 5, date('now', '-1 days'), date('now', '+1 days'));";
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void GetReturnsTheProductAndThrowsForAMissingId()
        {
            Assert.Equal(49.9m, productMediator.Get(1).Price);
            Assert.Throws<InvalidOperationException>(() => productMediator.Get(99));
        }

        [Fact]
        public void UpdateStoresTheChange()
        {
            var product = productMediator.Get(2);
            product.Name = "Desk lamp";
            productMediator.Update(product);
            Assert.Equal("Desk lamp", productMediator.Get(2).Name);
        }

        [Fact]
        public void UpdateRefusesANullOrTooLongNameAndKeepsTheRow()
        {
            foreach (var name in new[] { null, new string('x', 201) })
            {
                var product = productMediator.Get(1);
                product.Name = name;
                Assert.Throws<DbEntityValidationException>(() => productMediator.Update(product));
                Assert.Equal("Chair", productMediator.Get(1).Name);
            }
        }

        [Fact]
        public void ListIncludesInactiveProducts()
        {
            Assert.Equal(new[] { 1, 2, 3 }, productMediator.List().Select(e => e.Id).OrderBy(e => e));
        }

        [Fact]
        public void ListActiveWithDiscountsGivesActiveProductsWithTheirDiscounts()
        {
            var products = productMediator.ListActiveWithDiscounts().OrderBy(e => e.Id);
            // Products 1 and 2 are active. Product 1 keeps all three of its discounts, past and
            // future ones included.
            Assert.Equal(new[] { 3, 1 }, products.Select(e => e.ProductDiscounts.Count));
        }

        [Fact]
        public void ListActiveGivesOnlyThatProductsCurrentDiscounts()
        {
            Assert.Equal(new[] { 1 }, new ProductDiscountMediator().ListActive(1).Select(e => e.Id));
        }

        [Fact]
        public void GetActiveProductsV2GivesActiveProductsWithCurrentPercentages()
        {
            var products = productMediator.GetActiveProductsV2().OrderBy(e => e.Id);
            // Only discounts covering today count. Product 1 keeps 10, which ends today, and
            // product 2 keeps 5.
            Assert.Equal(new[] { "1: 10", "2: 5" }, products.Select(e => e.Id + ": " + string.Join(", ", e.ProductDiscounts.Select(d => d.DiscountPercentage))));
        }
    }
}
