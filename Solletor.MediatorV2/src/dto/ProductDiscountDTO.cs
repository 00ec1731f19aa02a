/*
 * Carries one discount's percentage, copied from ProductDiscount.DiscountPercent.
 */
using System;

namespace Solletor.MediatorV2.dto
{
    public class ProductDiscountDTO
    {
        public Decimal DiscountPercentage { get; set; }
    }
}
