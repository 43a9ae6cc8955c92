/*
 * Checks sign-in and permission handling end to end: that the database file exists after a request
 * and the departments page is empty, which endpoints answer anonymous callers, and that a
 * signed-in user lacking a permission gets 403 while an absent or unknown user gets 401.
 */
using System.Net;
using Xunit;

namespace Backend.Tests;

public class AccessTests : ApiTest
{
    public AccessTests(ApiFactory factory) : base(factory)
    {
    }

    [Fact]
    public async Task Start_makes_an_empty_database()
    {
        var page = await Admin(HttpMethod.Get, "departments-admin/page?hospitalId=" + Guid.Empty);
        Assert.True(File.Exists(Factory.DatabaseFile));
        Assert.Equal(0, page.GetProperty("totalCount").GetInt32());
    }

    [Fact]
    public async Task Sample_answers_anyone_and_authorized_only_a_signed_in_user()
    {
        var sample = await Call(HttpMethod.Get, "sample", user: null);
        Assert.Equal("{\"value\":42}", await sample.Content.ReadAsStringAsync());
        Assert.Equal(HttpStatusCode.Unauthorized, (await Call(HttpMethod.Get, "sample/authorized", user: null)).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await Call(HttpMethod.Get, "sample/authorized", user: "reader")).StatusCode);
    }

    [Fact]
    public async Task A_caller_without_the_permission_is_refused()
    {
        Assert.Equal(HttpStatusCode.Unauthorized, (await Call(HttpMethod.Get, "hospitals-admin/page", user: null)).StatusCode);
        // 'stranger' is expected to count as not signed in: the authentication handler gives no
        // result for a user without a Permissions section, and the exception filter answers an
        // unauthenticated refusal with 401.
        Assert.Equal(HttpStatusCode.Unauthorized, (await Call(HttpMethod.Get, "hospitals/list", user: "stranger")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await Call(HttpMethod.Get, "hospitals-admin/page", user: "reader")).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await Call(HttpMethod.Post, "hospitals-admin", new { name = "X" }, "reader")).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await Call(HttpMethod.Get, "doctors-admin/page", user: "reader")).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await Call(HttpMethod.Get, "hospitals/list", user: "reader")).StatusCode);
        // A random id still gets 403, so the permission check has to run before the department is
        // looked up; otherwise the answer would depend on the id.
        Assert.Equal(HttpStatusCode.Forbidden, (await Call(HttpMethod.Delete, "departments/" + Guid.NewGuid(), user: "reader")).StatusCode);
    }
}
