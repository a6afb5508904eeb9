/*
 * Runs the v3 node query routes end to end on one host built over a temporary data file of four
 * nodes. Each request carries gateway headers for a user of application A. The tests check names,
 * order, totals, status codes and messages against that fixed data.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace GALREVAN.FileManagementService.Tests
{
    /// <summary>
    /// The v3 node queries through the real Program, on a data file written here.
    /// </summary>
    public class NodesQueryTests
    {
        private const string AppA = "11111111-1111-1111-1111-111111111111";
        private const string AppB = "22222222-2222-2222-2222-222222222222";
        private const string Owner = "aaaaaaaa-aaaa-aaaa-aaaa-aaaaaaaaaaaa";

        private static readonly HttpClient _client = CreateClient();

        private static HttpClient CreateClient()
        {
            // Docs gets a known id so Report can name it as parent, which makes Report the only
            // node below the top level.
            var docs = Guid.NewGuid();
            var path = Path.GetTempFileName();
            File.WriteAllText(path, JsonSerializer.Serialize(new object[]
            {
                new { id = docs, applicationId = AppA, name = "Docs", type = "folder", ownerId = Owner },
                new { applicationId = AppA, parentId = docs, name = "Report", type = "file", ownerId = Owner },
                new { applicationId = AppA, name = "Photos", type = "folder", ownerId = Guid.NewGuid() },
                new { applicationId = AppB, name = "Notes", type = "file", ownerId = Owner },
            }));
            // The temp path is absolute, so Path.Combine in the repository ignores the content
            // root and reads this file.
            return new WebApplicationFactory<Program>().WithWebHostBuilder(b => b.UseSetting("NodesFile", path)).CreateClient();
        }

        private static async Task<(HttpStatusCode Status, JsonElement Body)> Post(string url, object body, bool superUser = false, string? user = Owner)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = JsonContent.Create(body) };
            request.Headers.Add("X-User-Id", user);
            request.Headers.Add("X-Application-Id", AppA);
            request.Headers.Add("X-Super-User", superUser.ToString());
            var response = await _client.SendAsync(request);
            return (response.StatusCode, await response.Content.ReadFromJsonAsync<JsonElement>());
        }

        private static async Task<string[]> Names(string url, object body, bool superUser = false)
        {
            var (status, answer) = await Post(url, body, superUser);
            Assert.Equal(HttpStatusCode.OK, status);
            // With no sort, a page keeps the data file's order, which the expected arrays follow.
            return answer.GetProperty("data").GetProperty("content").EnumerateArray().Select(n => n.GetProperty("name").GetString()!).ToArray();
        }

        [Fact]
        public async Task QueryNodes_ReturnsTheCallersNodes()
        {
            // The caller owns Docs, Report and Notes, but Notes is in application B, so only the
            // two A nodes remain.
            Assert.Equal(["Docs", "Report"], await Names("/v3/nodes-query", new { }));
        }

        [Fact]
        public async Task QueryNodesOfType_TakesTheTypeFromTheRoute()
        {
            // The route's folder type wins over the body's file type, leaving Docs.
            Assert.Equal(["Docs"], await Names("/api/v3/nodes-query/folder", new { type = "file" }));
        }

        [Fact]
        public async Task SuperUser_SeesEveryNodeOfTheApplication()
        {
            // A super user skips the owner filter and also gets Photos, owned by someone else;
            // Notes stays out because it is in application B.
            Assert.Equal(["Docs", "Report", "Photos"], await Names("/v3/nodes-query", new { }, true));
        }

        [Fact]
        public async Task AppIdAndGetRecursive_NarrowThePlainUsersNodes()
        {
            // The appId query value, not the header's application A, selects the application.
            Assert.Equal(["Notes"], await Names($"/v3/nodes-query?appId={AppB}", new { }));
            // Without recursion Report is dropped, since its ParentId is set.
            Assert.Equal(["Docs"], await Names("/v3/nodes-query", new { getRecursive = false }));
        }

        [Fact]
        public async Task DescendingSort_PagesAfterSorting()
        {
            // "-name" sorts the nodes as Report, Photos, Docs; page 2 of size 2 skips two and
            // holds only Docs, while totalRecords counts all three matches.
            var (_, answer) = await Post("/v3/nodes-query?page=2&size=2", new { sort = "-name" }, true);
            var page = answer.GetProperty("data");
            Assert.Equal("Docs", page.GetProperty("content").EnumerateArray().Single().GetProperty("name").GetString());
            Assert.Equal(3, page.GetProperty("totalRecords").GetInt32());
        }

        [Fact]
        public async Task BadRequests_AnswerTheirMessage()
        {
            // A size of 100 is still accepted, so the limit starts at 101.
            Assert.Equal(HttpStatusCode.OK, (await Post("/v3/nodes-query?size=100", new { })).Status);
            (string Url, object Body, string? User, string Message)[] cases =
            [
                ("/v3/nodes-query?size=101", new { }, Owner, "Page size must be less than 100."),
                ("/v3/nodes-query", new { sort = "size" }, Owner, "No property or field 'size' exists in type 'NodeEntity'"),
                ("/v3/nodes-query", new { }, null, "X-User-Id must be a GUID."),
            ];
            foreach (var c in cases)
            {
                // Each failure comes back as a 400 whose message is the thrown exception's text:
                // from the size limit, the Dynamic LINQ ordering on a field NodeEntity lacks, or
                // the header parser.
                var (status, body) = await Post(c.Url, c.Body, user: c.User);
                Assert.Equal(HttpStatusCode.BadRequest, status);
                Assert.Equal(c.Message, body.GetProperty("message").GetString());
            }
        }
    }
}
