/*
 * Gives Entity Framework access to stored appointments, with the provider and connection supplied
 * by injected options.
 */
using Microsoft.EntityFrameworkCore;

namespace EssentialJS2WebApplication8.Models
{
    public class AppDbContext : DbContext
    {
        public AppDbContext(DbContextOptions<AppDbContext> options) : base(options) { }
        public DbSet<AppointmentData> AppointmentData { get; set; }
    }
}
