/*
 * Command-line demo that prints products and discounts through the mediators, using args[0] as a
 * product id. When args[1] and args[2] are also given, that product is renamed and repriced, saved
 * through Update, then read back and printed again. Each listing is one mediator query whose rows
 * go to one of the two Print overloads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Solletor.MediatorV2;

namespace Solletor.Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // int.Parse throws before any query runs if args is empty or the first argument is not
            // an integer.
            var productId = int.Parse(args[0]);
            var productMediator = new ProductMediator();

            Console.WriteLine("List:");
            productMediator.List().ForEach(Print);

            Console.WriteLine("ListActiveWithDiscounts:");
            productMediator.ListActiveWithDiscounts().ForEach(e => Print(e.Id, e.ProductDiscounts.Select(d => d.DiscountPercent)));

            Console.WriteLine("GetActiveProductsV2:");
            productMediator.GetActiveProductsV2().ForEach(e => Print(e.Id, e.ProductDiscounts.Select(d => d.DiscountPercentage)));

            Console.WriteLine("Get:");
            Print(productMediator.Get(productId));

            Console.WriteLine("ListActive:");
            Print(productId, new ProductDiscountMediator().ListActive(productId).Select(e => e.DiscountPercent));

            if (args.Length < 3)
            {
                return;
            }

            var product = productMediator.Get(productId);
            product.Name = args[1];
            // With InvariantCulture a dot is the decimal separator whatever the machine's locale,
            // so "19.5" parses as 19.5.
            product.Price = decimal.Parse(args[2], CultureInfo.InvariantCulture);
            productMediator.Update(product);

            Console.WriteLine("Get after Update:");
            Print(productMediator.Get(productId));
        }

        private static void Print(Product product)
        {
            Console.WriteLine($"  {product.Id} {product.Name}: price {product.Price}, active {product.IsActive}, outlet {product.IsOutlet}");
        }

        private static void Print(int productId, IEnumerable<decimal> discountPercents)
        {
            Console.WriteLine($"  {productId}: discounts {string.Join(", ", discountPercents)}");
        }
    }
}
