/*
 * Hosts the app in memory on its own SQLite file and drives it over HTTP. Tests post insert,
 * update, remove or batch requests, then read the whole list back. They compare it to exact JSON
 * text, so property order, id numbering and date format all matter.
 */
using System.Text;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

public class ScheduleTests
{
    /// <summary>
    /// xUnit builds one instance per test, so each test gets a new file and ids restart at 1.
    /// </summary>
    readonly string db = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
    readonly HttpClient client;

    public ScheduleTests() => client = Start();

    /// <summary>
    /// Each call starts a new host on the same file, overriding the connection string that Program
    /// reads.
    /// </summary>
    HttpClient Start() => new WebApplicationFactory<Program>()
        .WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:AppDbContext", "Data Source=" + db))
        .CreateClient();

    /// <summary>
    /// The body is returned whatever the status code, so a failed request shows up only as a later
    /// mismatch.
    /// </summary>
    static async Task<string> Post(HttpClient client, string url, string json) =>
        await (await client.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json"))).Content.ReadAsStringAsync();

    Task<string> Crud(string json) => Post(client, "/Schedule/CrudData", json);
    static Task<string> Data(HttpClient client) => Post(client, "/Schedule/GetData", "{}");

    static string Appt(int id, string subject) =>
        $$"""{"Id":{{id}},"Subject":"{{subject}}","StartTime":"2026-12-14T09:00:00","EndTime":"2026-12-14T09:30:00","CategoryColor":null,"CalendarId":2}""";

    static string Batch(string added = "", string changed = "", string deleted = "") =>
        $$"""{"action":"batch","added":[{{added}}],"changed":[{{changed}}],"deleted":[{{deleted}}]}""";

    [Fact]
    public async Task PageCarriesCategoriesAndCrudUrl()
    {
        var page = await client.GetStringAsync("/");
        Assert.Contains("\"CategoryId\":3,\"Color\":\"#865fcf\"", page);
        Assert.Contains("crudUrl: '/Schedule/CrudData'", page);
    }

    [Fact]
    public async Task InsertAndBatchAddAreListedAndOutliveRestart()
    {
        await Crud($$"""{"action":"insert","value":{{Appt(0, "Rabies")}}}""");
        await Crud(Batch(added: Appt(0, "Deworm") + "," + Appt(0, "Booster")));
        var listed = $"[{Appt(1, "Rabies")},{Appt(2, "Deworm")},{Appt(3, "Booster")}]";
        Assert.Equal(listed, await Data(client));
        // A second host reading the same rows shows they were saved to the file.
        Assert.Equal(listed, await Data(Start()));
    }

    [Fact]
    public async Task BatchChangeAndUpdateAreSaved()
    {
        await Crud(Batch(added: Appt(0, "Rabies") + "," + Appt(0, "Deworm")));
        // Changed items are matched by Id, so rows 1 and 2 from the adds are rewritten.
        await Crud(Batch(changed: Appt(1, "Booster") + "," + Appt(2, "Worms")));
        Assert.Equal($"[{Appt(1, "Booster")},{Appt(2, "Worms")}]", await Data(client));
        await Crud($$"""{"action":"update","value":{{Appt(1, "Checkup")}}}""");
        Assert.Equal($"[{Appt(1, "Checkup")},{Appt(2, "Worms")}]", await Data(client));
    }

    [Fact]
    public async Task BatchDeleteAndRemoveAreSaved()
    {
        await Crud(Batch(added: Appt(0, "Rabies")));
        await Crud(Batch(added: Appt(0, "Deworm")));
        // Deleting row 1 leaves the other row numbered 2; ids are not renumbered.
        await Crud(Batch(deleted: Appt(1, "Rabies")));
        Assert.Equal($"[{Appt(2, "Deworm")}]", await Data(client));
        await Crud($$"""{"action":"remove","value":{{Appt(2, "Deworm")}}}""");
        Assert.Equal("[]", await Data(client));
    }
}
