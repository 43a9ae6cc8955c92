/*
 * Maps all seven entities into one EF Core context. Entities with a Guid Id keep it as their key
 * by convention. Info rows are keyed by their owner's id, allowing one per hospital or doctor, and
 * category links are keyed by the id pair, so a pair cannot repeat.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Hospital.Hospital;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Hospital.EntityFrameworkCore;

public class HospitalDbContext : DbContext
{
    public HospitalDbContext(DbContextOptions<HospitalDbContext> options) : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Hospitals>();
        modelBuilder.Entity<HospitalInfos>().HasKey(x => x.HospitalId);
        modelBuilder.Entity<HospitalCategories>().HasKey(x => new { x.HospitalId, x.CategoryId });
        modelBuilder.Entity<Departments>();
        modelBuilder.Entity<Doctors>();
        modelBuilder.Entity<DoctorInfos>().HasKey(x => x.DoctorId);
        modelBuilder.Entity<Channels>();
    }
}
