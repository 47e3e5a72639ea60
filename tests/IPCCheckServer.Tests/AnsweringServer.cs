using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace IPCCheckServer.Tests
{
    /// <summary>An HTTP server on 127.0.0.1 that answers every request with 200, until disposed.</summary>
    sealed class AnsweringServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly string Url;

        public AnsweringServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var ctx = listener.GetContext();
                        ctx.Response.StatusCode = 200;
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    /// <summary>Two self-signed certificates (PEM), made with openssl for these tests.</summary>
    static class TestCerts
    {
        public const string Cert1 = @"-----BEGIN CERTIFICATE-----
MIIBjTCCATegAwIBAgIUU9kmmHuNoUTU4JgCmBvpN7mUp2AwDQYJKoZIhvcNAQEL
BQAwGjEYMBYGA1UEAwwPSVBDQ2hlY2sgdGVzdCAxMCAXDTI2MTIxMzE3MjczOVoY
DzIxMjYxMTE5MTcyNzM5WjAaMRgwFgYDVQQDDA9JUENDaGVjayB0ZXN0IDEwXDAN
BgkqhkiG9w0BAQEFAANLADBIAkEAvFVTi1l0S8PS/ml58+HJOAI7OVwnCjBAo5fI
vr4kZrkTpOh3COrhguPa5MBxF5lm1csvYq6DZFiqf2jWAKdoawIDAQABo1MwUTAd
BgNVHQ4EFgQUjbc0MR4EiVDyFMmhIPlR9ycdua8wHwYDVR0jBBgwFoAUjbc0MR4E
iVDyFMmhIPlR9ycdua8wDwYDVR0TAQH/BAUwAwEB/zANBgkqhkiG9w0BAQsFAANB
AANI6cO9/Av0zDwxbIHOZMi4gvu2d3UwXrC3f+WnhHdr40Qnws0c4RHmh/oSJ1zu
3QyNcnynwe6cS0/uUc8doDo=
-----END CERTIFICATE-----";
        public const string Cert2 = @"-----BEGIN CERTIFICATE-----
MIIBjTCCATegAwIBAgIUUOGDTqcBq6Cxma0D4zR/41Ql+J8wDQYJKoZIhvcNAQEL
BQAwGjEYMBYGA1UEAwwPSVBDQ2hlY2sgdGVzdCAyMCAXDTI2MTIxMzE3MjczOVoY
DzIxMjYxMTE5MTcyNzM5WjAaMRgwFgYDVQQDDA9JUENDaGVjayB0ZXN0IDIwXDAN
BgkqhkiG9w0BAQEFAANLADBIAkEA5aSXMov0yVixXdvkHvsnHurpIhGx517KYig5
X8E8RVZnpsfmkhD57byRX1SSko3n8qkMXSiiJNFl2NBroqJa5QIDAQABo1MwUTAd
BgNVHQ4EFgQU5ggTliCynSl4jJkb+XvvI+6tHRwwHwYDVR0jBBgwFoAU5ggTliCy
nSl4jJkb+XvvI+6tHRwwDwYDVR0TAQH/BAUwAwEB/zANBgkqhkiG9w0BAQsFAANB
ADllSEy4A8q7IMAu52nL+dseZQhQ8HQ2rAHEJ8s8bt2CNrKFesJZU2smqi19qWUc
zJlW/mt+LiZFO/Io8t209kk=
-----END CERTIFICATE-----";
    }
}
