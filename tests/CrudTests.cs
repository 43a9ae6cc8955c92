/*
 * Runs create, get, list, update and delete against several services, then checks sorting, paging
 * and composite-key deletion. All tests in the class share one database, so the checks tolerate
 * rows left by other tests, for example treating totalCount only as a lower bound.
 */
using Xunit;

namespace Backend.Tests;

public class CrudTests : ApiTest
{
    public CrudTests(ApiFactory factory) : base(factory)
    {
    }

    [Theory]
    [InlineData("hospitals", "id", "{\"name\":\"A\",\"level\":1}", "{\"name\":\"B\",\"level\":2}", "level")]
    [InlineData("departments", "id", "{\"name\":\"A\",\"sort\":1}", "{\"name\":\"B\",\"sort\":2}", "sort")]
    [InlineData("doctors", "id", "{\"name\":\"A\",\"status\":1}", "{\"name\":\"B\",\"status\":2}", "status")]
    [InlineData("hospital-infos", "hospitalId", "{\"hospitalId\":\"{key}\",\"content\":\"A\"}", "{\"content\":\"B\"}", "content")]
    [InlineData("doctor-infos", "doctorId", "{\"doctorId\":\"{key}\",\"content\":\"A\"}", "{\"content\":\"B\"}", "content")]
    [InlineData("hospital-categories", "hospitalId,categoryId", "{\"hospitalId\":\"{key}\",\"categoryId\":\"{key}\"}", "{}", "categoryId")]
    public async Task Service_creates_gets_lists_updates_and_deletes(string service, string keys, string create, string update, string changed)
    {
        // Every {key} gets the same GUID, so for hospital-categories hospitalId and categoryId are
        // equal.
        var created = await Json(HttpMethod.Post, service, create.Replace("{key}", Guid.NewGuid().ToString()));
        // Keys names the key properties in route order; for hospital-categories with key g the
        // path becomes hospital-categories/g/g.
        var path = service + "/" + string.Join("/", keys.Split(',').Select(k => created.GetProperty(k).GetString()));
        // The GET must return text identical to the create response, property order included.
        Assert.Equal(created.ToString(), (await Json(HttpMethod.Get, path)).ToString());

        var list = await Json(HttpMethod.Get, service + "/list?maxResultCount=1");
        // maxResultCount=1 must cap the page at one item even when other tests left more rows.
        Assert.Single(list.GetProperty("items").EnumerateArray());

        var updated = await Json(HttpMethod.Put, path, update);
        Assert.Equal(updated.GetProperty(changed).ToString(), (await Json(HttpMethod.Get, path)).GetProperty(changed).ToString());
        // The composite-key update body is empty, so no changed value is expected.
        if (update != "{}")
        {
            Assert.NotEqual(created.GetProperty(changed).ToString(), updated.GetProperty(changed).ToString());
        }

        Assert.True((await Call(HttpMethod.Delete, path)).IsSuccessStatusCode);
        Assert.Equal(404, (int)(await Call(HttpMethod.Get, path)).StatusCode);
    }

    [Fact]
    public async Task List_is_sorted_and_paged()
    {
        await Json(HttpMethod.Post, "hospitals", new { name = "zz-1" });
        await Json(HttpMethod.Post, "hospitals", new { name = "zz-2" });
        // Descending by name, zz-2 and zz-1 come ahead of the single-letter names the theory
        // creates, so skipping one and taking one yields zz-1.
        var list = await Json(HttpMethod.Get, "hospitals/list?sorting=name desc&maxResultCount=1&skipCount=1");
        Assert.Equal("zz-1", list.GetProperty("items")[0].GetProperty("name").GetString());
        Assert.True(list.GetProperty("totalCount").GetInt32() >= 2);
    }

    [Fact]
    public async Task Deleting_a_hospital_category_removes_only_that_pair()
    {
        var (hospitalId, c1, c2) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
        await Json(HttpMethod.Post, "hospital-categories", new { hospitalId, categoryId = c1 });
        await Json(HttpMethod.Post, "hospital-categories", new { hospitalId, categoryId = c2 });
        // The delete result is not asserted; the following GETs show its effect.
        await Call(HttpMethod.Delete, $"hospital-categories/{hospitalId}/{c1}");
        Assert.Equal(404, (int)(await Call(HttpMethod.Get, $"hospital-categories/{hospitalId}/{c1}")).StatusCode);
        Assert.True((await Call(HttpMethod.Get, $"hospital-categories/{hospitalId}/{c2}")).IsSuccessStatusCode);
    }
}
