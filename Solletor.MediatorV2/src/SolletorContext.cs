/*
 * Entity Framework context for products and their discounts, taking its connection from the
 * SolletorContext entry in the application configuration. OnModelCreating adds column details on
 * top of the default conventions.
 */
namespace Solletor.MediatorV2
{
    using System.Data.Entity;
    
    public class SolletorContext : DbContext
    {
        public SolletorContext()
            : base("name=SolletorContext")
        {
        }

        public virtual DbSet<Product> Products { get; set; }
        public virtual DbSet<ProductDiscount> ProductDiscounts { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            BuildProductModel(modelBuilder);

            BuildProductDiscountModel(modelBuilder);
        }

        private void BuildProductDiscountModel(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ProductDiscount>()
                .ToTable("ProductDiscount");

            modelBuilder.Entity<ProductDiscount>()
                .Property(e => e.DiscountPercent)
                .HasPrecision(18, 4);

            modelBuilder.Entity<ProductDiscount>()
                .Property(e => e.StartDate)
                .HasColumnType("date");

            modelBuilder.Entity<ProductDiscount>()
                .Property(e => e.EndDate)
                .HasColumnType("date");
        }

        private void BuildProductModel(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Product>()
                .ToTable("Product");

            modelBuilder.Entity<Product>()
                .Property(e => e.Price)
                .HasPrecision(18, 4);

            modelBuilder.Entity<Product>()
                .Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(200);
        }
    }
}
