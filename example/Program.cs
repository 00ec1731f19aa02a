using System;
using System.Globalization;
using System.Linq;
using Solletor.MediatorV2;

namespace Solletor.Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var productId = int.Parse(args[0]);
            var productMediator = new ProductMediator();

            Console.WriteLine("List:");
            productMediator.List().ForEach(Print);

            Console.WriteLine("ListActiveWithDiscounts:");
            foreach (var product in productMediator.ListActiveWithDiscounts())
            {
                Console.WriteLine($"  {product.Id} {product.Name}: {string.Join(", ", product.ProductDiscounts.Select(e => e.DiscountPercent))}");
            }

            Console.WriteLine("GetActiveProductsV2:");
            foreach (var productDto in productMediator.GetActiveProductsV2())
            {
                Console.WriteLine($"  {productDto.Id}: {string.Join(", ", productDto.ProductDiscounts.Select(e => e.DiscountPercentage))}");
            }

            Console.WriteLine("Get:");
            Print(productMediator.Get(productId));

            Console.WriteLine("ProductDiscountMediator.ListActive:");
            foreach (var productDiscount in new ProductDiscountMediator().ListActive(productId))
            {
                Console.WriteLine($"  {productDiscount.Id}: {productDiscount.DiscountPercent} from {productDiscount.StartDate:yyyy-MM-dd} to {productDiscount.EndDate:yyyy-MM-dd}");
            }

            if (args.Length < 3)
            {
                return;
            }

            var changed = productMediator.Get(productId);
            changed.Name = args[1];
            changed.Price = decimal.Parse(args[2], CultureInfo.InvariantCulture);
            productMediator.Update(changed);

            Console.WriteLine("Get after Update:");
            Print(productMediator.Get(productId));
        }

        private static void Print(Product product)
        {
            Console.WriteLine($"  {product.Id} {product.Name}: price {product.Price}, active {product.IsActive}, outlet {product.IsOutlet}");
        }
    }
}
