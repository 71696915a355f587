/*
 * Starts the web app, binds the context to a SQLite database named in configuration, and creates
 * its schema before serving requests.
 */
using EssentialJS2WebApplication8.Models;
using Microsoft.EntityFrameworkCore;

var builder = WebApplication.CreateBuilder(args);
// A null naming policy keeps JSON keys exactly as the properties are named, such as "StartTime",
// which the tests' expected text relies on.
builder.Services.AddControllersWithViews()
    .AddJsonOptions(options => options.JsonSerializerOptions.PropertyNamingPolicy = null);
builder.Services.AddDbContext<AppDbContext>(options =>
    options.UseSqlite(builder.Configuration.GetConnectionString("AppDbContext")));

var app = builder.Build();
// The context is resolved inside a scope, so it is created and disposed for this one schema check.
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<AppDbContext>().Database.EnsureCreated();
}
app.UseStaticFiles();
// A bare "/" goes to the Schedule action of the Schedule controller.
app.MapControllerRoute("default", "{controller=Schedule}/{action=Schedule}/{id?}");
app.Run();

public partial class Program { }
