/*
 * Reduced product shape returned by ProductMediator.GetActiveProductsV2, with only the id, the
 * active flag and the current discount percentages.
 */
using System;
using System.Collections.Generic;

namespace Solletor.MediatorV2.dto
{
    public class ProductDTO
    {
        public Int32 Id { get; set; }
        public Boolean IsActive { get; set; }
        public IEnumerable<ProductDiscountDTO> ProductDiscounts { get; set; }
    }
}
