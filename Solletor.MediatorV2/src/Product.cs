/*
 * Product row mapped by SolletorContext, with price, active and outlet flags and the discounts
 * linked to it.
 */
namespace Solletor.MediatorV2
{
    using System;
    using System.Collections.Generic;
    
    public class Product
    {
        public Product()
        {
            // Starts empty so discounts can be added without a null check.
            ProductDiscounts = new HashSet<ProductDiscount>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public bool IsActive { get; set; }
        public Nullable<bool> IsOutlet { get; set; }
    
        public virtual ICollection<ProductDiscount> ProductDiscounts { get; set; }
    }
}
