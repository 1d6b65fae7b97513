/*
 * Throws the library's three exception types and checks that a catching caller gets back the
 * status, message, inner exception or hashes given to each constructor.
 */
using License.Library.Exceptions;
using System;
using Xunit;

namespace License.Library.Tests
{
    public class ExceptionTests
    {
        [Fact]
        public void CallersCatchTheExceptionsWithTheirData()
        {
            var api = Assert.Throws<ApiException>((Action)(() => { throw new ApiException(403, "Forbidden"); }));
            Assert.Equal(403, api.Status);
            Assert.Equal("Forbidden", api.Message);
            // Reading Message through the base type checks that the text reaches Exception itself,
            // not only a property on ApiException.
            Assert.Equal("Forbidden", ((Exception)api).Message);

            var inner = new InvalidOperationException("refused");
            var http = Assert.Throws<ApiHttpException>((Action)(() => { throw new ApiHttpException("Request failed", inner); }));
            Assert.Equal("Request failed", http.Message);
            Assert.Same(inner, http.InnerException);

            // The first argument comes back as ExpectedHash and the second as ReceivedHash.
            var hash = Assert.Throws<InvalidResponseHashException>((Action)(() => { throw new InvalidResponseHashException("a1", "b2"); }));
            Assert.Equal("a1", hash.ExpectedHash);
            Assert.Equal("b2", hash.ReceivedHash);
        }
    }
}
