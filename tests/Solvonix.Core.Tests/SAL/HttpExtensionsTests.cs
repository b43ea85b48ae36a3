using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Solvonix.DataObjects;
using Solvonix.SAL;
using Xunit;

namespace Solvonix.Core.Tests.SAL
{
    public class HttpExtensionsTests
    {
        /// <summary>
        /// Answers every request with whatever the factory returns, without touching the network.
        /// The factory runs once per request.
        /// </summary>
        private class Answer : HttpMessageHandler
        {
            private readonly Func<HttpResponseMessage> _respond;
            public Answer(Func<HttpResponseMessage> respond) => _respond = respond;
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token) => Task.FromResult(_respond());
        }

        /// <summary>
        /// A null body is sent as empty content.
        /// </summary>
        private static HttpClient Client(HttpStatusCode status, string body) =>
            new HttpClient(new Answer(() => new HttpResponseMessage(status) { Content = new StringContent(body ?? "", Encoding.UTF8, "application/json") }));

        private static HttpRequestMessage Get() => new HttpRequestMessage(HttpMethod.Get, "https://api.test/users/self");

        [Fact]
        public async Task BodyIsReadAsTheAskedType()
        {
            // The snake_case JSON names bind to the properties. The colon in the token is kept as
            // plain text.
            var response = await Client(HttpStatusCode.OK, "{\"access_token\":\"t1:t2\",\"expires_in\":60}").RequestAsync<UserSession>(Get());

            Assert.Equal("t1:t2", response.Data.AccessToken);
            Assert.Equal(60, response.Data.ExpiresIn);
        }

        [Fact]
        public async Task GzipBodyIsUnzipped()
        {
            var zipped = new MemoryStream();
            // leaveOpen keeps the MemoryStream usable after disposing GZipStream writes the gzip
            // trailer. ToArray has to come after that.
            using (var gzip = new GZipStream(zipped, CompressionMode.Compress, true))
                gzip.Write(Encoding.UTF8.GetBytes("{\"username\":\"pat\"}"));
            var content = new ByteArrayContent(zipped.ToArray());
            // The handler does no decompression. Only this header marks the bytes as gzip for
            // RequestAsync.
            content.Headers.ContentEncoding.Add("gzip");
            var client = new HttpClient(new Answer(() => new HttpResponseMessage(HttpStatusCode.OK) { Content = content }));

            Assert.Equal("pat", (await client.RequestAsync<UserSession>(Get())).Data.Username);
        }

        /// <summary>
        /// Conflict has no subclass of its own, so it arrives as the general ServerException.
        /// </summary>
        [Theory]
        [InlineData(HttpStatusCode.NotFound, typeof(NotFoundException))]
        [InlineData(HttpStatusCode.Unauthorized, typeof(UnauthorizedException))]
        [InlineData(HttpStatusCode.ServiceUnavailable, typeof(MaintenanceException))]
        [InlineData(HttpStatusCode.Conflict, typeof(ServerException))]
        public async Task FailedStatusBecomesItsSalError(HttpStatusCode status, Type expected)
        {
            // ThrowsAnyAsync accepts subclasses. The exact type is checked next, and the status
            // must survive on the exception.
            var ex = await Assert.ThrowsAnyAsync<SALException>(() => Client(status, "{}").RequestAsync(Get()));

            Assert.IsType(expected, ex);
            Assert.Equal(status, ex.StatusCode);
        }

        [Fact]
        public async Task ApiErrorBodyGivesTitleAndMessage()
        {
            var body = "{\"errors\":[{\"errorTitle\":\"Account exists\",\"message\":\"This e-mail is already registered.\"}]}";

            // The first error's errorTitle becomes Title. The message is compared trimmed.
            var ex = await Assert.ThrowsAsync<ServerException>(() => Client(HttpStatusCode.Conflict, body).RequestAsync<Address>(Get()));

            Assert.Equal("Account exists", ex.Title);
            Assert.Equal("This e-mail is already registered.", ex.ApiErrorResponseMessage.Trim());
        }

        [Fact]
        public async Task MaintenanceCarriesTheServersMessage()
        {
            var ex = await Assert.ThrowsAsync<MaintenanceException>(() =>
                Client(HttpStatusCode.ServiceUnavailable, "{\"maintenanceMessage\":\"Back at noon\"}").RequestAsync(Get()));

            Assert.Equal("Back at noon", ex.MaintenanceMessage);
        }

        [Fact]
        public async Task RefusedAutomaticRefreshAsksForNewTokens()
        {
            // With autoTokenRefresh, a 401 asks the caller for new tokens instead of raising
            // UnauthorizedException.
            await Assert.ThrowsAsync<TokenRefreshRequiredException>(() =>
                Client(HttpStatusCode.Unauthorized, "").RequestAsync<UserSession>(Get(), autoTokenRefresh: true));
        }

        [Fact]
        public async Task UnreadableBodyIsADataContractError()
        {
            // A 200 whose body cannot be parsed as the asked type still fails, as
            // DataContractException.
            await Assert.ThrowsAsync<DataContractException>(() => Client(HttpStatusCode.OK, "<html>").RequestAsync<UserSession>(Get()));
        }

        [Fact]
        public async Task NoAnswerIsANetworkError()
        {
            // A failure before any response exists is wrapped as NetworkException.
            var client = new HttpClient(new Answer(() => throw new HttpRequestException("host not found")));

            await Assert.ThrowsAsync<NetworkException>(() => client.RequestAsync(Get()));
        }
    }
}
