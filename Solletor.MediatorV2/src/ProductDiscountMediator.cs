/*
 * Lists a product's currently running discounts using a fresh database context.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solletor.MediatorV2
{
    public class ProductDiscountMediator
    {
        public List<ProductDiscount> ListActive(int productId)
        {
            using (var context = new SolletorContext())
            {
                var now = DateTime.Now;
                // EndDate is compared with today's midnight, so a discount ending today or later
                // counts; StartDate must come before now.
                return context.ProductDiscounts.Where(e => e.ProductId == productId && e.EndDate >= now.Date && e.StartDate < now).ToList();
            }
        }
    }
}
