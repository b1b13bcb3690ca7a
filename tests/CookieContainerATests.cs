/*
 * xUnit tests for CookieContainerA that check three things: reading a ".example.com" cookie back
 * from both the www host and the bare domain, a BinaryFormatter round trip, and InternetSetCookie
 * writing to the file named by WININET_COOKIES.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using CydeRel;
using Xunit;

public class CookieContainerATests
{
    static readonly Uri Www = new Uri("http://www.example.com/");

    /// <summary>
    /// Builds a new container on each call, so the tests share no cookie state.
    /// </summary>
    static CookieContainerA WithSid()
    {
        var container = new CookieContainerA();
        container.AddCookie(Www, new Cookie("sid", "42", "/", ".example.com"));
        return container;
    }

    [Fact]
    public void AddsAndReadsBackUnderBothDomains()
    {
        var container = WithSid();
        container.AddCookie(Www, new Cookie("x", "1", "/", "other.org"));

        Assert.Equal("42", container.GetCookie(Www)["sid"].Value);
        Assert.Equal("42", container.GetCookie(new Uri("http://example.com/"))["sid"].Value);
        Assert.Equal(1, container.Count);

        var hostOnly = new CookieContainerA();
        hostOnly.AddCookie(new Uri("http://example.com/"), new Cookie("a", "1"));
        // Adding a domain cookie afterwards must leave the earlier host-only cookie "a" readable.
        hostOnly.AddCookie(Www, new Cookie("sid", "42", "/", ".example.com"));
        Assert.Equal("1", hostOnly.GetCookie(new Uri("http://example.com/"))["a"].Value);
    }

    [Fact]
    public void SavesAndLoadsWithBinaryFormatter()
    {
        var stream = new MemoryStream();
        new BinaryFormatter().Serialize(stream, WithSid());
        // The stream is rewound so deserializing reads from the start.
        stream.Position = 0;

        var loaded = Assert.IsType<CookieContainerA>(new BinaryFormatter().Deserialize(stream));
        Assert.Equal("42", loaded.GetCookie(Www)["sid"].Value);
    }

    [Fact]
    public void InternetSetCookieWritesTheCookieFile()
    {
        string file = Path.GetTempFileName();
        // This is a process-wide setting that sends the cookie output to the temp file.
        Environment.SetEnvironmentVariable("WININET_COOKIES", file);

        Assert.True(CookieContainerA.InternetSetCookie("http://example.com/", "sid", "42"));
        Assert.Contains("http://example.com/ sid=42", File.ReadAllText(file));
        File.Delete(file);
    }
}
