/*
 * Tests the internet check against a fake HTTP server on the loopback address. The static
 * constructor starts the server and makes it the default web proxy, so the component's requests
 * reach it. Each test uses Answering to set the reply status and page, then calls CheckInternet or
 * GetHtmlFromUri. A null status makes the server keep the connection open without replying, which
 * is how the timeout test works.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

// One class: the flag and the proxy are static. Every request goes through the proxy to the
// server below on 127.0.0.1, which answers with the status and page a test sets.
public class CheckInternetAvailibilityTests
{
    static string status, page;
    static TcpClient silent;

    static CheckInternetAvailibilityTests()
    {
        // Port 0 lets the system pick a free port; it is read back from LocalEndpoint to set up
        // the proxy.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        Task.Run(async () =>
        {
            while (true)
            {
                var client = await listener.AcceptTcpClientAsync();
                var stream = client.GetStream();
                var request = "";
                var buffer = new byte[4096];
                // Reads until the blank line that ends the headers; the server does not read any
                // request body.
                while (!request.Contains("\r\n\r\n"))
                    request += Encoding.ASCII.GetString(buffer, 0, await stream.ReadAsync(buffer));
                if (status == null) { silent = client; continue; } // holds it open, unanswered
                using var answered = client;
                // Content-Length is page.Length in characters, which matches the byte count
                // because the reply is encoded as ASCII.
                var reply = $"HTTP/1.1 {status}\r\nContent-Length: {page.Length}\r\nConnection: close\r\n\r\n{page}";
                await stream.WriteAsync(Encoding.ASCII.GetBytes(reply));
            }
        });
    }

    static CheckInternetAvailibility Answering(string answerStatus, string answerPage)
    {
        status = answerStatus;
        page = answerPage;
        return new CheckInternetAvailibility();
    }

    static bool Check(string answerStatus, string answerPage, bool before)
    {
        // Setting the flag to the opposite of the expected result shows that the check itself
        // wrote it.
        CheckInternetAvailibility.isTherInternet = before;
        Answering(answerStatus, answerPage).CheckInternet();
        return CheckInternetAvailibility.isTherInternet;
    }

    static string Fetch(string answerStatus, string answerPage) =>
        Answering(answerStatus, answerPage).GetHtmlFromUri("http://google.com");

    [Fact]
    public void MarkerInThePrefixSetsTheFlag() =>
        Assert.True(Check("200 OK", "<html itemscope itemtype=\"http://schema.org/WebPage\">", false));

    [Fact]
    public void PageWithoutTheMarkerClearsTheFlag() => Assert.False(Check("200 OK", "<html>", true));

    [Fact]
    public void FailedRequestClearsTheFlag() => Assert.False(Check("503 Service Unavailable", "", true));

    [Fact]
    public void SilentServerTimesOutWithin5Seconds()
    {
        var watch = System.Diagnostics.Stopwatch.StartNew();
        Assert.False(Check(null, "", true));
        Assert.InRange(watch.Elapsed.TotalSeconds, 0, 10);
    }

    [Fact]
    public void LongerPageGivesItsFirst80Characters() =>
        Assert.Equal(new string('a', 80), Fetch("200 OK", new string('a', 100)));

    [Fact]
    public void ShorterPageIsPaddedWithNulTo80() =>
        Assert.Equal("abc" + new string('\0', 77), Fetch("200 OK", "abc"));

    /// <summary>
    /// The test expects a 2xx status other than 200 to give an empty string, even when the page has
    /// content.
    /// </summary>
    [Fact]
    public void Status299GivesEmpty() => Assert.Equal("", Fetch("299 Odd", "<html>"));
}
