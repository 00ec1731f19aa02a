/*
 * Percentage discount on one product, linked by ProductId and valid between StartDate and EndDate.
 */
namespace Solletor.MediatorV2
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("ProductDiscount")]
    public class ProductDiscount
    {
        public int Id { get; set; }
        public int ProductId { get; set; }
        public decimal DiscountPercent { get; set; }
        public DateTime StartDate { get; set; }
        /// <summary>
        /// Stored as a date, so the active-discount queries count a discount that ends today.
        /// </summary>
        public DateTime EndDate { get; set; }
    
        public virtual Product Product { get; set; }
    }
}
