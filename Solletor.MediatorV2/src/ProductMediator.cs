/*
 * Reads and writes products, and each method opens and disposes its own SolletorContext, so the
 * returned entities are detached. Any related data must therefore be loaded before the context
 * closes: the discount listing eager-loads it, and the V2 method projects into DTOs inside the
 * query.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Solletor.MediatorV2.dto;

namespace Solletor.MediatorV2
{
    public class ProductMediator
    {
        public Product Get(int productId)
        {
            using (var context = new SolletorContext())
            {
                // First throws InvalidOperationException when no product has the id.
                return context.Products.First(product => product.Id == productId);
            }
        }

        public void Update(Product product)
        {
            using (var context = new SolletorContext())
            {
                // Attaching the product and then marking it Modified makes SaveChanges write every
                // column from the given object without reading the row first.
                context.Products.Attach(product);
                context.Entry(product).State = EntityState.Modified;
                context.SaveChanges();
            }
        }

        public List<Product> ListActiveWithDiscounts()
        {
            using (var context = new SolletorContext())
            {
                // Include loads the discounts in the same query, so they stay available after the
                // context is disposed.
                return context.Products.Include(product => product.ProductDiscounts).Where(product => product.IsActive).ToList();
            }
        }

        public List<Product> List()
        {
            using (var context = new SolletorContext())
            {
                return context.Products.ToList();
            }
        }

        public List<ProductDTO> GetActiveProductsV2()
        {
            using (var context = new SolletorContext())
            {
                // Captured once so every product's discounts are filtered against the same moment.
                var now = DateTime.Now;
                var productsIQueryable = context.Products.Where(product => product.IsActive);
                var productsDtoIQueryable = productsIQueryable.Select(product => new ProductDTO
                {
                    Id = product.Id,
                    IsActive = product.IsActive,
                    ProductDiscounts = context.ProductDiscounts.Where(productDiscount =>
                                          productDiscount.ProductId == product.Id &&
                                          productDiscount.EndDate >= now.Date && productDiscount.StartDate < now)
                                            .Select(productDiscount => new ProductDiscountDTO
                                            {
                                                DiscountPercentage = productDiscount.DiscountPercent
                                            })
                });

                // ToList runs the single combined query while the context is still open.
                return productsDtoIQueryable.ToList();
            }
        }
    }
}
