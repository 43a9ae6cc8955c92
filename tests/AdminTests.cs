/*
 * End-to-end tests of the hospital, department and doctor admin endpoints: each creates records
 * through the API, updates them, checks paged listings with their filters, and checks what remains
 * after a delete, including rows tied to the deleted record. Refusals are read from a status field
 * of the response body, while some endpoints answer a missing record with HTTP 404.
 */
using Xunit;

namespace Backend.Tests;

public class HospitalsAdminTests : ApiTest
{
    public HospitalsAdminTests(ApiFactory factory) : base(factory)
    {
    }

    [Fact]
    public async Task Hospital_is_inserted_updated_paged_and_deleted_with_its_info_links_and_departments()
    {
        var (c1, c2, c3) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
        var id = Id(await Admin(HttpMethod.Post, "hospitals-admin", new { name = "City Hospital", level = 3, content = "about", categoryIdList = new[] { c1, c2 } }));
        await Admin(HttpMethod.Post, "hospitals-admin", new { name = "City Clinic", level = 3, categoryIdList = new[] { c1 } });

        await Admin(HttpMethod.Put, "hospitals-admin/" + id, new { name = "City Hospital 2", level = 3, content = "new", categoryIdList = new[] { c2, c3 } });
        var hospital = await Admin(HttpMethod.Get, "hospitals-admin/" + id);
        Assert.Equal("City Hospital 2", hospital.GetProperty("name").GetString());
        Assert.Equal("new", hospital.GetProperty("content").GetString());
        // Category ids are compared sorted, so the order the server returns them in does not
        // matter; c1 must be gone because the update replaced the list.
        Assert.Equal(new[] { c2, c3 }.Order(), hospital.GetProperty("categoryIdList").EnumerateArray().Select(x => x.GetGuid()).Order());

        // Only the first hospital carries c3 after the update, so this filter combination matches
        // exactly one item.
        var page = await Admin(HttpMethod.Get, $"hospitals-admin/page?categoryId={c3}&keyword=City&level=3");
        Assert.Equal(1, page.GetProperty("totalCount").GetInt32());
        Assert.Equal(id, Id(page.GetProperty("items")[0]));
        // Both hospitals match 'City'; with pageSize=1 the total is still 2, so totalCount counts
        // all matches, not just the page.
        Assert.Equal(2, (await Admin(HttpMethod.Get, "hospitals-admin/page?keyword=City&pageSize=1")).GetProperty("totalCount").GetInt32());
        // City Clinic matches the keyword but has level 3, so level 2 excludes it.
        Assert.Equal(0, (await Admin(HttpMethod.Get, "hospitals-admin/page?keyword=Clinic&level=2")).GetProperty("totalCount").GetInt32());
        Assert.Equal(0, (await Admin(HttpMethod.Get, $"hospitals-admin/page?categoryId={Guid.NewGuid()}")).GetProperty("totalCount").GetInt32());

        // A category list holding c1 twice must be refused, and the page check below shows no
        // hospital row was left behind.
        var twiceLinked = await Json(HttpMethod.Post, "hospitals-admin", new { name = "Twice Linked", categoryIdList = new[] { c1, c1 } });
        Assert.NotEqual(1, twiceLinked.GetProperty("status").GetInt32());
        Assert.Equal(0, (await Admin(HttpMethod.Get, "hospitals-admin/page?keyword=Twice")).GetProperty("totalCount").GetInt32());

        await Admin(HttpMethod.Post, "departments-admin", new { name = "Cardiology", hospitalId = id });
        // Deleting the hospital must also remove its department, its info record and its category
        // links, which the checks below look for.
        await Admin(HttpMethod.Delete, "hospitals-admin/" + id);
        var missing = await Json(HttpMethod.Get, "hospitals-admin/" + id);
        Assert.Equal(2, missing.GetProperty("status").GetInt32());
        Assert.Equal(0, (await Admin(HttpMethod.Get, $"departments-admin/page?hospitalId={id}")).GetProperty("totalCount").GetInt32());
        Assert.Equal(404, (int)(await Call(HttpMethod.Get, "hospital-infos/" + id)).StatusCode);
        Assert.Equal(404, (int)(await Call(HttpMethod.Get, $"hospital-categories/{id}/{c2}")).StatusCode);
    }
}

public class DepartmentsAdminTests : ApiTest
{
    public DepartmentsAdminTests(ApiFactory factory) : base(factory)
    {
    }

    [Fact]
    public async Task Department_is_inserted_updated_paged_within_its_hospital_and_deleted()
    {
        var hospitalId = Guid.NewGuid();
        var id = Id(await Admin(HttpMethod.Post, "departments-admin", new { name = "Cardiology", hospitalId, sort = 1 }));
        await Admin(HttpMethod.Post, "departments-admin", new { name = "Cardiology", hospitalId = Guid.NewGuid() });
        await Admin(HttpMethod.Post, "departments-admin", new { name = "Surgery", hospitalId });

        // The update sends no hospitalId, yet the paging below still finds the department under
        // its hospital, so the hospital link survives the update.
        Assert.Equal("Heart", (await Admin(HttpMethod.Put, "departments-admin/" + id, new { name = "Heart", sort = 2 })).GetProperty("name").GetString());
        Assert.Equal(2, (await Admin(HttpMethod.Get, "departments-admin/" + id)).GetProperty("sort").GetInt32());
        // 'ear' occurs inside 'Heart' but not 'Surgery', and the other Cardiology belongs to
        // another hospital, so Single finds exactly the updated department.
        var page = await Admin(HttpMethod.Get, $"departments-admin/page?hospitalId={hospitalId}&keyword=ear");
        Assert.Equal(id, Id(page.GetProperty("items").EnumerateArray().Single()));

        await Admin(HttpMethod.Delete, "departments-admin/" + id);
        Assert.Equal(2, (await Json(HttpMethod.Get, "departments-admin/" + id)).GetProperty("status").GetInt32());
    }

    [Fact]
    public async Task Empty_name_and_unknown_id_are_answered_in_the_response()
    {
        // A name of only a space counts as empty: the response must show a status other than 1 and
        // a message mentioning name.
        var refused = await Json(HttpMethod.Post, "departments-admin", new { name = " ", hospitalId = Guid.NewGuid() });
        Assert.NotEqual(1, refused.GetProperty("status").GetInt32());
        Assert.Contains("name", refused.GetProperty("message").GetString());
        // Updating an unknown id is answered in the body with status 2, the status these tests
        // also expect for a deleted department or hospital.
        var missing = await Json(HttpMethod.Put, "departments-admin/" + Guid.NewGuid(), new { name = "X" });
        Assert.Equal(2, missing.GetProperty("status").GetInt32());
    }
}

public class DoctorsAdminTests : ApiTest
{
    public DoctorsAdminTests(ApiFactory factory) : base(factory)
    {
    }

    [Fact]
    public async Task Doctor_is_inserted_with_info_paged_with_department_name_updated_and_deleted()
    {
        var hospitalId = Guid.NewGuid();
        var departmentId = Id(await Admin(HttpMethod.Post, "departments-admin", new { name = "Cardiology", hospitalId }));
        var id = Id(await Admin(HttpMethod.Post, "doctors-admin", new { name = "Dr Li", hospitalId, departmentId, content = "cv" }));
        // Dr Wang points at a department id that does not exist, which the page below must show as
        // a null departmentName rather than fail.
        await Admin(HttpMethod.Post, "doctors-admin", new { name = "Dr Wang", hospitalId, departmentId = Guid.NewGuid() });

        Assert.Equal("cv", (await Admin(HttpMethod.Get, "doctors-admin/" + id)).GetProperty("content").GetString());
        var items = (await Admin(HttpMethod.Get, $"doctors-admin/page?hospitalId={hospitalId}")).GetProperty("items").EnumerateArray().ToList();
        Assert.Equal("Cardiology", items.Single(x => Id(x) == id).GetProperty("departmentName").GetString());
        Assert.Null(items.Single(x => Id(x) != id).GetProperty("departmentName").GetString());

        await Admin(HttpMethod.Put, "doctors-admin/" + id, new { name = "Dr Li", hospitalId, departmentId, content = "cv2" });
        Assert.Equal("cv2", (await Admin(HttpMethod.Get, "doctors-admin/" + id)).GetProperty("content").GetString());

        // Dr Zhao is created through doctors, not doctors-admin; the admin update of this doctor
        // must be refused and leave the name unchanged.
        var withoutInfo = Id(await Json(HttpMethod.Post, "doctors", new { name = "Dr Zhao", hospitalId }));
        Assert.NotEqual(1, (await Json(HttpMethod.Put, "doctors-admin/" + withoutInfo, new { name = "Dr Sun", hospitalId })).GetProperty("status").GetInt32());
        Assert.Equal("Dr Zhao", (await Json(HttpMethod.Get, "doctors/" + withoutInfo)).GetProperty("name").GetString());

        await Admin(HttpMethod.Delete, "doctors-admin/" + id);
        // Doctor endpoints expect status 3 for a deleted id, where department and hospital
        // endpoints expect 2.
        Assert.Equal(3, (await Json(HttpMethod.Get, "doctors-admin/" + id)).GetProperty("status").GetInt32());
        Assert.Equal(3, (await Json(HttpMethod.Put, "doctors-admin/" + id, new { name = "X" })).GetProperty("status").GetInt32());
        Assert.Equal(404, (int)(await Call(HttpMethod.Get, "doctor-infos/" + id)).StatusCode);
    }
}
